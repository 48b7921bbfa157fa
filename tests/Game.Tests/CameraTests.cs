/*
 * Checks the race cameras through the test host: each test loads a scene, steps frames with
 * Engine.Frame or Engine.Run, and asserts on camera positions, angles, active flags and time
 * scale. Most tests start from Chase and then pick views on camera_switch, either by number
 * through switch_cam_from_script or in turn through newCamSwitch. Tilt is driven by writing
 * Input.acceleration before every stepped frame. The stones test builds its own ground box, and
 * the trackside test builds its own trackside camera; the last test builds a small scene of its
 * own for the helper scripts.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    /// <summary>
    /// Shared start for most tests: race 1 run for two seconds, then the Tilt_and_movement_of_cam
    /// on the main camera object, whose position, angles and flags the chase-view asserts read.
    /// </summary>
    static Tilt_and_movement_of_cam Chase()
    {
        Game.Race(1);
        // past the intro's end and its hand-over to the chosen view
        Engine.Run(2);
        return Scenes.cameras.cam.GetComponent<Tilt_and_movement_of_cam>();
    }

    [Fact]
    public void A_chosen_view_moves_the_chase_camera_and_a_crash_view_holds_it_without_tilt()
    {
        Tilt_and_movement_of_cam chase = Chase();
        // Three seconds of frames pass before the local position is read, so the check holds where
        // view 1 sits afterwards: z about -4 and y about 2, each within 0.05.
        Scenes.cameras.switch_cam_from_script(1);
        Engine.Run(3);
        Assert.InRange(chase.transform.localPosition.z, -4.05f, -3.95f);
        Assert.InRange(chase.transform.localPosition.y, 1.95f, 2.05f);
        // A full tilt of x = 1 is set before each of the 50 frames; angles come back in 0..360, so
        // z in 300..359 means a roll of 1 to 60 degrees the negative way.
        for (int i = 0; i < 50; i++)
        {
            Input.acceleration = new Vector3(1, 0, 0);
            Engine.Frame(Game.step);
        }
        Assert.InRange(chase.transform.localEulerAngles.z, 300, 359);

        // View 13 sets race_over at once, before any further frame runs.
        Scenes.cameras.switch_cam_from_script(13);
        Assert.True(chase.race_over);
        for (int i = 0; i < 150; i++)
        {
            Input.acceleration = new Vector3(1, 0, 0);
            Engine.Frame(Game.step);
        }
        // With race_over set, 150 more frames at full tilt still leave y within 189..191 and z
        // within 346..348, so this view keeps its angles in a narrow band instead of following the
        // tilt as view 1 did.
        Assert.InRange(chase.transform.localEulerAngles.y, 189, 191);
        Assert.InRange(chase.transform.localEulerAngles.z, 346, 348);

        // View 5 turns the main camera object off and shows child_cam together with the helmet
        // overlay image.
        Scenes.cameras.switch_cam_from_script(5);
        Assert.False(Scenes.cameras.cam.activeSelf);
        Assert.True(Scenes.cameras.child_cam.activeSelf);
        Assert.True(Scenes.cameras.halmet_view_image.activeSelf);
    }

    [Fact]
    public void Views_asked_for_during_the_intro_wait_for_its_end()
    {
        Game.Load(1);
        Engine.Run(0.5f);
        // View 4 is asked for half a second in, but the main camera is still active; only after 8
        // seconds in all is child_cam on, at local y 1.25.
        Scenes.cameras.switch_cam_from_script(4);
        Assert.True(Scenes.cameras.cam.activeSelf);
        Engine.Run(7.5f);
        Assert.False(Scenes.cameras.cam.activeSelf);
        Assert.True(Scenes.cameras.child_cam.activeSelf);
        Assert.Equal(1.25f, Scenes.cameras.child_cam.transform.localPosition.y);
    }

    [Fact]
    public void The_camera_button_cycles_through_six_views()
    {
        Tilt_and_movement_of_cam chase = Chase();
        camera_switch cameras = Scenes.cameras;
        // The first press gives view 1 (z -4, as switch_cam_from_script(1) gave above), the third
        // an x offset of -1.5, the fourth child_cam, and the fifth leaves the static newCamNum at
        // 5.
        cameras.newCamSwitch();
        Assert.Equal(-4, chase.z_mean_pos);
        cameras.newCamSwitch();
        cameras.newCamSwitch();
        Assert.Equal(-1.5f, chase.x_pos);
        cameras.newCamSwitch();
        Assert.True(cameras.child_cam.activeSelf);
        cameras.newCamSwitch();
        Assert.Equal(5, camera_switch.newCamNum);
        // A sixth press wraps newCamNum from 5 back to 0: the main and UI cameras are active again
        // and z_mean_pos is -2.
        cameras.newCamSwitch();
        Assert.Equal(0, camera_switch.newCamNum);
        Assert.True(cameras.cam.activeSelf);
        Assert.True(cameras.uicamera.activeSelf);
        Assert.Equal(-2, chase.z_mean_pos);
    }

    [Fact]
    public void Back_cameras_move_forward_while_braking_and_restore_the_chosen_view()
    {
        Chase();
        camera_switch cameras = Scenes.cameras;
        // View 2 is a back view on child_cam, whose Animation holds the backCamMovFront clip
        // checked below.
        cameras.switch_cam_from_script(2);
        Animation back = cameras.child_cam.GetComponent<Animation>();
        // Braking is set and one frame run before back_camera_enter, so the rider is already
        // braking when the back camera is entered.
        Scenes.rider.normal_breaks = true;
        Engine.Frame(Game.step);
        cameras.back_camera_enter();
        Engine.Run(2);
        // Two seconds after entering, the clip is still enabled and at normalizedTime 1, its end.
        Assert.True(back["backCamMovFront"].enabled);
        Assert.Equal(1, back["backCamMovFront"].normalizedTime);
        // Leaving stops the clip and returns to the main camera, where x_pos is 1.5.
        cameras.back_camera_exit();
        Assert.False(back["backCamMovFront"].enabled);
        Assert.True(cameras.cam.activeSelf);
        Assert.Equal(1.5f, cameras.cam.GetComponent<Tilt_and_movement_of_cam>().x_pos);

        // player_movement.once is static; it is set true by hand so that backTyreCamExit can be
        // seen to clear it. The tyre camera's local y angle is checked to 180 rounded to two
        // decimals.
        player_movement.once = true;
        cameras.backTyreCamEnter();
        Assert.Equal(180, cameras.child_cam.transform.localEulerAngles.y, 2);
        cameras.backTyreCamExit();
        Assert.False(player_movement.once);
        Assert.True(cameras.cam.activeSelf);
    }

    [Fact]
    public void Riding_onto_stones_shakes_the_active_camera_until_the_bike_leaves_them()
    {
        Tilt_and_movement_of_cam chase = Chase();
        // The tag has a trailing space because regular_raycast compares hit tags with "stones "
        // exactly. The ray starts 0.25 above the player and reaches 10 down; the box is 0.5 thick,
        // centred 0.2 below the player, so its top is 0.05 above the player and the ray meets it
        // after 0.2.
        GameObject stones = new GameObject("stones");
        stones.tag = "stones ";
        stones.transform.position = Scenes.player.transform.position;
        BoxCollider box = stones.AddComponent<BoxCollider>();
        box.center = new Vector3(0, -0.2f, 0);
        box.size = new Vector3(10, 0.5f, 10);
        Engine.Frame(Game.step);
        Assert.True(chase.at_strones);
        // Moving the box 500 along x takes it out from under the ray, so the next frame reports
        // leaving the stones.
        stones.transform.position = new Vector3(500, 0, 0);
        Engine.Frame(Game.step);
        Assert.False(chase.at_strones);

        // With view 4 chosen, the same ground check shows on child_cam_behavior's at_strones flag.
        Scenes.cameras.switch_cam_from_script(4);
        stones.transform.position = Scenes.player.transform.position;
        Engine.Frame(Game.step);
        Assert.True(Scenes.cameras.child_cam.GetComponent<child_cam_behavior>().at_strones);
    }

    [Fact]
    public void On_bike_camera_pitches_with_the_pedals()
    {
        Chase();
        Scenes.cameras.switch_cam_from_script(4);
        child_cam_behavior view = Scenes.cameras.child_cam.GetComponent<child_cam_behavior>();
        // The bike is ridden until current_speed is over 20, then three seconds more; the pitch x
        // is then expected to be steady within 11..13 degrees.
        Game.Ride(() => Scenes.rider.current_speed > 20, 10);
        Engine.Run(3);
        Assert.InRange(view.transform.localEulerAngles.x, 11, 13);
        // Swapping speed_up for skid_break pitches the view forward past 20 degrees within 0.3
        // seconds.
        Scenes.rider.speed_up = false;
        Scenes.rider.skid_break = true;
        Engine.Run(0.3f);
        Assert.True(view.transform.localEulerAngles.x > 20);
        Scenes.rider.skid_break = false;
        // With x = -1 for 100 frames the roll goes to z 60..71, a positive lean this time.
        for (int i = 0; i < 100; i++)
        {
            Input.acceleration = new Vector3(-1, 0, 0);
            Engine.Frame(Game.step);
        }
        Assert.InRange(view.transform.localEulerAngles.z, 60, 71);
    }

    [Fact]
    public void Trackside_camera_slows_time_for_a_fast_pass_and_moves_on()
    {
        Chase();
        // Built by hand: a trackside script whose camera transform starts inactive, with two
        // positions, one 60 units ahead of the player and one far off at (900, 0, 900), each with
        // range 20.
        global_cam_positioning trackside = new GameObject("trackside").AddComponent<global_cam_positioning>();
        trackside.player_position = Scenes.player.transform;
        trackside.cam_position = new GameObject("trackside_cam").transform;
        trackside.cam_position.gameObject.SetActive(false);
        Vector3 ahead = Scenes.player.transform.position + Scenes.player.transform.forward * 60;
        trackside.positions = new[] { ahead, new Vector3(900, 0, 900) };
        trackside.ranges = new[] { 20, 20 };
        Engine.Frame(Game.step);
        // At speed 40 the test waits for time to slow, expects exactly 0.5 with the trackside
        // camera on, then waits for 1 again, by which time the camera is off and has moved to the
        // second position's x, 900.
        Scenes.rider.current_speed = 40;
        Game.Until(() => Time.timeScale < 1, 5);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(trackside.cam_position.gameObject.activeSelf);
        Game.Until(() => Time.timeScale == 1, 5);
        Assert.False(trackside.cam_position.gameObject.activeSelf);
        Assert.Equal(new Vector3(900, 0, 900).x, trackside.cam_position.position.x);
    }

    [Fact]
    public void Camera_helpers_bob_turn_toward_and_toggle()
    {
        Game.Fresh();
        // The scene is given as a builder and then loaded, so the components are fetched back with
        // Engine.Components instead of from the locals.
        Engine.Scene("helpers", () =>
        {
            road_cam bob = Build.Obj("bob", new Vector3(0, 0.8f, 0)).AddComponent<road_cam>();
            bob.ist = 0.5f;
            bob.snd = 0.5f;
            smoothlookAtCS look = Build.Obj("look").AddComponent<smoothlookAtCS>();
            look.target = Build.Obj("target", new Vector3(10, 0, 0)).transform;
            look.damping = 5;
            camera_change change = Build.Obj("change").AddComponent<camera_change>();
            change.cam1 = Build.Obj("cam1");
            change.cam2 = Build.Obj("cam2");
            change.camfinish = Build.Obj("camfinish");
            change.camwheel = Build.Obj("camwheel");
        });
        Engine.Load("helpers");
        // The bob object starts at y 0.8; after one second it is expected at y 0.25..0.35 with z
        // below -1, and 0.2 seconds later at y 0.45..0.86.
        Engine.Run(1);
        road_cam bobbing = Engine.Components<road_cam>()[0];
        Assert.InRange(bobbing.transform.localPosition.y, 0.25f, 0.35f);
        Assert.True(bobbing.transform.localPosition.z < -1);
        Engine.Run(0.2f);
        Assert.InRange(bobbing.transform.localPosition.y, 0.45f, 0.86f);
        // The look object sits at the origin with its target at (10, 0, 0); facing +x is a yaw of
        // 90, so after a second it is expected within 88..90.5.
        Assert.InRange(Engine.Components<smoothlookAtCS>()[0].transform.eulerAngles.y, 88, 90.5f);

        camera_change change = Engine.Components<camera_change>()[0];
        // The first click hides camwheel, and the second shows it again while cam1, cam2 and
        // camfinish are all hidden.
        change.onclickcamwheel();
        Assert.False(change.camwheel.activeSelf);
        change.onclickcamwheel();
        Assert.True(change.camwheel.activeSelf);
        Assert.False(change.cam1.activeSelf);
        Assert.False(change.cam2.activeSelf);
        Assert.False(change.camfinish.activeSelf);
    }
}
