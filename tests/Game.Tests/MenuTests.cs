/*
 * Walks the menu flow from splash to track selection and checks what each screen stores in
 * PlayerPrefs and which screen it opens next. Bike_selection and Mode_screen chain the steps a
 * player takes, so later screens are reached the same way a player reaches them. Waits such as 2.1
 * s and 3.1 s give animations and delayed loads time to finish before the checks. Ad and share
 * calls are observed through the recording lists on AdsManager.Instance.calls,
 * SocialNetworks.shared and Application.openedURLs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Splash_fades_and_then_loads_the_menu()
    {
        Game.Fresh();
        Engine.Load("splash");
        SplashLoadScene splash = Engine.Components<SplashLoadScene>()[0];
        // At 2.1 s the black fader is on, but the splash scene is still loaded. One second later
        // the menu has replaced it.
        Engine.Run(2.1f);
        Assert.True(splash.faderBlackGO.activeSelf);
        Assert.Equal("splash", Application.loadedLevelName);
        Engine.Run(1);
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.True(Scenes.main_menu.gameObject.activeSelf);
    }

    [Fact]
    public void Timed_loaders_go_to_the_menu_after_two_and_four_seconds()
    {
        Game.Fresh();
        // loadMenu is expected to switch scenes between 1.9 and 2.1 s.
        Engine.Scene("loaders", () => { Build.Obj("two").AddComponent<loadMenu>(); });
        Engine.Load("loaders");
        Engine.Run(1.9f);
        Assert.Equal("loaders", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("menu", Application.loadedLevelName);

        // Registering "loaders" again replaces its builder, so the second load holds only
        // moveToMenu. That one switches between 3.9 and 4.1 s.
        Engine.Scene("loaders", () => { Build.Obj("four").AddComponent<moveToMenu>(); });
        Engine.Load("loaders");
        Engine.Run(3.9f);
        Assert.Equal("loaders", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void Sound_and_music_switches_are_kept_and_shown_on_the_next_visit()
    {
        Game.Menu();
        menu_start menu = Scenes.main_menu;
        Assert.True(menu.music_obj.GetComponent<AudioSource>().isPlaying);
        // Both switches are turned off here. A fresh menu load is then expected to read the stored
        // choice, show the off sprites at index 1 and keep both sources silent.
        menu.sound_on_off();
        menu.music_on_off();
        Assert.False(menu.bikeSounObj.GetComponent<AudioSource>().isPlaying);
        Assert.False(menu.music_obj.GetComponent<AudioSource>().isPlaying);

        Engine.Load("menu");
        Engine.Run(0.1f);
        menu = Scenes.main_menu;
        Assert.Same(menu.sound_onoff[1], menu.sound_btn.GetComponent<Image>().sprite);
        Assert.Same(menu.music_onoff[1], menu.music_btn.GetComponent<Image>().sprite);
        Assert.False(menu.music_obj.GetComponent<AudioSource>().isPlaying);
        Assert.False(menu.bikeSounObj.GetComponent<AudioSource>().isPlaying);

        // A second press turns sound back on, and "Sound" is stored as 0. So 0 means on, and the
        // sprite returns to index 0.
        menu.sound_on_off();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Same(menu.sound_onoff[0], menu.sound_btn.GetComponent<Image>().sprite);
        Assert.True(menu.bikeSounObj.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Settings_pile_closes_and_opens_again_only_three_seconds_after_a_close()
    {
        Game.Menu();
        Animator pile = Scenes.main_menu.settings_pile.GetComponent<Animator>();
        Scenes.main_menu.settings_pile_func();
        Assert.Equal("settings_pile_open", pile.playing);
        // The second press closes the pile. A press one second after that close still leaves the
        // close animation playing. Only a press more than three seconds after the close opens the
        // pile again.
        Scenes.main_menu.settings_pile_func();
        Engine.Run(1);
        Scenes.main_menu.settings_pile_func();
        Assert.Equal("settings_pile_close", pile.playing);
        Engine.Run(3.1f);
        Scenes.main_menu.settings_pile_func();
        Assert.Equal("settings_pile_open", pile.playing);
    }

    [Fact]
    public void Share_rate_and_level_five_buttons_reach_their_services()
    {
        Game.Menu();
        // The recording lists are cleared first so Assert.Single sees only this test's share and
        // rate calls. Each is expected to reach the store host.
        SocialNetworks.shared.Clear();
        Application.openedURLs.Clear();
        Scenes.main_menu.share();
        Scenes.main_menu.more_rate_us();
        Assert.Contains("play.google.com", Assert.Single(SocialNetworks.shared));
        Assert.Contains("play.google.com", Assert.Single(Application.openedURLs));
        // The level 5 button is expected to load Level_5 by the next frame.
        Scenes.main_menu.onclicklevel5();
        Engine.Frame(Game.step);
        Assert.Equal("Level_5", Application.loadedLevelName);
    }

    [Fact]
    public void Menu_bike_rides_in_stops_and_rides_off_with_its_engine_sound()
    {
        Game.Menu();
        bike_at_menu bike = Scenes.menu_bike;
        Animation rider = bike.anim_obj.GetComponent<Animation>();
        AudioSource engine = bike.Engine_sound_obj.GetComponent<AudioSource>();
        // The ride is timed from the menu load. At 1 s the bike moves on slow_run, at 5 s it has
        // stopped with engine pitch 0.15, and at 8 s it starts again with the engine playing.
        Engine.Run(1);
        Assert.True(bike.GetComponent<Animation>()["Movement_at_menu"].enabled);
        Assert.True(rider["slow_run"].enabled);
        Engine.Run(4);
        Assert.True(rider["stop_run"].enabled);
        Assert.Equal(0.15f, engine.pitch);
        Engine.Run(3);
        Assert.True(rider["start_run"].enabled);
        Assert.True(engine.isPlaying);

        // near the end of the ride the clip rewinds and a new ride starts
        Engine.Run(4.5f);
        Assert.True(bike.GetComponent<Animation>()["Movement_at_menu"].normalizedTime < 0.2f);
        Assert.True(rider["slow_run"].enabled);
    }

    [Fact]
    public void Escape_opens_the_quit_panel_no_goes_back_and_yes_quits()
    {
        Game.Menu();
        // The first Escape hides the menu, shows the quit panel and asks for the large native ad.
        // The second Escape reverses this and hides the ad.
        Input.SetKeyDown(KeyCode.Escape);
        Engine.Frame(Game.step);
        Assert.True(Scenes.quit.gameObject.activeSelf);
        Assert.False(Scenes.main_menu.gameObject.activeSelf);
        Assert.Contains("showNativeAds(large)", AdsManager.Instance.calls);

        Input.SetKeyDown(KeyCode.Escape);
        Engine.Frame(Game.step);
        Assert.False(Scenes.quit.gameObject.activeSelf);
        Assert.True(Scenes.main_menu.gameObject.activeSelf);
        Assert.Contains("hideLargeNativeAd", AdsManager.Instance.calls);

        Scenes.main_menu.quit();
        Scenes.quit.quit_yes();
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// Goes from a fresh menu through play, waiting 2.1 s for the bike selection screen.
    /// </summary>
    static model_selection Bike_selection()
    {
        Game.Menu();
        Scenes.main_menu.play();
        Engine.Run(2.1f);
        return Scenes.models;
    }

    [Fact]
    public void Buying_bike_one_with_exactly_its_price_unlocks_it_and_choosing_it_stores_it()
    {
        model_selection models = Bike_selection();
        // Cash equals bike 1's price of 5000 exactly. After browsing, 3.1 s pass so the bike
        // settles before the lock panel is read.
        PlayerPrefs.SetInt("Cash", 5000);
        models.next_biker();
        Engine.Run(3.1f);
        Assert.True(models.lock_panel.activeSelf);
        Assert.Equal("5000", models.cash_to_unlock.text);
        Assert.Equal(0.54f, models.speed_filer.fillAmount);

        // Buying with exactly the price is allowed: cash drops to 0, the unlock flag is stored and
        // the play button replaces the lock panel.
        models.purchase();
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Biker_1_unlocked"));
        Assert.False(models.lock_panel.activeSelf);
        Assert.True(models.play_btn.activeSelf);

        // Choosing the bike shows an interstitial by 2.1 s. After 6 more seconds the choice is
        // stored in "Play_with_bike" and the mode screen has replaced bike selection.
        models.next();
        Engine.Run(2.1f);
        Assert.Contains("ShowInterstitail", AdsManager.Instance.calls);
        Engine.Run(6);
        Assert.Equal(1, PlayerPrefs.GetInt("Play_with_bike"));
        Assert.True(Scenes.modes.gameObject.activeSelf);
        Assert.False(models.gameObject.activeSelf);
    }

    [Fact]
    public void A_bike_costing_more_than_the_cash_stays_locked()
    {
        model_selection models = Bike_selection();
        // At 4999, one short of the price, the purchase shows not_enough and leaves both the cash
        // and the lock unchanged.
        PlayerPrefs.SetInt("Cash", 4999);
        models.next_biker();
        Engine.Run(3.1f);
        models.purchase();
        Assert.True(models.not_enough.activeSelf);
        Assert.Equal(4999, PlayerPrefs.GetInt("Cash"));
        Assert.True(Scenes.model_bike.is_biker_locked());
    }

    [Fact]
    public void Browsing_waits_for_the_bike_to_stop_and_wraps_around()
    {
        model_selection models = Bike_selection();
        // Two prev_biker calls come with no wait between them. The test expects the 20000 bike,
        // and one next_biker after the wait lands on an unlocked bike.
        models.prev_biker();
        models.prev_biker();
        Engine.Run(3.1f);
        Assert.Equal("20000", models.cash_to_unlock.text);
        Assert.Equal(0f, models.acc_filer.fillAmount);
        models.next_biker();
        Engine.Run(3.1f);
        Assert.False(models.lock_panel.activeSelf);
        Assert.Equal(0.68f, models.handle_filler.fillAmount);

        // back returns to the main menu without storing a bike, so the pref still reads the -1
        // default.
        models.back();
        Assert.True(Scenes.main_menu.gameObject.activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("Play_with_bike", -1));
    }

    /// <summary>
    /// Continues from bike selection to the mode screen.
    /// </summary>
    static mode_selection Mode_screen()
    {
        Bike_selection().loadNextMenu();
        return Scenes.modes;
    }

    [Fact]
    public void Race_mode_with_chosen_laps_and_opponents_goes_on_to_track_selection()
    {
        mode_selection modes = Mode_screen();
        Assert.False(modes.play_btn.activeSelf);
        modes.race_mode();
        // From race mode's defaults, one lap up and one opponent down give 2 laps and 10
        // opponents. next stores them along with Race 1 and Knock_out 0.
        modes.increase_laps();
        modes.decrease_Opponents();
        Assert.Equal("2", modes.laps.text);
        Assert.Equal("10", modes.opponents.text);
        modes.next();
        Assert.True(Scenes.levels.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Race"));
        Assert.Equal(0, PlayerPrefs.GetInt("Knock_out"));
        Assert.Equal(2, PlayerPrefs.GetInt("Laps"));
        Assert.Equal(10, PlayerPrefs.GetInt("Opponents"));
    }

    [Fact]
    public void Laps_stay_within_one_to_five_and_opponents_within_one_to_eleven()
    {
        mode_selection modes = Mode_screen();
        modes.race_mode();
        // Seven presses each way stop at the ends: laps stay within 1 to 5. One increase leaves
        // opponents at 11, and twelve decreases stop at 1.
        for (int i = 0; i < 7; i++) modes.increase_laps();
        Assert.Equal(5, PlayerPrefs.GetInt("Laps"));
        for (int i = 0; i < 7; i++) modes.decrease_laps();
        Assert.Equal(1, PlayerPrefs.GetInt("Laps"));
        modes.increase_Opponents();
        Assert.Equal(11, PlayerPrefs.GetInt("Opponents"));
        for (int i = 0; i < 12; i++) modes.decrease_Opponents();
        Assert.Equal(1, PlayerPrefs.GetInt("Opponents"));
        Assert.Equal("1", modes.opponents.text);
    }

    [Fact]
    public void Knockout_forces_one_lap_and_eleven_opponents_and_the_loaders_set_the_mode()
    {
        mode_selection modes = Mode_screen();
        modes.race_mode();
        // The opponent count is lowered first to show that knockout overrides it: knockout shows
        // 11 and sets Knock_out to 1.
        modes.decrease_Opponents();
        modes.knock_out_mode();
        Assert.True(modes.play_btn.activeSelf);
        Assert.False(modes.play_btn_race_mode.activeSelf);
        Assert.Equal("11", modes.opponents.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Knock_out"));

        // load_race is expected to switch back to race mode with 2 laps and to move from the mode
        // screen to track selection.
        Scenes.loader.load_race();
        Assert.Equal(2, PlayerPrefs.GetInt("Laps"));
        Assert.Equal(0, PlayerPrefs.GetInt("Knock_out"));
        Assert.True(Scenes.levels.gameObject.activeSelf);
        Assert.False(modes.gameObject.activeSelf);
    }

    [Fact]
    public void Buying_track_two_needs_more_than_its_price_and_track_one_loads_level_one()
    {
        Mode_screen().next();
        level_selection levels = Scenes.levels;
        Assert.True(levels.locked_l_2.activeSelf);
        // 10000 cash is not enough for track 2, while 10001 buys it and leaves 1. So the purchase
        // needs cash strictly above 10000, and only track 2 is unlocked.
        PlayerPrefs.SetInt("Cash", 10000);
        levels.purchase_track(2);
        Assert.True(levels.not_enough.activeSelf);
        Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
        levels.close_inap();

        PlayerPrefs.SetInt("Cash", 10001);
        levels.purchase_track(2);
        Assert.Equal("1", levels.cash.text);
        Assert.False(levels.locked_l_2.activeSelf);
        Assert.True(levels.play_l_2.activeSelf);
        Assert.True(levels.locked_l_3.activeSelf);

        // Both level-1 handlers run. The loader's sets level_selection.level_1, and the level
        // loads one frame later.
        levels.load_l_1();
        Scenes.loader.load_l_1();
        Assert.True(level_selection.level_1);
        Engine.Frame(Game.step);
        Assert.Equal("Level_1", Application.loadedLevelName);
    }

    [Fact]
    public void In_app_panel_goes_back_to_the_screen_it_was_opened_from()
    {
        Mode_screen().next();
        inap_cat inap = Scenes.inap;
        inap.gameObject.SetActive(true);
        // enable_inap is given the levels screen as the place to return to. The test then hides
        // that screen, as opening the panel from it would.
        inap.enable_inap(Scenes.levels.gameObject);
        Scenes.levels.gameObject.SetActive(false);
        Assert.True(inap.own_cat.activeSelf);
        // Escape is expected to close the panel and its category and show the levels screen again.
        Input.SetKeyDown(KeyCode.Escape);
        Engine.Frame(Game.step);
        Assert.False(inap.gameObject.activeSelf);
        Assert.False(inap.own_cat.activeSelf);
        Assert.True(Scenes.levels.gameObject.activeSelf);
    }

    [Fact]
    public void Ads_are_set_up_once_a_session_and_the_banner_shows_on_the_menu()
    {
        // The first menu of a session sets up the banner and native ad and shows the banner on the
        // left.
        Game.Menu();
        Engine.Run(0.1f);
        Assert.Contains("initAdmobBanner", AdsManager.Instance.calls);
        Assert.Contains("initLargeNativeAd(, 280, 250, Top)", AdsManager.Instance.calls);
        Assert.Contains("showBanner", AdsManager.Instance.calls);
        Assert.True(AdsManager.BannerAtLeft);
        // The calls are cleared and the menu loaded again in the same session. The banner is only
        // shown this time, not set up again.
        AdsManager.Instance.calls.Clear();
        Engine.Load("menu");
        Engine.Run(0.1f);
        Assert.DoesNotContain("initAdmobBanner", AdsManager.Instance.calls);
        Assert.Contains("showBanner", AdsManager.Instance.calls);
    }
}
