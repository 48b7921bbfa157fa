/*
 * Builds a throwaway "effects" scene of white UI images and helper objects, each carrying one
 * effect component, and checks how each changes over simulated time. Effects resets the game
 * state, registers the scene builder under that name and loads it, so every test starts at time
 * zero with fresh components. The tests find objects by name or type through Engine.Components and
 * keep no references from the builder.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    /// <summary>
    /// Adds an Image to a new object, coloured white at the given alpha, so every fade starts from
    /// a known value.
    /// </summary>
    static Image White(string name, float alpha)
    {
        Image image = Build.Obj(name).AddComponent<Image>();
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    static void Effects()
    {
        Game.Fresh();
        Engine.Scene("effects", () =>
        {
            // With invoke_timer 1 and change 1, alpha is expected to stay 0 at 0.9 s and reach at
            // least 1 by 2.1 s.
            fadin fade_in = White("fade_in", 0).gameObject.AddComponent<fadin>();
            fade_in.invoke_timer = 1;
            fade_in.change = 1;
            // The brake image starts opaque with Blinking disabled. The test expects fadout to
            // disable itself and enable Blinking when its fade ends.
            GameObject brake = White("brake", 1).gameObject;
            brake.AddComponent<fadout>().change = 2;
            brake.AddComponent<Blinking>().enabled = false;
            White("pulse", 1).gameObject.AddComponent<fade_inout_const>().val = 1;
            White("heart", 0).gameObject.AddComponent<heart_beat>();
            White("tap", 0).gameObject.AddComponent<tap_to_continue>().val = 1;
            change_color texts = Build.Obj("texts").AddComponent<change_color>();
            texts.text1 = Build.Obj("text1").AddComponent<TextMesh>();
            texts.text2 = Build.Obj("text2").AddComponent<TextMesh>();
            // Both text meshes start fully clear, so change_color's alpha can be range-checked
            // later.
            texts.text1.color = texts.text2.color = new Color(1, 1, 1, 0);
            Build.Obj("lock").AddComponent<rotate_lock>();
            GameObject tyre = Build.Obj("tyre");
            tyre.AddComponent<RectTransform>();
            tyre.AddComponent<rotate_tyre>().speed = 90;
            Build.Obj("mover").AddComponent<translate>();
            play_animations finish = Build.Obj("finish").AddComponent<play_animations>();
            finish.anim_obj = Build.Obj("rider");
            // Gives the rider a one-second stop_run clip for race_over_anim to start.
            Build.Clips(finish.anim_obj, "stop_run", 1);
        });
        Engine.Load("effects");
    }

    /// <summary>
    /// Looks up the loaded Image by object name and returns null when no Image has that name.
    /// </summary>
    static Image Image(string name)
    {
        foreach (Image i in Engine.Components<Image>())
            if (i.name == name) return i;
        return null;
    }

    [Fact]
    public void Fades_wait_run_to_their_end_and_the_brake_sign_then_blinks()
    {
        Effects();
        Engine.Run(0.9f);
        Assert.Equal(0, Image("fade_in").color.a);
        Engine.Run(1.2f);
        Assert.True(Image("fade_in").color.a >= 1);
        Image brake = Image("brake");
        Assert.False(brake.GetComponent<fadout>().enabled);
        Assert.True(brake.GetComponent<Blinking>().enabled);
        // Two half-second samples must each differ from the one before, so Blinking keeps changing
        // alpha instead of settling.
        float alpha = brake.color.a;
        Engine.Run(0.5f);
        Assert.NotEqual(alpha, brake.color.a);
        alpha = brake.color.a;
        Engine.Run(0.5f);
        Assert.NotEqual(alpha, brake.color.a);
    }

    [Fact]
    public void Pulses_bounce_between_clear_and_full()
    {
        Effects();
        float highest = 0, lowest = 1;
        // 200 frames of 0.02 s cover four seconds, enough for several swings. Alpha is expected to
        // peak between 0.95 and 0.99 and dip to about 0.
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame(Game.step);
            highest = Mathf.Max(highest, Image("pulse").color.a);
            lowest = Mathf.Min(lowest, Image("pulse").color.a);
        }
        Assert.InRange(highest, 0.95f, 0.99f);
        Assert.InRange(lowest, -0.03f, 0.05f);
        Assert.InRange(Image("heart").color.a, -0.05f, 1.05f);
        Assert.True(Image("heart").color.a < 0.5f);
        // tap_to_continue is expected to set blue to 0.45 and to sit in the lower half of its
        // alpha range at this moment.
        Color tap = Image("tap").color;
        Assert.Equal(0.45f, tap.b);
        Assert.True(tap.a < 0.5f);
        change_color texts = Engine.Components<change_color>()[0];
        Assert.InRange(texts.text1.color.a, -0.11f, 1.11f);
    }

    [Fact]
    public void Spinners_movers_and_the_finish_animation()
    {
        Effects();
        Engine.Run(1);
        // After one second the lock is expected near 280 degrees and the tyre near 90, matching
        // its speed of 90 per second. The translate object should be about 20 along z.
        Assert.InRange(Engine.Components<rotate_lock>()[0].transform.eulerAngles.z, 279, 281);
        Assert.InRange(Engine.Components<rotate_tyre>()[0].transform.eulerAngles.z, 89, 91);
        Assert.InRange(Engine.Components<translate>()[0].transform.position.z, 19.9f, 20.1f);
        play_animations finish = Engine.Components<play_animations>()[0];
        finish.race_over_anim();
        Assert.True(finish.anim_obj.GetComponent<Animation>()["stop_run"].enabled);
    }
}
