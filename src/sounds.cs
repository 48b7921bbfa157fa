/*
 * Plays the player's bike audio. Each frame the engine pitch follows player_movement.current_speed
 * from the parent, divided by a value that steps up and down like gears. Separate methods play
 * action clips, a collision sound and a start sound. Playback is skipped unless the saved Sound
 * setting is 0, and action and collision sounds also check the death flag of a colission instance
 * created in Start.
 */
using UnityEngine;

public class sounds : MonoBehaviour
{

    player_movement pm;
    public GameObject Engine_sound_obj;
    AudioSource Engine_sound;
    int val;
    bool sound_down_flag;
    public GameObject action_sound;
    AudioSource action_source;
    public AudioClip[] clip;
    public GameObject colission_sound;
    AudioSource colission_source;
    public AudioClip[] game_play_clip;

    public GameObject start_sound;
    AudioSource start_sound_source;


    float pitch_to_assign;
    colission coll;
    // Use this for initialization
    void Start()
    {
        pm = this.gameObject.transform.parent.GetComponent<player_movement>();

        val = 15;
        sound_down_flag = false;
        Engine_sound = Engine_sound_obj.GetComponent<AudioSource>();
        colission_source = colission_sound.GetComponent<AudioSource>();
        action_source = action_sound.GetComponent<AudioSource>();
        start_sound_source = start_sound.GetComponent<AudioSource>();




        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Engine_sound.Play();
        }

        coll = new colission();


    }

    // Update is called once per frame
    void Update()
    {
        play_engine_sound();
    }

    void play_engine_sound()
    {

        // Speed over val, with zero raised to 0.1 so the engine never sits at pitch 0.
        pitch_to_assign = pm.current_speed / val;
        if (pitch_to_assign == 0)
        {
            pitch_to_assign = 0.1f;

        }

        Engine_sound.pitch = pitch_to_assign;
        // Above 2.5 the divisor rises by 20: speed 40 gives 2.67 at val 15, then 1.14 at val 35.
        // It falls by 20 only below 1.0 and while val is at least 35, so val 35 can return to 15.
        if (Engine_sound.pitch > 2.5f)
        {
            sound_down_flag = true;
            val = val + 20;

        }
        else if (Engine_sound.pitch < 1.0f && sound_down_flag == true && val >= 35)
        {
            val = val - 20;

        }
    }



    public void play_action_sound(int i)
    {
        action_source.clip = clip[i];
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // A clip already playing is not restarted, but the new clip is assigned anyway.
            if (!action_source.isPlaying && coll.death == false)
                action_source.Play();
        }



    }

    public void play_colission_sound()
    {

        // If the sound is already playing, the else branch stops it even with sound on, so
        // repeated calls toggle it on and off.
        if (PlayerPrefs.GetInt("Sound") == 0 && !colission_source.isPlaying && coll.death == false)
        {
            colission_source.Play();
        }
        else if (colission_source.isPlaying)
        {
            colission_source.Stop();
        }
    }

    public void stop_colission_sound()
    {

        if (colission_source.isPlaying)
        {
            colission_source.Stop();
        }
    }

    public void play_starting_sound(float pitch)
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // Only the exact pitches 1.2, 1.19 and 0.8 change pitch and volume; any other value
            // replays with the previous settings.
            if (pitch == 1.2f)
            {
                start_sound_source.pitch = pitch;
                start_sound_source.volume = 0.1f;
            }
            else if (pitch == 1.19f)
            {
                start_sound_source.pitch = pitch;
                start_sound_source.volume = 0.3f;
            }

            else if (pitch == 0.8f)
            {
                start_sound_source.volume = 0.6f;
                start_sound_source.pitch = pitch;
            }
            start_sound_source.Play();
        }
    }


}
