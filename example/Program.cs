// The start: plays the engine's part (scenes, frames, taps, tilt, collisions) and the game through
// as a user would, printing what the player sees at each step.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scripts one full session in order: it registers the scenes, loads the splash and waits for the
/// menu, then taps through sound, bike choice, mode, laps, opponents and track. In the race it
/// holds a touch over the camera intro, waits out the countdown and lets Rider ride until a results
/// or death panel shows or 180 seconds pass, then returns to the menu and quits. Each stage prints
/// a line through Say and reads the objects Scenes keeps, so Scenes.Register has to run before the
/// first Engine.Load. The exit code is 0 only when a quit was requested.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds handed to each Engine.Frame call; loops turn durations into frame counts with it, so
    /// 2.2 / 0.02 gives about 110 frames.
    /// </summary>
    const float step = 0.02f;

    /// <summary>
    /// Prefixes each line with the loaded scene name and Time.time to one decimal, as in "[menu
    /// 3.5s] ...".
    /// </summary>
    static void Say(string line)
    {
        System.Console.WriteLine("[" + Application.loadedLevelName + " " + Time.time.ToString("0.0") + "s] " + line);
    }

    /// <summary>
    /// Joins and then clears the recorded ad calls, so each report lists only the calls made since
    /// the previous Ads call; an empty list prints "none".
    /// </summary>
    static string Ads()
    {
        var calls = AdsManager.Instance.calls;
        string s = string.Join(", ", calls);
        calls.Clear();
        return s == "" ? "none" : s;
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most the given seconds.
    /// </summary>
    static bool RunUntil(System.Func<bool> done, float seconds)
    {
        // The condition is checked before each frame, so one that already holds runs no frame at
        // all; after about 250 frames for 5 seconds it is checked once more, so a condition met on
        // the last frame still counts.
        for (float t = 0; t < seconds; t += step)
        {
            if (done()) return true;
            Engine.Frame(step);
        }
        return done();
    }

    public static int Main()
    {
        // A fixed seed makes Random draws, such as the stone shake in the chase camera, repeat
        // between runs.
        Random.InitState(7);
        // Maps "splash", "menu" and Level_0 to Level_5 to their builders before any Load names
        // them.
        Scenes.Register();

        Engine.Load("splash");
        Say("splash screen");
        // The splash is given loadTimer 3 and SceneName "menu", which fits inside this 5-second
        // wait.
        RunUntil(() => Application.loadedLevelName == "menu", 5);
        Engine.Run(0.5f);
        Say("main menu shown: " + Scenes.main_menu.gameObject.activeSelf + "; cash " + PlayerPrefs.GetInt("Cash", 0) + "; ads: " + Ads());

        // sound_on_off is called twice, so sound ends as it started; each print reads whether the
        // shared bike sound AudioSource is playing in that state.
        Scenes.main_menu.sound_on_off();
        Say("sound off: bike engine playing " + Scenes.main_menu.bikeSounObj.GetComponent<AudioSource>().isPlaying);
        Scenes.main_menu.sound_on_off();
        Say("sound on: bike engine playing " + Scenes.main_menu.bikeSounObj.GetComponent<AudioSource>().isPlaying);

        // bike selection
        model_selection models = Scenes.models;
        // The selection bike's coming clip is set to 1.5 s in Scenes.Menu, within the 2.5 s run
        // here.
        Scenes.main_menu.play();
        Engine.Run(2.5f);
        Say("bike selection: bike 0, stats " + models.acc_filer.fillAmount + ", play button " + models.play_btn.activeSelf + ", cash " + models.total_cash.text);
        models.next_biker();
        Engine.Run(3.5f);
        Say("next: bike 1, stats " + models.acc_filer.fillAmount + ", locked " + models.lock_panel.activeSelf + " at " + models.cash_to_unlock.text);
        models.purchase();
        Say("purchase: not enough cash shown " + models.not_enough.activeSelf);
        models.close_inap();
        models.prev_biker();
        Engine.Run(3.5f);
        Say("back to bike 0: locked " + models.lock_panel.activeSelf + ", play button " + models.play_btn.activeSelf);
        models.next();
        // Play_with_bike is read with -1 as the default, so a choice that was never stored prints
        // -1 rather than bike 0.
        Engine.Run(8.2f);
        Say("bike " + PlayerPrefs.GetInt("Play_with_bike", -1) + " chosen; ads: " + Ads() + "; mode screen shown " + Scenes.modes.gameObject.activeSelf);

        // mode, laps and opponents
        Scenes.modes.race_mode();
        while (PlayerPrefs.GetInt("Laps", 1) > 1) Scenes.modes.decrease_laps();
        while (PlayerPrefs.GetInt("Opponents", 11) > 3) Scenes.modes.decrease_Opponents();
        // The loops above press decrease, rereading the stored prefs each time, and stop only once
        // Laps is 1 and Opponents is 3.
        Say("race mode: laps " + Scenes.modes.laps.text + ", opponents " + Scenes.modes.opponents.text);
        Scenes.modes.next();
        // One frame after next gives the track selection a frame before its lock flags and cash
        // are read.
        Engine.Frame(step);
        level_selection levels = Scenes.levels;
        Say("track selection: tracks 2, 3, 4 locked " + levels.locked_l_2.activeSelf + ", " + levels.locked_l_3.activeSelf + ", " + levels.locked_l_4.activeSelf + "; cash " + levels.cash.text);
        levels.load_l_1();
        // Both the track selection and the loader get load_l_1; the race fields read from here on
        // are the ones Scenes.Race sets.
        Scenes.loader.load_l_1();
        Engine.Frame(step);

        // the race
        Say("track loaded; the camera intro plays; ads: " + Ads());
        // Sets touchCount before each of about 110 frames, so a touch is present through the first
        // 2.2 s of the 7-second intro clip.
        for (int i = 0; i < 2.2f / step; i++)
        {
            Input.touchCount = 1;
            Engine.Frame(step);
        }
        Say("a touch skips the intro");
        RunUntil(() => Scenes.canvas.position_bef_game_start.activeSelf, 5);
        // Opponents + 1 counts the player, so 3 opponents print "of 4".
        Say("the grid: you start " + Scenes.grid.player_pos.text + " of " + (PlayerPrefs.GetInt("Opponents") + 1));
        Scenes.canvas.activate_game_Start_mode();
        AudioSource beep = Scenes.player_sounds.start_sound.GetComponent<AudioSource>();
        // Each beep is detected as the countdown image's fillAmount rising above its value from
        // before; 4 - beeps prints 3, 2 and 1, and start_sound's pitch is read after each.
        for (int beeps = 1; beeps <= 3; beeps++)
        {
            float fill = Scenes.countdown.GetComponent<Image>().fillAmount;
            RunUntil(() => Scenes.countdown.GetComponent<Image>().fillAmount > fill, 3);
            Say("countdown " + (4 - beeps) + ": beep at pitch " + beep.pitch);
        }
        Say("go: play panel shown " + Scenes.canvas.play_mode.activeSelf);

        // Sends the road collider by hand, so player_movement records "road" as its ground before
        // the ride.
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(Scenes.road.GetComponent<Collider>()));
        float next_report = Time.time + 10;
        // Runs at most 180 s, about 9000 frames, and stops early once the results or death panel
        // shows; each Rider.Frame holds the throttle, tilts toward the next waypoint and may
        // deliver the finish trigger.
        for (int i = 0; i < 180 / step && !Scenes.canvas.race_complete_mode.activeSelf && !Scenes.canvas.death_mode.activeSelf; i++)
        {
            Rider.Frame(step);
            // next_report grows by exactly 10, so progress lines stay on a 10-second grid of
            // Time.time.
            if (Time.time >= next_report)
            {
                next_report += 10;
                Say("lap " + Scenes.tracker.return_current_lap() + " / " + PlayerPrefs.GetInt("Laps", 1) + ", position " + Scenes.ranking.player_pos.text
                    + " (live " + Scenes.live_position.Determine_player_position_in_canvas.text + "), speed " + Scenes.rider.current_speed.ToString("0"));
            }
        }
        // Track 2 counts as unlocked only when Level_2_status is stored as 1.
        Say("race over: position " + Scenes.ranking.player_position + ", cash won " + Scenes.canvas.cash_got.text + ", cash " + PlayerPrefs.GetInt("Cash", 0)
            + ", track 2 unlocked " + (PlayerPrefs.GetInt("Level_2_status", 0) == 1));
        Engine.Run(1);
        Say("results shown " + Scenes.canvas.race_complete_mode.activeSelf + "; ads: " + Ads());
        // the player closes the ad, and the game runs on
        Time.timeScale = 1;

        Scenes.canvas.move_to_menu();
        // Waits up to 5 s for the "menu" scene name after move_to_menu.
        RunUntil(() => Application.loadedLevelName == "menu", 5);
        Engine.Run(0.5f);
        Say("menu: main menu shown " + Scenes.main_menu.gameObject.activeSelf + ", mode screen shown " + Scenes.modes.gameObject.activeSelf);

        // back to the main menu, and quit
        for (int i = 0; i < 3 && !Scenes.quit.gameObject.activeSelf; i++)
        {
            // Up to three Escape presses, each followed by two frames, stop as soon as the quit
            // panel is active.
            Input.SetKeyDown(KeyCode.Escape);
            Engine.Frame(step);
            Engine.Frame(step);
        }
        Say("quit panel shown " + Scenes.quit.gameObject.activeSelf + "; ads: " + Ads());
        Scenes.quit.quit_yes();
        Say("quit: " + Application.quitRequested);
        // Returns 0 when quit_yes led to Application.quitRequested, otherwise 1.
        return Application.quitRequested ? 0 : 1;
    }
}
