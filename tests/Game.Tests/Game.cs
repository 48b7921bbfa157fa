using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a fresh install does, on the example's scenes, and plays the way the example
/// does.
/// </summary>
static class Game
{
    public const float step = 0.02f;
    static bool registered;

    public static void Fresh()
    {
        if (!registered) Scenes.Register();
        registered = true;
        PlayerPrefs.DeleteAll();
        Random.InitState(3);
        Time.timeScale = 1;
        knock_out_markers.reset();
        Show_turning_heavy.set_2_fast_biker = 0;
        play_mode_canvas.menu = play_mode_canvas.StoreBut = false;
        camera_switch.newCamNum = 0;
        colission.isColliding = false;
        adInitialize.initializeOnce = true;
        AdsManager.Instance.calls.Clear();
        Application.quitRequested = false;
    }

    public static void Menu()
    {
        Fresh();
        Engine.Load("menu");
        Engine.Run(0.1f);
    }

    /// <summary>
    /// Sets the prefs as mode and track selection leave them and loads the level: its intro plays.
    /// </summary>
    public static void Load(int opponents = 3, int laps = 1, string level = "Level_1", bool knockout = false, int bike = 0)
    {
        Fresh();
        PlayerPrefs.SetInt(knockout ? "Knock_out" : "Race", 1);
        PlayerPrefs.SetInt("Opponents", opponents);
        PlayerPrefs.SetInt("Laps", laps);
        PlayerPrefs.SetInt("Play_with_bike", bike);
        Engine.Load(level);
    }

    /// <summary>
    /// Plays from the intro to the green light, on the road.
    /// </summary>
    public static void Go()
    {
        Until(() => Scenes.canvas.position_bef_game_start.activeSelf, 6);
        Scenes.canvas.activate_game_Start_mode();
        Until(() => Scenes.canvas.play_mode.activeSelf, 5);
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(Scenes.road.GetComponent<Collider>()));
    }

    public static void Race(int opponents = 3, int laps = 1, string level = "Level_1", bool knockout = false, int bike = 0)
    {
        Load(opponents, laps, level, knockout, bike);
        Go();
    }

    public static bool Until(System.Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += step) Engine.Frame(step);
        return done();
    }

    /// <summary>
    /// Rides as the example's rider does until the condition holds.
    /// </summary>
    public static bool Ride(System.Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += step) Rider.Frame(step);
        return done();
    }

    public static bool Finished()
    {
        return Scenes.canvas.race_complete_mode.activeSelf || Scenes.canvas.death_mode.activeSelf;
    }
}
