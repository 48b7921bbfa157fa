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
        Engine.errors.Clear();
    }

    public static void Menu()
    {
        Fresh();
        Engine.Load("menu");
        Engine.Run(0.1f);
    }

    /// <summary>
    /// A race as mode and track selection leave the prefs, from the grid to the green light.
    /// </summary>
    public static void Race(int opponents = 3, int laps = 1, string level = "Level_1", bool knockout = false, int bike = 0)
    {
        Fresh();
        PlayerPrefs.SetInt(knockout ? "Knock_out" : "Race", 1);
        PlayerPrefs.SetInt("Opponents", opponents);
        PlayerPrefs.SetInt("Laps", laps);
        PlayerPrefs.SetInt("Play_with_bike", bike);
        Next(level);
    }

    /// <summary>
    /// Loads the level as it is set up now and plays to the green light.
    /// </summary>
    public static void Next(string level = "Level_1")
    {
        Engine.Load(level);
        Until(() => Scenes.canvas.position_bef_game_start.activeSelf, 6);
        Scenes.canvas.activate_game_Start_mode();
        Until(() => Scenes.canvas.play_mode.activeSelf, 5);
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(Scenes.road.GetComponent<Collider>()));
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
