/*
 * Races the example levels and checks the intro, the countdown, how the rider's speed reacts to
 * throttle, ground, brakes, fences and hits, and how opponents ride, brake, fall and follow.
 * Game.Race plays to the green light, Game.Ride drives the scripted rider, and Engine.Run advances
 * time without rider input. Ground and fence contacts are made from throwaway tagged colliders, so
 * only the tag and the attached components matter. SoundTests, at the end, checks that the player
 * and opponent sound helpers pick the requested clip and respect the sound pref.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    [Fact]
    public void Menu_after_a_race_opens_the_mode_screen_and_get_bike_opens_bike_selection()
    {
        Game.Race();
        // move_to_menu shows a loading circle. The menu scene then opens on the mode screen and
        // clears play_mode_canvas.menu.
        Scenes.canvas.move_to_menu();
        Assert.True(Scenes.canvas.loadinCricle1.activeSelf);
        Game.Until(() => Application.loadedLevelName == "menu", 3);
        Engine.Run(0.1f);
        Assert.True(Scenes.modes.gameObject.activeSelf);
        Assert.False(Scenes.main_menu.gameObject.activeSelf);
        Assert.False(play_mode_canvas.menu);

        Game.Race();
        // move_to_Store opens the menu on bike selection instead and clears StoreBut.
        Scenes.canvas.move_to_Store();
        Game.Until(() => Application.loadedLevelName == "menu", 3);
        Engine.Run(0.1f);
        Assert.True(Scenes.models.gameObject.activeSelf);
        Assert.False(Scenes.modes.gameObject.activeSelf);
        Assert.False(play_mode_canvas.StoreBut);
    }

    [Fact]
    public void A_touch_skips_the_intro_then_the_grid_and_the_countdown_set_the_opponents_off()
    {
        Game.Load(3);
        // Three seconds into the intro the fade is still off. A single touch on the next frame
        // enables it, which skips to the grid.
        Engine.Run(3);
        fade_inout fade = Scenes.cameras.fade_in_out.GetComponent<fade_inout>();
        Assert.False(fade.enabled);
        Input.touchCount = 1;
        Engine.Frame(Game.step);
        Assert.True(fade.enabled);
        Game.Until(() => Scenes.canvas.position_bef_game_start.activeSelf, 3);
        // With 3 opponents the player starts 4th. Two seconds later the camera is expected at
        // local z of -0.5.
        Assert.Equal("4", Scenes.grid.player_pos.text);
        Engine.Run(2);
        Assert.Equal(-0.5f, Scenes.cameras.cam.transform.localPosition.z);

        Scenes.canvas.activate_game_Start_mode();
        Assert.True(Scenes.cameras.cam.GetComponent<Tilt_and_movement_of_cam>().enabled);
        AudioSource beep = Scenes.player_sounds.start_sound.GetComponent<AudioSource>();
        // The countdown beeps are checked by pitch. At 1.05 s the pitch is 1.2 and play mode is
        // still off; two seconds later the pitch is 0.8 at volume 0.6, play mode is on and all 3
        // opponents are enabled.
        Engine.Run(1.05f);
        Assert.Equal(1.2f, beep.pitch);
        Assert.False(Scenes.canvas.play_mode.activeSelf);
        Engine.Run(2);
        Assert.Equal(0.8f, beep.pitch);
        Assert.Equal(0.6f, beep.volume);
        Assert.True(Scenes.canvas.play_mode.activeSelf);
        int riding = 0;
        foreach (GameObject o in Scenes.opponents)
            if (o.activeSelf && o.transform.FindChild("Bike").GetComponent<Show_turning_heavy>().enabled) riding++;
        Assert.Equal(3, riding);
        Engine.Run(1.1f);
        Assert.Equal("4", Scenes.ranking.player_pos.text);
    }

    [Fact]
    public void The_chosen_bike_sets_the_tuning_and_the_throttle_takes_it_to_its_top_speed()
    {
        // Bike 2's tuning is expected to set top speed 110, turn angle 90, control speed 0.5 and
        // its own texture.
        Game.Race(bike: 2);
        bike_attributes tuning = Scenes.tuning;
        Assert.Equal(110, Scenes.rider.max_speed);
        Assert.Equal(90, Scenes.rider.max_turn_angle);
        Assert.Equal(0.5f, BikeControl.instance.bikeSpeed);
        Assert.Same(tuning.bike[2], tuning.bike_obj.GetComponent<Renderer>().material.mainTexture);
        // The condition never holds, so the scripted rider rides the full 5 s and should be
        // between 45 and 51.
        Game.Ride(() => false, 5);
        Assert.InRange(Scenes.rider.current_speed, 45, 51);
        AudioSource engine = Scenes.player_sounds.Engine_sound_obj.GetComponent<AudioSource>();
        Assert.InRange(engine.pitch, 0.5f, 2.5f);
    }

    /// <summary>
    /// Makes a bare box collider whose object is named and tagged with the given tag, which is all
    /// the ground checks read.
    /// </summary>
    static Collider Ground(string tag)
    {
        GameObject ground = new GameObject(tag);
        ground.tag = tag;
        return ground.AddComponent<BoxCollider>();
    }

    [Fact]
    public void Speed_follows_the_pedals_the_ground_and_hits()
    {
        Game.Race();
        player_movement bike = Scenes.rider;
        // From standstill, one second of throttle is expected to give about 7.
        bike.speed_up = true;
        Engine.Run(1);
        Assert.InRange(bike.current_speed, 6.8f, 7.2f);

        // On grass, 60 falls to about 40 after one second and settles at 30 by three seconds.
        bike.current_speed = 60;
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(Ground("grass")));
        Engine.Run(1);
        Assert.InRange(bike.current_speed, 39.5f, 40.5f);
        Engine.Run(2);
        Assert.Equal(30, bike.current_speed);
        // The stones tag raises the settled speed to 40, and road contact lets the throttle climb
        // again to about 47 after one second.
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(Ground("stones ")));
        Engine.Run(2);
        Assert.Equal(40, bike.current_speed);
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(Ground("road")));
        Engine.Run(1);
        Assert.InRange(bike.current_speed, 46.8f, 47.2f);

        bike.speed_up = false;
        // Normal brakes take about 20 off in a second, from 47 to 27. The skid brake takes about
        // 17.5 more in half a second.
        bike.normal_breaks = true;
        Engine.Run(1);
        Assert.True(player_movement.isbreak);
        Assert.InRange(bike.current_speed, 26.8f, 27.2f);
        bike.normal_breaks = false;
        bike.skid_break = true;
        Engine.Run(0.5f);
        Assert.InRange(bike.current_speed, 9.3f, 9.7f);
        // With no pedal or brake, speed coasts from 9.5 to about 6 in a second and to 0 three
        // seconds later.
        bike.skid_break = false;
        Engine.Run(1);
        Assert.InRange(bike.current_speed, 5.8f, 6.2f);
        Engine.Run(3);
        Assert.Equal(0, bike.current_speed);

        bike.current_speed = 30;
        // A hit adds its amount to the speed, so 30 plus 15 gives 45. 10 minus 15 would be -5, and
        // the floor lifts it to 5.
        bike.set_speed_as_being_hit_by_opponent(15);
        Assert.Equal(45, bike.current_speed);
        bike.current_speed = 10;
        bike.set_speed_as_being_hit_by_opponent(-15);
        Assert.Equal(5, bike.current_speed);
    }

    [Fact]
    public void Scraping_a_fence_slows_the_bike_and_stops_the_steering_until_it_ends()
    {
        Game.Race();
        // The rider first gets above 50 so the fence's slowdown is visible.
        Game.Ride(() => Scenes.rider.current_speed > 50, 20);
        // The fence's renderer starts hidden. The collision is expected to show it and set the
        // shared isColliding flag.
        Collider fence = Ground("fence");
        fence.gameObject.AddComponent<Renderer>().enabled = false;
        fence.gameObject.AddComponent<meshRendFalse>();
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(fence));
        Assert.True(colission.isColliding);
        Assert.True(fence.GetComponent<Renderer>().enabled);
        Quaternion heading = Scenes.player.transform.rotation;
        // For 50 frames, one second, the fence contact stays while full tilt is applied. Speed
        // should drop to about 30, and the heading must not change, since steering is off while
        // scraping.
        for (int i = 0; i < 50; i++)
        {
            Scenes.player.SendMessage("OnCollisionStay", new Collision(fence));
            Input.acceleration = new Vector3(1, 0, 0);
            Engine.Frame(Game.step);
        }
        Assert.InRange(Scenes.rider.current_speed, 29, 33);
        Assert.Equal(heading.eulerAngles.y, Scenes.player.transform.eulerAngles.y);
        // Leaving the fence clears the flag, speed recovers above 35 within a second, and the
        // fence is hidden again by 2.5 s.
        Scenes.player.SendMessage("OnCollisionExit", new Collision(fence));
        Assert.False(colission.isColliding);
        Engine.Run(1);
        Assert.True(Scenes.rider.current_speed > 35);
        Engine.Run(1.5f);
        Assert.False(fence.GetComponent<Renderer>().enabled);
    }

    /// <summary>
    /// Returns the Bike component of each active opponent, in scene order.
    /// </summary>
    static Show_turning_heavy[] Riding_opponents()
    {
        System.Collections.Generic.List<Show_turning_heavy> riding = new System.Collections.Generic.List<Show_turning_heavy>();
        foreach (GameObject o in Scenes.opponents)
            if (o.activeSelf) riding.Add(o.transform.FindChild("Bike").GetComponent<Show_turning_heavy>());
        return riding.ToArray();
    }

    [Fact]
    public void The_chosen_number_of_opponents_ride_their_path_and_count_waypoints()
    {
        Game.Race(5);
        Show_turning_heavy[] riding = Riding_opponents();
        Assert.Equal(5, riding.Length);
        // The UI total counts the player too: 5 opponents show " / 6".
        Assert.Equal(" / 6", Engine.Components<how_many_enemies>()[0].total_oppoenets_in_ui.text);
        // After 10 s each opponent is expected to ride at 19 to 50, with speed_now matching its
        // mover. It should have passed more than 5 waypoints, be beyond z 100, and have engine
        // pitch within 0.1 to 2.25.
        Engine.Run(10);
        foreach (Show_turning_heavy ai in riding)
        {
            hoMove mover = ai.transform.parent.GetComponent<hoMove>();
            Assert.InRange(mover.speed, 19, 50);
            Assert.Equal(ai.speed_now(), mover.speed);
            Assert.True(ai.transform.parent.GetComponent<get_covered_waypoints>().get_covered_points() > 5);
            Assert.True(ai.transform.parent.position.z > 100);
            AudioSource engine = ai.transform.parent.FindChild("sound").GetComponent<opponent_sound>().Engine_sound_obj.GetComponent<AudioSource>();
            Assert.InRange(engine.pitch, 0.1f, 2.25f);
        }
    }

    [Fact]
    public void An_opponent_brakes_for_light_turns_and_harder_for_sharp_ones_and_a_fallen_one_stops_and_remounts()
    {
        Game.Race(1);
        Show_turning_heavy ai = Riding_opponents()[0];
        hoMove mover = ai.transform.parent.GetComponent<hoMove>();
        // The opponent is ridden to a light-turn waypoint and forced to 80. Half a second later it
        // must have slowed, with the brake light above 3.
        Game.Until(() => mover.get_current_way_point().name == "l_r", 60);
        mover.ChangeSpeed(80);
        Engine.Run(0.5f);
        Assert.True(mover.speed < 80);
        Assert.True(ai.brakeLight.intensity > 3);
        Transform path = Scenes.waypoints.transform;
        // Every "l_r" waypoint is renamed to "s_r", making it a sharp turn. Waiting for a "wp"
        // first ensures the opponent reaches a renamed waypoint, not the one it is already at.
        for (int i = 0; i < path.childCount; i++)
            if (path.GetChild(i).name == "l_r") path.GetChild(i).name = "s_r";
        Game.Until(() => mover.get_current_way_point().name == "wp", 60);
        Game.Until(() => mover.get_current_way_point().name == "s_r", 60);
        // At a sharp turn the opponent slows within 0.2 s, and the brake light rises above 5.
        mover.ChangeSpeed(80);
        Engine.Run(0.2f);
        Assert.True(mover.speed < 80);
        Assert.True(ai.brakeLight.intensity > 5);

        // Forcing a fall: the mover is expected to reach 0. One frame later the remount clip plays
        // and the box collider is off.
        ai.death = true;
        ai.play_anim_normal = true;
        Game.Until(() => mover.speed == 0, 20);
        Animation anim = ai.anim_obj.GetComponent<Animation>();
        Engine.Frame(Game.step);
        Assert.True(anim["back_to_bike"].enabled);
        Assert.False(ai.GetComponent<BoxCollider>().enabled);
        // After 2.1 s the opponent has remounted: death is cleared, slow_run plays and the
        // collider is on. A second later it is moving again.
        Engine.Run(2.1f);
        Assert.False(ai.death);
        Assert.True(anim["slow_run"].enabled);
        Assert.True(ai.GetComponent<BoxCollider>().enabled);
        Engine.Run(1);
        Assert.True(mover.speed > 0);
    }

    [Fact]
    public void A_follower_waits_for_its_guide_to_pass_then_keeps_after_it()
    {
        Game.Race(1);
        // The last inactive opponent becomes the follower. With one opponent racing, others stay
        // inactive.
        GameObject follower = null;
        foreach (GameObject o in Scenes.opponents)
            if (!o.activeSelf) follower = o;
        // The guide's path has a single waypoint 200 units to the side, 3 up. The guide starts 10
        // units the other way at speed 20, so it must pass the follower.
        GameObject path = new GameObject("guide_path");
        GameObject far = new GameObject("far");
        far.transform.SetParent(path.transform, false);
        far.transform.localPosition = follower.transform.position + new Vector3(200, 3, 0);
        GameObject guide = new GameObject("guide");
        guide.transform.localPosition = follower.transform.position + new Vector3(-10, 3, 0);
        hoMove mover = guide.AddComponent<hoMove>();
        mover.path = path.transform;
        mover.speed = 20;
        follower.AddComponent<follow_homove_obj>().homove_to_follow = guide;
        follower.SetActive(true);

        // After 0.4 s the guide still moves at 20, and the follower stays at height 0, waiting.
        Engine.Run(0.4f);
        Assert.Equal(20, mover.speed);
        Assert.Equal(0, follower.transform.position.y);
        // The guide is expected to stop within a second. Half a second later the follower has
        // taken the guide's height of 3.
        Assert.True(Game.Until(() => mover.speed == 0, 1));
        Engine.Run(0.5f);
        Assert.Equal(3, follower.transform.position.y);
    }
}


public class SoundTests
{
    [Fact]
    public void Action_and_game_play_sounds_play_their_clip_unless_sound_is_off()
    {
        Game.Race(1);
        sounds player = Scenes.player_sounds;
        // play_action_sound(2) is expected to load clip[2] into the action source and play it.
        player.play_action_sound(2);
        AudioSource action = player.action_sound.GetComponent<AudioSource>();
        Assert.Same(player.clip[2], action.clip);
        Assert.True(action.isPlaying);

        opponent_sound opponent = null;
        foreach (GameObject o in Scenes.opponents)
            if (o.activeSelf) opponent = o.transform.FindChild("sound").GetComponent<opponent_sound>();
        // With "Sound" at 1, which the menu stores for off, the game-play sound stays silent. At 0
        // both the game-play and the action sound play the requested clips.
        PlayerPrefs.SetInt("Sound", 1);
        opponent.play_game_play_sound(1);
        Assert.False(opponent.game_play_sound.GetComponent<AudioSource>().isPlaying);
        PlayerPrefs.SetInt("Sound", 0);
        opponent.play_game_play_sound(1);
        opponent.play_action_sound(0);
        Assert.Same(opponent.game_play_clip[1], opponent.game_play_sound.GetComponent<AudioSource>().clip);
        Assert.True(opponent.game_play_sound.GetComponent<AudioSource>().isPlaying);
        Assert.True(opponent.action_sound.GetComponent<AudioSource>().isPlaying);
    }
}
