/*
 * Each test starts a fresh race with Game.Race or Game.Load, then advances frames through Engine
 * or calls canvas methods directly, and checks the result in Time.timeScale, PlayerPrefs, the
 * active canvas panels and the ad calls recorded on AdsManager.Instance. Setting a ranking
 * position by hand before Level_complete_function lets a test choose the finishing place without
 * riding.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
    [Fact]
    public void Escape_pauses_and_resumes_the_race()
    {
        Game.Race();
        play_mode_canvas canvas = Scenes.canvas;
        // The key is set before Engine.Frame so that the frame's update reads it.
        Input.SetKeyDown(KeyCode.Escape);
        Engine.Frame(Game.step);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(canvas.pause_mode.activeSelf);
        Assert.False(canvas.play_mode.activeSelf);
        Assert.Contains("showUnityHeyzapApplovin", AdsManager.Instance.calls);
        // With the game paused, one second with speed_up held must leave the player's z unchanged,
        // so the pause stops movement and does not only swap panels.
        Vector3 at = Scenes.player.transform.position;
        Scenes.rider.speed_up = true;
        Engine.Run(1);
        Assert.Equal(at.z, Scenes.player.transform.position.z);

        // A second Escape toggles back: timeScale returns to 1 and the panels swap again.
        Input.SetKeyDown(KeyCode.Escape);
        Engine.Frame(Game.step);
        Assert.Equal(1, Time.timeScale);
        Assert.True(canvas.play_mode.activeSelf);
        Assert.False(canvas.pause_mode.activeSelf);
    }

    [Fact]
    public void Pause_is_locked_in_the_intro_after_a_game_over_and_after_the_finish()
    {
        // In the intro, after a game over and after a finish, Pause_resume must leave the pause
        // panel hidden.
        Game.Load(1);
        Engine.Run(1);
        Scenes.canvas.Pause_resume();
        Assert.False(Scenes.canvas.pause_mode.activeSelf);

        Game.Race(1);
        Scenes.canvas.Game_over_function();
        Scenes.canvas.Pause_resume();
        Assert.False(Scenes.canvas.pause_mode.activeSelf);

        Game.Race(1);
        Scenes.ranking.player_position = 1;
        Scenes.canvas.Level_complete_function(true, "1");
        Scenes.canvas.Pause_resume();
        Assert.False(Scenes.canvas.pause_mode.activeSelf);
    }

    [Fact]
    public void Winning_on_level_one_pays_8000_and_unlocks_level_two()
    {
        Game.Race(3);
        // Ride must return true, meaning Finished held within its limit of 120.
        Assert.True(Game.Ride(Game.Finished, 120));
        Assert.True(Scenes.canvas.race_complete_mode.activeSelf);
        Assert.Equal(1, Scenes.ranking.player_position);
        Assert.Equal("8000", Scenes.canvas.cash_got.text);
        Assert.Equal(8000, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level_2_status"));
        Assert.False(Scenes.canvas.play_mode.activeSelf);
        // The win ad call comes after 0.6 of engine time, and the game stays at timeScale 0.
        Engine.Run(0.6f);
        Assert.Contains("showUnityApplovinAdmob", AdsManager.Instance.calls);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Rewards_and_game_over_follow_the_place_and_the_track()
    {
        // First place on Level_2 unlocks biker 3 and sets Level_3_status to 1.
        Game.Race(1, level: "Level_2");
        Scenes.ranking.player_position = 1;
        Scenes.canvas.Level_complete_function(true, "1");
        Assert.Equal(1, PlayerPrefs.GetInt("Biker_3_unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level_3_status"));

        // Second place on Level_4 with the default bike counts as a game over: cash reads 8000,
        // the get-bike panel shows instead of level_4_G_O, and after 1.1 only the game-over ad
        // call has been made.
        Game.Race(1, level: "Level_4");
        Scenes.ranking.player_position = 2;
        Scenes.canvas.Level_complete_function(true, "2");
        Assert.Equal(8000, PlayerPrefs.GetInt("Cash"));
        Assert.True(Scenes.canvas.death_mode.activeSelf);
        Assert.True(Scenes.canvas.Get_bike.activeSelf);
        Assert.False(Scenes.canvas.level_4_G_O.activeSelf);
        Engine.Run(1.1f);
        Assert.Contains("showHeyzapUnityApplovin", AdsManager.Instance.calls);
        Assert.DoesNotContain("showUnityApplovinAdmob", AdsManager.Instance.calls);

        // With bike 3 the same place shows level_4_G_O and hides the get-bike panel.
        Game.Race(1, level: "Level_4", bike: 3);
        Scenes.ranking.player_position = 2;
        Scenes.canvas.Level_complete_function(true, "2");
        Assert.False(Scenes.canvas.Get_bike.activeSelf);
        Assert.True(Scenes.canvas.level_4_G_O.activeSelf);

        Game.Race(1, level: "Level_3");
        // Level_4_status is set to 1 first so the test can see a twelfth place on Level_3 reset it
        // to 0, with cash reading 1000.
        PlayerPrefs.SetInt("Level_4_status", 1);
        Scenes.ranking.player_position = 12;
        Scenes.canvas.Level_complete_function(true, "12");
        Assert.Equal(0, PlayerPrefs.GetInt("Level_4_status"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void Retry_reloads_the_track_and_starts_the_fast_rider_count_again()
    {
        Game.Race(3);
        Engine.Frame(Game.step);
        // set_2_fast_biker is static, and a static field is not cleared by loading a scene, so the
        // zero after reset and a frame shows that the count starts again on the reloaded Level_1.
        Assert.Equal(3, Show_turning_heavy.set_2_fast_biker);
        Scenes.canvas.reset();
        Engine.Frame(Game.step);
        Assert.Equal("Level_1", Application.loadedLevelName);
        Assert.Equal(0, Show_turning_heavy.set_2_fast_biker);
        Assert.False(Scenes.canvas.play_mode.activeSelf);
    }
}
