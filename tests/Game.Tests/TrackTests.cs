/*
 * Tests ride a race with Game.Ride, which runs the engine up to a limit while its condition is
 * false, and check the lap tracker, live position, ranking and results board reached through
 * Scenes. Some cases are forced rather than ridden: OnTriggerEnter is sent to the player with the
 * finish collider, and tracker.current is written after the tracker is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrackTests
{
    [Fact]
    public void Laps_count_at_the_finish_line_and_the_race_ends_after_the_last()
    {
        // With laps set to 2 the total label reads "/ 2", and covered points read 0 just after the
        // lap counter moves to 1.
        Game.Race(1, laps: 2);
        Game.Ride(() => Scenes.tracker.return_current_lap() == 1, 10);
        Assert.Equal("/ 2", Engine.Components<set_laps>()[0].GetComponent<Text>().text);
        Assert.Equal(0, Scenes.tracker.get_points_covered());
        // Reaching lap 2 shows "2" but neither completes the lap nor finishes the race; the race
        // ends at the next crossing.
        Game.Ride(() => Scenes.tracker.return_current_lap() == 2, 90);
        Assert.Equal("2", Scenes.tracker.current_lap_text.text);
        Assert.False(Scenes.tracker.is_lap_completed());
        Assert.False(Game.Finished());
        Assert.True(Game.Ride(Game.Finished, 90));
        // Finishing disables the tracker and the player's raycast component.
        Assert.False(Scenes.tracker.enabled);
        Assert.False(Scenes.player.GetComponent<regular_raycast>().enabled);
        // The speed is sampled after 0.2, and holding speed_up for 0.5 more must still leave it
        // lower, so the rider slows after the finish whatever the input.
        Engine.Run(0.2f);
        float speed = Scenes.rider.current_speed;
        Scenes.rider.speed_up = true;
        Engine.Run(0.5f);
        Assert.True(Scenes.rider.current_speed < speed);
        // the player closes the ad; the finish line, crossed again, counts no more
        Time.timeScale = 1;
        Engine.Run(2);
        // The extra crossing must leave the counter at 3, the value it took when the race
        // finished.
        Scenes.player.SendMessage("OnTriggerEnter", Scenes.finish.GetComponent<Collider>());
        Assert.Equal(3, Scenes.tracker.return_current_lap());
    }

    [Fact]
    public void Riding_back_shows_wrong_way_and_crossing_the_line_backwards_takes_a_lap_off()
    {
        Game.Race(1);
        // The rider gets past waypoint 5 before turning, so the drop in covered points below 5
        // shows that riding backwards takes points off.
        Game.Ride(() => Scenes.tracker.get_waypoint() > 5, 20);
        Scenes.player.transform.Rotate(0, 180, 0);
        Scenes.rider.speed_up = true;
        Engine.Run(1);
        Assert.False(Scenes.tracker.direction());
        Assert.True(Scenes.tracker.wrong_way.activeSelf);
        Assert.True(Scenes.tracker.get_points_covered() < 5);

        Engine.Run(2);
        // Crossing the finish trigger while facing backwards must bring the lap counter to 0.
        Scenes.player.SendMessage("OnTriggerEnter", Scenes.finish.GetComponent<Collider>());
        Assert.Equal(0, Scenes.tracker.return_current_lap());
        // Turning forward again must clear the wrong-way flag and sign.
        Scenes.player.transform.Rotate(0, 180, 0);
        Engine.Run(2);
        Assert.True(Scenes.tracker.direction());
        Assert.False(Scenes.tracker.wrong_way.activeSelf);
    }

    [Fact]
    public void Turn_signs_show_at_their_waypoints_only()
    {
        Game.Race(1);
        distance_between_player_position_and_waypoints tracker = Scenes.tracker;
        // At waypoint 17 only the 45-degree sign shows, at 18 it is hidden again, and at 47 the
        // 90-degree sign shows.
        Game.Ride(() => tracker.get_waypoint() == 17, 30);
        Assert.True(tracker.right_turn_45.activeSelf);
        Assert.False(tracker.right_turn_90.activeSelf);
        Game.Ride(() => tracker.get_waypoint() == 18, 5);
        Assert.False(tracker.right_turn_45.activeSelf);
        Game.Ride(() => tracker.get_waypoint() == 47, 30);
        Assert.True(tracker.right_turn_90.activeSelf);
    }

    [Fact]
    public void Overtaking_moves_the_live_position_and_reports_who_passed_whom()
    {
        Game.Race(3);
        // The live position starts at "4", and the first report appears when the player moves up
        // to "3".
        Assert.Equal("4", Scenes.live_position.Determine_player_position_in_canvas.text);
        Transform reports = Scenes.live_position.live_update_prefeb_parent.transform;
        Game.Ride(() => reports.childCount > 0, 30);
        Assert.Equal("3", Scenes.live_position.Determine_player_position_in_canvas.text);
        // The report names the player as the one passing and a rider from rider_names as the one
        // passed, with an empty distance text.
        Cross_Status_report report = reports.GetChild(0).GetComponent<Cross_Status_report>();
        Assert.Equal("Player", report.crossed_by.text);
        Assert.Contains(report.cross_this.text, Scenes.rider_names);
        Assert.Equal("", report.distt.text);
        // The report is an instance of the prefab with its own text, not the prefab's.
        Assert.NotSame(Scenes.live_position.live_update_prefeb.GetComponent<Cross_Status_report>().crossed_by, report.crossed_by);

        Game.Ride(() => Scenes.live_position.Determine_player_position_in_canvas.text == "1", 60);
        // Three more units of riding let the ranking catch up, and then its label and
        // get_player_position must agree on first place.
        Game.Ride(() => false, 3);
        Assert.Equal("1", Scenes.ranking.player_pos.text);
        Assert.Equal(1, Scenes.ranking.get_player_position());
    }

    [Fact]
    public void The_results_board_lists_riders_in_order_and_marks_who_did_not_ride()
    {
        Game.Race(3);
        // The name is set before the finish so that the board's first row shows it.
        PlayerPrefs.SetString("playerNamee", "Ann");
        Assert.True(Game.Ride(Game.Finished, 120));
        Transform board = Scenes.canvas.race_complete_mode.transform;
        // Row 0 is the player: name, child 4 active, green marker; row 1 names pos[1] with child 4
        // hidden; row 4 names the first eliminated bike with "Not Riding.." and child 4 hidden.
        Assert.Equal("Ann", board.GetChild(0).GetChild(1).GetComponent<Text>().text);
        Assert.True(board.GetChild(0).GetChild(4).gameObject.activeSelf);
        Assert.Equal(Color.green.g, board.GetChild(0).GetComponent<show_position_in_canvas>().color_obj.GetComponent<Image>().color.g);
        Assert.Equal(Scenes.ranking.pos[1].name, board.GetChild(1).GetChild(1).GetComponent<Text>().text);
        Assert.False(board.GetChild(1).GetChild(4).gameObject.activeSelf);
        Assert.Equal("Not Riding..", board.GetChild(4).GetChild(3).GetComponent<Text>().text);
        Assert.False(board.GetChild(4).GetChild(4).gameObject.activeSelf);
        Assert.Equal(Scenes.ranking.eleminated_bikes[0].name, board.GetChild(4).GetChild(1).GetComponent<Text>().text);
    }

    [Fact]
    public void Position_calculators_rank_by_covered_waypoints()
    {
        Game.Race(6);
        position_determiner determiner = Engine.Components<position_determiner>()[0];
        // With Game.Race(6) the determiner holds seven riders, all active, including the player.
        Assert.Equal(7, determiner.pos.Length);
        Assert.All(determiner.pos, rider => Assert.True(rider.activeInHierarchy));
        Assert.Contains(Scenes.player, determiner.pos);
        Engine.Run(5);
        // The sort is called directly; the player must rank "7", and each pair the loop visits
        // must be ordered by covered points, highest first.
        determiner.set_positionssssss();
        Assert.Equal("7", determiner.player_pos.text);
        for (int i = 1; i < determiner.pos.Length - 1; i++)
            Assert.True(determiner.pos[i - 1].GetComponent<get_covered_waypoints>().get_covered_points() >= determiner.pos[i].GetComponent<get_covered_waypoints>().get_covered_points());

        GameObject[] riding = System.Array.FindAll(Scenes.opponents, rider => rider.activeInHierarchy);
        // The calculator is built by hand with two riding opponents and the player, and both work
        // arrays are sized 3 to match.
        positionCalculator calculator = Scenes.player.AddComponent<positionCalculator>();
        calculator.opponent = new GameObject[] { riding[0], riding[1], Scenes.player };
        calculator.player = Scenes.player;
        calculator.tempWps = new int[3];
        calculator.tempLapNo = new int[3];
        Engine.Frame(Game.step);
        Assert.Same(Scenes.player, calculator.opponent[2]);
        // After one frame the player is last and the two riders are ordered by covered points,
        // with riding[0] kept first on a tie because of the >=.
        int front = riding[0].GetComponent<get_covered_waypoints>().get_covered_points() >= riding[1].GetComponent<get_covered_waypoints>().get_covered_points() ? 0 : 1;
        Assert.Same(riding[front], calculator.opponent[0]);
        // Disabling the tracker keeps its update from overwriting current, so the forced 200 puts
        // the player first after two frames, with the other riders ordered behind.
        Scenes.tracker.enabled = false;
        Scenes.tracker.current = 200;
        Engine.Frame(Game.step);
        Engine.Frame(Game.step);
        Assert.Same(Scenes.player, calculator.opponent[0]);
        front = riding[0].GetComponent<get_covered_waypoints>().get_covered_points() >= riding[1].GetComponent<get_covered_waypoints>().get_covered_points() ? 0 : 1;
        Assert.Same(riding[front], calculator.opponent[1]);
    }
}
