// The host's scene builders, made as the Unity editor would lay the scenes out: the splash, the
// menu, and one race layout for Level_0 to Level_5. The scripts' main objects are kept here for the
// host to tap.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects, wires the scripts' public fields, and ends with Build.Fill, which
/// gives every reference still unset a blank placeholder. Register maps the splash, the menu and
/// Level_0 to Level_5 to three builders; all six levels share Race, so each gets the same circular
/// track of 245 waypoints, the player, eleven opponents and the race canvas. Builders store the
/// scripts they create in static fields that Program and Rider read; each build overwrites the
/// fields it sets, so they hold the scene that last set them. Fill runs last so it sees every
/// component the builder added.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Opponent names indexed by grid slot k; Race reads the first 11.
    /// </summary>
    public static readonly string[] rider_names = { "Max", "Leo", "Sam", "Kai", "Ben", "Tom", "Dan", "Ray", "Jay", "Ian", "Ned" };
    /// <summary>
    /// 245 points around the circle; track_point(245) lands back on track_point(0), closing the
    /// loop.
    /// </summary>
    public const int waypoint_count = 245;
    /// <summary>
    /// Radius in world units; the circle's centre is (780, 0, 0), so its far side reaches x = 1560.
    /// </summary>
    public const float track_radius = 780;

    // menu
    public static menu_start main_menu;
    public static model_selection models;
    public static bike_at_model_selection model_bike;
    public static mode_selection modes;
    public static loading_script loader;
    public static level_selection levels;
    public static quit_cat_handler quit;
    public static inap_cat inap;
    public static bike_at_menu menu_bike;

    // race
    public static GameObject player;
    public static player_movement rider;
    public static distance_between_player_position_and_waypoints tracker;
    public static determine_position live_position;
    public static GameObject waypoints;
    public static GameObject finish;
    public static GameObject road;
    /// <summary>
    /// The eleven opponent roots in grid order, front first, all built inactive.
    /// </summary>
    public static GameObject[] opponents;
    public static set_positions ranking;
    public static set_positions_at_start grid;
    public static camera_switch cameras;
    public static play_mode_canvas canvas;
    /// <summary>
    /// Program counts countdown beeps by watching this object's Image fillAmount rise.
    /// </summary>
    public static decrease_fill_amount_in_321 countdown;
    public static sounds player_sounds;
    public static bike_attributes tuning;

    public static void Register()
    {
        Engine.Scene("splash", Splash);
        Engine.Scene("menu", Menu);
        // The same Race builder is registered six times, so Level_0 to Level_5 differ only in
        // name.
        for (int i = 0; i <= 5; i++) Engine.Scene("Level_" + i, Race);
    }

    static void Splash()
    {
        SplashLoadScene splash = Build.Obj("splash").AddComponent<SplashLoadScene>();
        // loadTimer 3 sits within the 5 seconds Program waits for the "menu" scene.
        splash.loadTimer = 3;
        splash.SceneName = "menu";
        Build.Fill();
    }

    static void Menu()
    {
        Build.Obj("ads").AddComponent<adInitialize>();
        GameObject music = Build.Obj("music");
        music.AddComponent<AudioSource>();
        GameObject bike_sound = Build.Obj("bike_sound");
        bike_sound.AddComponent<AudioSource>();
        // One bike_sound object is shared by menuEngineSound, bike_at_menu, menu_start and
        // model_selection, so all of them act on a single AudioSource.
        Build.Obj("engine_sound").AddComponent<menuEngineSound>().Engine_sound_obj = bike_sound;

        // All seven menu panels start inactive, and so does the menu bike below.
        GameObject menu_bg = Build.Obj("menu_bg", null, false);
        GameObject menu_ui = Build.Obj("menu_ui", null, false);
        GameObject model_bg = Build.Obj("model_bg", null, false);
        GameObject mode_bg = Build.Obj("mode_bg", null, false);
        GameObject mode_ui = Build.Obj("mode_ui", null, false);
        GameObject level_bg = Build.Obj("level_bg", null, false);
        GameObject quit_bg = Build.Obj("quit_bg", null, false);

        // the menu bike rides in, stops and rides off
        GameObject bike_parent = Build.Obj("menu_bike", null, false);
        // Clip lengths are in seconds: "Movement_at_menu" runs 12 s, and the timers 1, 4 and 7 set
        // below all fall within it.
        Build.Clips(bike_parent, "Movement_at_menu", 12);
        menu_bike = bike_parent.AddComponent<bike_at_menu>();
        menu_bike.anim_obj = Build.Obj("rider", bike_parent);
        // Of these, only slow_run gets WrapMode.Loop from Build.Clips.
        Build.Clips(menu_bike.anim_obj, "slow_run", 1, "stop_run", 1, "start_run", 1);
        menu_bike.Engine_sound_obj = bike_sound;
        menu_bike.invoke_timer = 1;
        menu_bike.timer_to_stop = 4;
        menu_bike.timer_to_run = 7;

        all_caterogy_handler handler = Build.Obj("menu_handler").AddComponent<all_caterogy_handler>();
        handler.main_cat = menu_bg;
        handler.track_Selection = level_bg;
        handler.music_obj = music;

        // menu_start sits on menu_bg itself, so Program's main_menu.gameObject.activeSelf reads
        // whether the main menu panel is shown.
        main_menu = menu_bg.AddComponent<menu_start>();
        main_menu.own_category = menu_ui;
        main_menu.model_selection_bg = model_bg;
        main_menu.quit_bg = quit_bg;
        main_menu.bike_parent = bike_parent;
        main_menu.music_obj = music;
        main_menu.bikeSounObj = bike_sound;
        main_menu.settings_pile = Build.Obj("settings_pile", menu_ui);
        main_menu.settings_pile.AddComponent<Animator>();

        // model_selection, mode_selection, level_selection and quit_cat_handler each sit on their
        // own panel the same way, so each panel's activeSelf is what Program prints.
        models = model_bg.AddComponent<model_selection>();
        models.mode_selection_bg = mode_bg;
        models.main_menu_bg = menu_bg;
        models.bikeSounObj = bike_sound;
        models.purchaseEffect = Build.Obj("purchase_effect");
        // purchaseEffect is registered with Engine.Asset, and level_selection is handed the same
        // object below.
        Engine.Asset(models.purchaseEffect);
        models.bike_parent = Build.Obj("selection_bike", null, false);
        // The selection bike's coming clip is 1.5 s and its going clip 1 s; Program runs 2.5 s
        // after play and 3.5 s after each switch.
        Build.Clips(models.bike_parent, "Selection_coming", 1.5f, "selection_going", 1);
        model_bike = models.bike_parent.AddComponent<bike_at_model_selection>();
        model_bike.anim_obj = Build.Obj("rider", models.bike_parent);
        Build.Clips(model_bike.anim_obj, "slow_run", 1, "stop_run", 1, "start_run", 1);
        model_bike.timer_to_stop = 2;

        modes = mode_bg.AddComponent<mode_selection>();
        modes.own_category = mode_ui;
        modes.level_selection_bg = level_bg;
        modes.model_selection_bg = model_bg;

        // The loader gets the mode and track panels; Program calls its load_l_1 right after
        // level_selection's.
        loader = Build.Obj("loader").AddComponent<loading_script>();
        loader.mode = mode_bg;
        loader.level = level_bg;

        levels = level_bg.AddComponent<level_selection>();
        levels.mode_selection_bg = mode_bg;
        levels.purchaseEffect = models.purchaseEffect;

        quit = quit_bg.AddComponent<quit_cat_handler>();
        quit.menu_bg = menu_bg;

        inap = Build.Obj("inap_bg", null, false).AddComponent<inap_cat>();

        ToGameMode to_game_mode = Build.Obj("to_game_mode").AddComponent<ToGameMode>();
        to_game_mode.menuBg = menu_bg;
        to_game_mode.menuUI = menu_ui;
        to_game_mode.menuObjs = bike_parent;
        to_game_mode.gameModeBg = mode_bg;
        to_game_mode.gameModeUI = mode_ui;
        to_game_mode.model_selec = model_bg;

        // Only references still null after the wiring above, and empty or null art and sound
        // arrays, get blanks here.
        Build.Fill();
    }

    /// <summary>
    /// Waypoint i of a closed, right-turning circle that starts at the origin heading along +z.
    /// </summary>
    public static Vector3 track_point(float i)
    {
        // 2 * Deg2Rad * 180 is 2π, so the angle runs a full turn over waypoint_count steps: i = 0
        // gives (0, 0, 0), i = 61.25, a quarter of 245, gives about (780, 0, 780), and i = 122.5
        // gives (1560, 0, 0). x grows as z grows at the start, so the loop turns right from a +z
        // heading.
        float angle = 2 * Mathf.Deg2Rad * 180 * i / waypoint_count;
        return new Vector3(track_radius - track_radius * (float)System.Math.Cos(angle), 0, track_radius * (float)System.Math.Sin(angle));
    }

    static void Race()
    {
        // the ground and the track
        road = Build.Obj("road", new Vector3(0, -0.5f, 0));
        // player_movement takes this tag as its ground when the road collides with it, and the
        // road's top speed then applies.
        road.tag = "road";
        // A 2000 by 2000 box one unit thick; with the object at y = -0.5, its top is at y = 0.
        road.AddComponent<BoxCollider>().size = new Vector3(2000, 1, 2000);

        waypoints = Build.Obj("waypoints");
        // i % 60 > 40 names waypoints 41-59, 101-119, 161-179 and 221-239 "l_r", four blocks of 19
        // giving 76, and names the rest "wp".
        for (int i = 0; i < waypoint_count; i++)
        {
            // the long right-hand bends are marked as light turns
            GameObject wp = Build.Obj(i % 60 > 40 ? "l_r" : "wp", track_point(i), waypoints);
            // Each waypoint faces the next; for the last one, track_point(245) is the start again,
            // so it faces waypoint 0.
            wp.transform.rotation = Quaternion.LookRotation(track_point(i + 1) - track_point(i));
        }
        // The finish sits on waypoint 0 at the origin with no rotation, so its forward is +z, the
        // track's starting heading; Rider detects a crossing by the sign of the player's offset
        // along it.
        finish = Build.Obj("finish", waypoints.transform.GetChild(0).position);
        finish.tag = "race_over_obj";
        // Rider passes this collider in the OnTriggerEnter it sends when the player crosses within
        // 10 units of the finish.
        finish.AddComponent<BoxCollider>().size = new Vector3(20, 4, 1);

        GameObject position_handler = Build.Obj("position_handler");
        GameObject cam_handler = Build.Obj("camera_handler");
        GameObject canvas_obj = Build.Obj("canvas");
        canvas_obj.tag = "canvas_handle";

        // the player
        player = Build.Obj("Player", new Vector3(0, 0, -30));
        // Starting at z = -30, the player first crosses the finish after about 30 units of riding.
        player.tag = "Player";
        rider = player.AddComponent<player_movement>();
        // From rest, 7 units per second of acceleration reaches the top speed of 70 in 10 s; grass
        // caps the bike at 30 and stones at 40.
        rider.max_speed = 70;
        // Full tilt, an acceleration.x of 1, turns the moving bike 60 degrees a second; Rider
        // reaches full tilt once the waypoint is 20 degrees or more off the bike's heading.
        rider.max_turn_angle = 60;
        rider.max_speed_at_grass = 30;
        rider.max_speed_at_stones = 40;
        rider.max_acceleration = 7;
        rider.break_power = 20;
        rider.skid_break_intensity = 35;
        colission coll = player.AddComponent<colission>();
        player.AddComponent<BoxCollider>().size = new Vector3(1, 1.5f, 2);
        player.AddComponent<BoxCollider>().size = new Vector3(1, 0.6f, 2);
        tracker = player.AddComponent<distance_between_player_position_and_waypoints>();
        regular_raycast raycast = player.AddComponent<regular_raycast>();
        live_position = player.AddComponent<determine_position>();
        player.AddComponent<BikeControl>();

        GameObject heavy = Build.Obj("heavy", player);
        Build.Clips(heavy, "death", 2);
        // The ragdoll starts inactive; death_happned hides heavy and shows the ragdoll through
        // colission's orig_player and rackdoll_obj, both set below.
        GameObject ragdoll = Build.Obj("ragdoll", player, false);
        GameObject bip = Build.Obj("Bip01", ragdoll);
        bip.AddComponent<restrict_falling_of_rackdoll>();

        tuning = Build.Obj("bike", player).AddComponent<bike_attributes>();
        tuning.gameObject.AddComponent<Renderer>();
        tuning.bike_obj = tuning.gameObject;
        tuning.biker_obj = heavy;
        heavy.AddComponent<Renderer>();
        tuning.rackdoll_obj = ragdoll;
        ragdoll.AddComponent<Renderer>();
        // These match the grass, stone, brake and skid values given to player_movement above.
        tuning.speed_at_grass = 30;
        tuning.speed_at_strones = 40;
        tuning.normal_break_power = 20;
        tuning.skid_break_power = 35;

        player_sounds = Build.Obj("sounds", player).AddComponent<sounds>();

        GameObject child_cam = Build.Obj("child_cam", player, false);
        child_cam.AddComponent<child_cam_behavior>();
        Build.Clips(child_cam, "backCamMovFront", 1);
        Build.Clips(Build.Obj("child_cam", child_cam), "ChildCamAnimMovFront", 1);

        // Local (0, 1.75, -2) matches Tilt_and_movement_of_cam's default offsets, so the camera
        // already sits where that script eases it toward.
        GameObject cam = Build.Obj("cam", new Vector3(0, 1.75f, -2), player);
        cam.AddComponent<Tilt_and_movement_of_cam>().enabled = false;
        SmoothFollowCSharp follow = cam.AddComponent<SmoothFollowCSharp>();
        // The follow camera targets the ragdoll's Bip01, the body shown after a crash; it starts
        // disabled.
        follow.target = bip.transform;
        follow.enabled = false;
        Build.Clips(cam, "mainCammoveBack", 1);

        // orig_player, heavy and anim_obj all point at the same rider object.
        coll.orig_player = heavy;
        coll.heavy = heavy;
        coll.anim_obj = heavy;
        coll.rackdoll_obj = ragdoll;
        coll.position_calculator = position_handler;
        coll.sound_obj = player_sounds.gameObject;
        coll.cam_handler = cam_handler;

        // Rider steers toward tracker.current_waypoint, taken from these waypoints.
        tracker.waypoint_parent = waypoints;
        tracker.cam_handler = cam_handler;
        tracker.threshold = 6;
        tracker.show_turn_indigator = true;
        raycast.cam_handler = cam_handler;

        // eleven opponents on the grid ahead of the player, front first; the player starts last
        opponents = new GameObject[11];
        GameObject[] opponent_bikes = new GameObject[11];
        GameObject[] stands = new GameObject[11];
        // Twelve slots: opponents 0 to 10, front first, and the player at 11, which matches
        // this_gameobject_at = 11 below.
        GameObject[] grid_order = new GameObject[12];
        for (int k = 0; k < 11; k++)
        {
            // Even k sits at x = 1.5 and odd k at -1.5, each 2.2 further back from z = -4, so k =
            // 10 is at z = -26, just ahead of the player's -30.
            GameObject o = Build.Obj(rider_names[k], new Vector3(k % 2 == 0 ? 1.5f : -1.5f, 0, -4 - 2.2f * k));
            o.tag = "Opponents";
            o.SetActive(false);
            hoMove mover = o.AddComponent<hoMove>();
            mover.path = waypoints.transform;
            o.AddComponent<get_covered_waypoints>();
            o.AddComponent<get_covered_laps>();
            o.AddComponent<get_bike_num>().bike_num = k;

            GameObject bike = Build.Obj("Bike", o);
            Show_turning_heavy ai = bike.AddComponent<Show_turning_heavy>();
            ai.enabled = false;
            // Each tuning value is a one-element array of Vector2 pairs, such as (60, 90) for
            // speed.
            ai.random_speed = new[] { new Vector2(60, 90) };
            ai.random_acc = new[] { new Vector2(3, 5) };
            ai.random_sharp_speed = new[] { new Vector2(20, 30) };
            ai.random_sharp_de_acc = new[] { new Vector2(8, 12) };
            ai.random_light_speed = new[] { new Vector2(25, 35) };
            ai.random_light_acc = new[] { new Vector2(5, 8) };
            ai.random_error = new[] { new Vector2(0, 0.5f) };
            ai.anim_obj = Build.Obj("anim", bike);
            Build.Clips(ai.anim_obj, "start_run", 1, "slow_run", 1, "back_to_bike", 2);
            ai.brakeLight = Build.Obj("brake_light", bike).AddComponent<Light>();
            bike.AddComponent<enemy_colission_detection>().enabled = false;
            bike.AddComponent<BoxCollider>().enabled = false;
            bike.AddComponent<Rigidbody>();
            bike.AddComponent<CharacterController>();
            Build.Clips(Build.Obj("heavy", bike), "death", 2);
            Build.Obj("sound", o).AddComponent<opponent_sound>();

            opponents[k] = o;
            opponent_bikes[k] = bike;
            // One inactive stand per opponent, handed with the opponent list to how_many_enemies.
            stands[k] = Build.Obj("stand_" + k, null, false);
            grid_order[k] = o;
        }
        grid_order[11] = player;

        live_position.bike = grid_order;
        // One flag per grid entry, all false at first.
        live_position.i_am_fd_to_bike = new bool[12];
        live_position.this_gameobject_at = 11;
        live_position.is_player = true;
        live_position.gameobjest_with_position_determiner_script = position_handler;
        live_position.live_update_reqq = true;
        live_position.live_update_prefeb = Build.Obj("overtake_report");
        Cross_Status_report report = live_position.live_update_prefeb.AddComponent<Cross_Status_report>();
        report.crossed_by = Build.Label("crossed_by", report.gameObject);
        report.cross_this = Build.Label("cross_this", report.gameObject);
        report.distt = Build.Label("distance", report.gameObject);
        Engine.Asset(live_position.live_update_prefeb);
        live_position.live_update_prefeb_parent = Build.Obj("overtakes", canvas_obj);

        // ranking, grid and start
        ranking = position_handler.AddComponent<set_positions>();
        // position_handler carries the ranking, opponent count, grid, position determiner and
        // start scripts, and the same object is handed to colission, live_position,
        // show_position_in_canvas and the canvas.
        how_many_enemies enemies = position_handler.AddComponent<how_many_enemies>();
        enemies.homove_obj = opponents;
        enemies.stand = stands;
        grid = position_handler.AddComponent<set_positions_at_start>();
        grid.all_bikes = grid_order;
        grid.obj_with_position_handler_Script = position_handler;
        position_determiner determiner = position_handler.AddComponent<position_determiner>();
        determiner.opponents = opponents;
        determiner.player = player;
        start_moving starter = position_handler.AddComponent<start_moving>();
        starter.opponents_bikes = opponent_bikes;
        starter.position_handler = position_handler;

        // cameras
        GameObject intro = Build.Obj("animated_cam_at_start");
        // The intro clip lasts 7 s; Program holds a touch through its first 2.2 s.
        Build.Clips(intro, "NewFlyCam", 7);
        intro.AddComponent<anim_play>().anim = intro.GetComponent<Animation>();
        GameObject fade = Build.Obj("fade_in_out", canvas_obj, false);
        fade.AddComponent<Image>();
        fade.AddComponent<fadout>().enabled = false;
        fade.AddComponent<fade_inout>().enabled = false;
        fade.GetComponent<fade_inout>().val = 2;
        cameras = cam_handler.AddComponent<camera_switch>();
        cameras.cam = cam;
        cameras.child_cam = child_cam;
        cameras.animated_cam_at_start = intro;
        cameras.fade_in_out = fade;
        cameras.anim_names = new[] { "NewFlyCam" };
        cameras.timer = 2;

        // the race canvas
        canvas = canvas_obj.AddComponent<play_mode_canvas>();
        canvas.position_bef_game_start = Build.Obj("grid_panel", canvas_obj, false);
        grid.player_pos = Build.Label("grid_place", canvas.position_bef_game_start);
        canvas.game_Start_mode = Build.Obj("game_start_panel", canvas_obj, false);
        GameObject fill = Build.Obj("countdown", canvas.game_Start_mode);
        // The countdown image starts empty, so the first rise in fillAmount marks the first beep.
        fill.AddComponent<Image>().fillAmount = 0;
        countdown = fill.AddComponent<decrease_fill_amount_in_321>();
        countdown.ist_invoke = 1;
        countdown.sound_obj = player_sounds.gameObject;
        countdown.player = player;
        countdown.canvas_handler = canvas_obj;
        canvas.play_mode = Build.Obj("play_panel", canvas_obj, false);
        // Program's progress lines read this position label and the live_position label below.
        ranking.player_pos = Build.Label("position", canvas.play_mode);
        live_position.Determine_player_position_in_canvas = Build.Label("live_position", canvas.play_mode);
        tracker.current_lap_text = Build.Label("lap", canvas.play_mode);
        enemies.total_oppoenets_in_ui = Build.Label("riders", canvas.play_mode);
        Build.Label("laps", canvas.play_mode).gameObject.AddComponent<set_laps>();
        canvas.race_complete_mode = Build.Obj("race_complete_panel", canvas_obj, false);
        // Twelve result rows, one per grid slot, each told its row index through
        // which_pos_to_show, each with its "you" marker hidden.
        for (int row = 0; row < 12; row++)
        {
            GameObject line = Build.Obj("row_" + row, canvas.race_complete_mode);
            Build.Obj("bg", line);
            Build.Label("name", line);
            Build.Obj("mark", line);
            Build.Label("city", line);
            Build.Obj("you", line, false);
            show_position_in_canvas shown = line.AddComponent<show_position_in_canvas>();
            shown.which_pos_to_show = row;
            shown.position_obj = position_handler;
        }
        canvas.obj_to_Start_movement_of_opp = position_handler;
        canvas.Camera_tilt = cam;
        canvas.loadinCricle1 = Build.Obj("loading", canvas_obj, false);
        canvas.loadinCricle1.AddComponent<loadMenu>();
        canvas.gameCompEffect = Build.Obj("complete_effect");
        Engine.Asset(canvas.gameCompEffect);

        // Placeholders here go only to what Race left unset.
        Build.Fill();
    }
}
