/*
 * Drives an opponent's engine audio from the speed of the hoMove component on its parent, and
 * plays action and gameplay clips on request. Every Play call here is skipped unless the saved
 * Sound setting is 0.
 */
using UnityEngine;

public class opponent_sound : MonoBehaviour
{

    hoMove hm;
    public GameObject Engine_sound_obj;
    AudioSource Engine_sound;
    int val;
    bool sound_down_flag;

    public GameObject action_sound;
    AudioSource action_source;
    public AudioClip[] clip;


    public GameObject game_play_sound;
    AudioSource game_play_source;
    public AudioClip[] game_play_clip;

    // Use this for initialization
    void Start()
    {
        hm = this.transform.parent.GetComponent<hoMove>();

        val = 15;
        sound_down_flag = false;
        Engine_sound = Engine_sound_obj.GetComponent<AudioSource>();
        action_source = action_sound.GetComponent<AudioSource>();
        game_play_source = game_play_sound.GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Engine_sound.Play();
        }


    }

    // Update is called once per frame
    void Update()
    {
        play_engine_sound();
    }

    void play_engine_sound()
    {


        // Pitch is speed divided by val; for example, speed 30 with val 15 gives 2. A result of
        // zero is raised to 0.1.
        Engine_sound.pitch = hm.speed / val;
        if (Engine_sound.pitch == 0)
        {
            Engine_sound.pitch = 0.1f;

        }
        // Above 2.25 the divisor grows by 15, dropping pitch like a gear change: speed 36 gives
        // 2.4 at val 15, then 1.2 at val 30. It shrinks only below 1.5 and while val is at least
        // 55, so a val of 30 or 45 is never lowered.
        if (Engine_sound.pitch > 2.25f)
        {
            sound_down_flag = true;
            val = val + 15;

        }
        else if (Engine_sound.pitch < 1.5f && sound_down_flag == true && val >= 55)
        {
            val = val - 15;

        }
    }



    /// <summary>
    /// The clip is assigned on every call, but playback starts only when the source is idle, so a
    /// request made during playback doesn't start it.
    /// </summary>
    public void play_action_sound(int i)
    {
        action_source.clip = clip[i];
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            if (!action_source.isPlaying)
                action_source.Play();
        }



    }


    public void play_game_play_sound(int i)
    {
        game_play_source.clip = game_play_clip[i];
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            if (!game_play_source.isPlaying)
                game_play_source.Play();
        }


    }


}
