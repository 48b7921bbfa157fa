/*
 * Drives races into crashes and checks which side falls and how speeds change, through the
 * player's and opponents' collision handlers. Each test starts from Game.Race or Game.Load, which
 * clear the prefs and the static flags first, so no test depends on another. A hit is simulated by
 * setting the rider's speed and an opponent's mover speed and then sending OnCollisionEnter
 * directly, instead of steering the bikes into each other. Time moves only through Engine.Frame
 * and Engine.Run, so every expected speed and flag is read at a fixed simulated moment.
 */
using UnityEngine;
using Xunit;

public class CrashTests
{
    /// <summary>
    /// Returns the Bike child of the first active opponent, or null if none is active; the tests
    /// call it after Game.Race(1).
    /// </summary>
    static Show_turning_heavy Opponent()
    {
        foreach (GameObject o in Scenes.opponents)
            if (o.activeSelf) return o.transform.FindChild("Bike").GetComponent<Show_turning_heavy>();
        return null;
    }

    /// <summary>
    /// Sets both speeds and then hits. One frame runs between ChangeSpeed and the hit, and that
    /// frame can move the rider's speed, so player_speed is set again just before the collision.
    /// This lets the asserted results, such as 50 turning into 80, follow exactly from the given
    /// inputs.
    /// </summary>
    static void Hit(Show_turning_heavy ai, float player_speed, float opponent_speed)
    {
        Scenes.rider.current_speed = player_speed;
        ai.transform.parent.GetComponent<hoMove>().ChangeSpeed(opponent_speed);
        Engine.Frame(Game.step);
        Scenes.rider.current_speed = player_speed;
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(ai.GetComponent<Collider>()));
    }

    [Fact]
    public void Hitting_a_slower_opponent_above_40_throws_the_rider_and_respawns_him_on_the_track()
    {
        Game.Race(1);
        Show_turning_heavy ai = Opponent();
        hoMove mover = ai.transform.parent.GetComponent<hoMove>();
        GameObject cam = Scenes.cameras.cam;
        // At 60 the rider is above 40 and faster than the opponent at 30, so he is thrown. His
        // speed goes to 0, the heavy bike object is hidden, the ragdoll and the follow camera turn
        // on, and his first collider is switched off. The opponent's mover is expected to end up
        // near 55.
        Hit(ai, 60, 30);
        Assert.True(Scenes.rider.is_player_dead());
        Assert.Equal(0, Scenes.rider.current_speed);
        Assert.False(Scenes.player.GetComponent<colission>().heavy.activeSelf);
        Assert.True(Scenes.tuning.rackdoll_obj.activeSelf);
        Assert.True(cam.GetComponent<SmoothFollowCSharp>().enabled);
        Assert.False(Scenes.player.GetComponents<Collider>()[0].enabled);
        Assert.InRange(mover.speed, 55, 56);

        // The throttle is held, yet speed stays 0 for the first second after the crash. The
        // tracker position is read at that moment, and 2.1 s later the rider is expected within 3
        // units of it, riding again with every crash change undone.
        Scenes.rider.speed_up = true;
        Engine.Run(1);
        Assert.Equal(0, Scenes.rider.current_speed);
        Vector3 spot = Scenes.tracker.get_position();
        Engine.Run(2.1f);
        Assert.False(Scenes.rider.is_player_dead());
        Assert.True(Scenes.player.GetComponent<colission>().heavy.activeSelf);
        Assert.False(Scenes.tuning.rackdoll_obj.activeSelf);
        Assert.False(cam.GetComponent<SmoothFollowCSharp>().enabled);
        Assert.True(Scenes.player.GetComponents<Collider>()[0].enabled);
        Assert.True(Vector3.Distance(spot, Scenes.player.transform.position) < 3);
        Assert.True(Scenes.rider.current_speed > 0);
    }

    [Fact]
    public void The_crash_rule_above_and_below_speed_40()
    {
        Game.Race(1);
        Show_turning_heavy ai = Opponent();
        hoMove mover = ai.transform.parent.GetComponent<hoMove>();

        // At 50 into a faster opponent at 60, the opponent falls. The rider stays up and is lifted
        // to 80.
        Hit(ai, 50, 60);
        Assert.True(ai.death);
        Assert.False(Scenes.rider.is_player_dead());
        Assert.Equal(80, Scenes.rider.current_speed);
        // The death flag is cleared by hand so that the later check at 30 into 39 reads a fresh
        // value.
        ai.death = false;

        // 40 is not above 40, so hitting the slower opponent at 35 does not throw the rider. He
        // drops 15, to 25, and the opponent is pushed to about 60.
        Hit(ai, 40, 35);
        Assert.Equal(25, Scenes.rider.current_speed);
        Assert.InRange(mover.speed, 60, 61);
        Assert.False(Scenes.rider.is_player_dead());

        // At 30 into a faster 39, the rider gains 15 and reaches 45. The opponent drops to about
        // 14.5 and stays up.
        Hit(ai, 30, 39);
        Assert.Equal(45, Scenes.rider.current_speed);
        Assert.InRange(mover.speed, 14, 15);
        Assert.False(ai.death);

        // a hit that would leave 5 or less leaves 5
        Hit(ai, 10, 20);
        Assert.Equal(5, Scenes.rider.current_speed);
    }

    [Fact]
    public void No_crash_in_the_first_five_seconds()
    {
        // Load without Go leaves the level in its intro. One second in, a hit at 60 on
        // opponents[0]'s bike changes neither death nor speed. That opponent is used whether or
        // not it is active.
        Game.Load(1);
        Engine.Run(1);
        Scenes.rider.current_speed = 60;
        Scenes.player.SendMessage("OnCollisionEnter", new Collision(Scenes.opponents[0].transform.FindChild("Bike").GetComponent<Collider>()));
        Assert.False(Scenes.rider.is_player_dead());
        Assert.Equal(60, Scenes.rider.current_speed);
    }

    [Fact]
    public void Opponents_crash_into_each_other_by_the_same_rule_and_count_laps_at_the_finish()
    {
        Game.Race(2);
        Show_turning_heavy[] ai = new Show_turning_heavy[2];
        int n = 0;
        foreach (GameObject o in Scenes.opponents)
            if (o.activeSelf) ai[n++] = o.transform.FindChild("Bike").GetComponent<Show_turning_heavy>();
        // The opponent-to-opponent detector starts disabled. It is expected to be on after 36 s of
        // racing, with the opponent's rigidbody constrained by then.
        enemy_colission_detection detection = ai[0].GetComponent<enemy_colission_detection>();
        Assert.False(detection.enabled);
        Engine.Run(36);
        Assert.True(detection.enabled);
        Assert.NotEqual(RigidbodyConstraints.None, ai[0].GetComponent<Rigidbody>().constraints);

        // This is the player rule applied to opponents. ai[0] at 60 is above 40 and hits the
        // slower ai[1] at 20, so ai[0] is the one that falls.
        ai[0].transform.parent.GetComponent<hoMove>().ChangeSpeed(60);
        ai[1].transform.parent.GetComponent<hoMove>().ChangeSpeed(20);
        Engine.Frame(Game.step);
        ai[0].gameObject.SendMessage("OnCollisionEnter", new Collision(ai[1].GetComponent<Collider>()));
        Assert.True(ai[0].death);
        Assert.False(ai[1].death);

        get_covered_laps laps = ai[1].transform.parent.GetComponent<get_covered_laps>();
        // Two entries into the finish trigger are expected to count as two completed laps on the
        // opponent's lap counter.
        ai[1].gameObject.SendMessage("OnTriggerEnter", Scenes.finish.GetComponent<Collider>());
        ai[1].gameObject.SendMessage("OnTriggerEnter", Scenes.finish.GetComponent<Collider>());
        Assert.Equal(2, laps.get_lap_completed());
    }

    [Fact]
    public void Crash_props_keep_the_ragdoll_up_and_switch_off_passed_colliders()
    {
        Game.Race(1);
        // Bip01 is moved off by hand while the ragdoll is active. One frame later its local z is
        // pinned to -0.2, while x is left at 1.
        GameObject bip = Scenes.tuning.rackdoll_obj.transform.FindChild("Bip01").gameObject;
        Scenes.tuning.rackdoll_obj.SetActive(true);
        bip.transform.localPosition = new Vector3(1, 2, -3);
        Engine.Frame(Game.step);
        Assert.Equal(-0.2f, bip.transform.localPosition.z);
        Assert.Equal(1, bip.transform.localPosition.x);

        GameObject current = new GameObject("current_col");
        // A self_destroy gate leaves its Current_Col active when the road's collider enters. It
        // switches that object off only when the player's collider enters.
        self_destroy gate = new GameObject("gate").AddComponent<self_destroy>();
        gate.Current_Col = current;
        gate.gameObject.SendMessage("OnTriggerEnter", Scenes.road.GetComponent<Collider>());
        Assert.True(current.activeSelf);
        gate.gameObject.SendMessage("OnTriggerEnter", Scenes.player.GetComponent<Collider>());
        Assert.False(current.activeSelf);
    }
}
