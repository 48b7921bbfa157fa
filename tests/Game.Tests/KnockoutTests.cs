/*
 * Plays knockout rounds and checks who is eliminated, how the next round's grid is built and how
 * round state is kept or cleared. Riding counts active opponents, which is how the tests see the
 * field shrink. Rounds are ridden to the end by Game.Ride with Game.Finished, so the placings come
 * from the scripted rider. Round state lives in statics such as
 * how_many_enemies.knock_out_opponents_now and knock_out_markers.
 */
using UnityEngine;
using Xunit;

public class KnockoutTests
{
    static int Riding()
    {
        int n = 0;
        foreach (GameObject o in Scenes.opponents)
            if (o.activeSelf) n++;
        return n;
    }

    [Fact]
    public void A_round_knocks_out_the_last_rider_and_the_next_round_has_one_fewer()
    {
        Game.Race(knockout: true);
        // Game.Race passes 3 opponents, yet 11 ride, so knockout mode sets the field size itself.
        Assert.Equal(11, Riding());
        Assert.True(Game.Ride(Game.Finished, 150));
        // pos[11] is last place among twelve riders. Its name is used in the knockout message, and
        // its bike number is flagged as eliminated. pos[1]'s name is stored under "at_ist".
        GameObject last = Scenes.ranking.pos[11];
        Assert.Equal(last.name + " Got KnockOut...", Scenes.player.GetComponent<colission>().who_got_Knockout.text);
        Assert.True(Scenes.canvas.next_race_for_knockout.activeSelf);
        Assert.True(knock_out_markers.get_flag_At(last.GetComponent<get_bike_num>().bike_num));
        Assert.Equal(Scenes.ranking.pos[1].name, PlayerPrefs.GetString("at_ist"));

        // One frame plus 1.1 s after Next_knock_out_race builds round 2. There is one fewer
        // opponent, the eliminated one is inactive, and the grid shows round "2" with the player
        // 11th.
        Scenes.canvas.Next_knock_out_race();
        Engine.Frame(Game.step);
        Engine.Run(1.1f);
        Assert.Equal(10, Riding());
        foreach (GameObject o in Scenes.opponents)
            if (o.name == last.name) Assert.False(o.activeSelf);
        Assert.True(Scenes.grid.current_race_pallet.activeSelf);
        Assert.Equal("2", Scenes.grid.current_race_num.text);
        Assert.Equal("11", Scenes.grid.player_pos.text);
    }

    [Fact]
    public void Retrying_a_round_keeps_the_same_number_of_riders_and_the_menu_clears_the_rounds()
    {
        Game.Race(knockout: true);
        // reset_race replays the same round, so the field stays at 11.
        Scenes.canvas.reset_race();
        Engine.Frame(Game.step);
        Engine.Run(0.1f);
        Assert.Equal(11, Riding());

        // Flags a bike by hand so the test can see move_to_menu clear it and restore the count of
        // 12.
        knock_out_markers.set_eliminated_bike(0);
        Scenes.canvas.move_to_menu();
        Assert.False(knock_out_markers.get_flag_At(0));
        Assert.Equal(12, how_many_enemies.knock_out_opponents_now);
    }

    [Fact]
    public void The_final_round_is_won_ahead_of_the_last_rider_and_lost_behind_him()
    {
        Game.Load(knockout: true);
        // Set between Load and Go so the round starts with a single opponent, which makes it the
        // final round.
        how_many_enemies.knock_out_opponents_now = 2;
        Game.Go();
        Assert.Equal(1, Riding());
        Assert.True(Game.Ride(Game.Finished, 150));
        Assert.True(Scenes.player.GetComponent<colission>().youWon.activeSelf);
        Assert.False(Scenes.canvas.next_race_for_knockout.activeSelf);

        Game.Load(knockout: true);
        how_many_enemies.knock_out_opponents_now = 2;
        Game.Go();
        Engine.Run(1);
        // Capping max_speed at 25 keeps the rider behind the last opponent. He is eliminated, no
        // win is shown, and no next round is offered.
        Scenes.rider.max_speed = 25;
        Assert.True(Game.Ride(Game.Finished, 250));
        Assert.True(Scenes.ranking.either_player_eliminated_or_not());
        Assert.False(Scenes.player.GetComponent<colission>().youWon.activeSelf);
        Assert.False(Scenes.canvas.next_race_for_knockout.activeSelf);
    }
}
