/*
 * Runs a looping bike showcase on the menu. On enable it schedules a cycle that plays the menu
 * movement animation, picks random bike and rider textures, and then schedules the rider's stop
 * and restart animations. Each frame, the engine sound's pitch and volume follow the movement
 * animation's normalized time, and the cycle restarts when that animation nears its end. Disabling
 * cancels every pending call and clears can_invoke, so any callback already queued does nothing.
 */
using UnityEngine;

public class bike_at_menu : MonoBehaviour {

    // stoping cycle Controls
    public GameObject anim_obj;
    public GameObject bike_obj;
    public GameObject biker_obj;
    public GameObject flag;
    public int invoke_timer;

    public Texture[] bike;
    public Texture[] biker;
    public float timer_to_stop;

    //starting cycle controls
    public float timer_to_run;

    public GameObject footshadow;
    public GameObject title;

    public GameObject Engine_sound_obj;
    private AudioSource Engine_sound;

    private Animation anim;
    private bool can_invoke;

    private AnimationState state;

    private Animation menuAnim;

    private bool soundCtrl;
    bool isMenu;

    // Use this for initialization
    void Start () {
        isMenu = true;
        
        Engine_sound = Engine_sound_obj.GetComponent<AudioSource>();
        menuAnim = gameObject.GetComponent<Animation>();
        // Cached state of the menu movement clip; its normalizedTime drives both the engine sound
        // curve and the loop restart in Update.
        state = menuAnim["Movement_at_menu"];

        // Called before the Sound preference check, so pitch and volume are already set when
        // playback starts.
        play_engine_sound();
        
        if(PlayerPrefs.GetInt("Sound",0)==0)
        {
            Engine_sound_obj.GetComponent<AudioSource>().Play();
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Engine_sound_obj.GetComponent<AudioSource>().Stop();
        }

        Invoke("titleOff", 10);
    }

    void titleOff()
    {
        title.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
        play_engine_sound();
        if(isMenu)
        {
            // Near the clip's end the time is rewound and a new cycle is started, which also
            // rerolls the textures.
            if(state.normalizedTime > 0.95f)
            {
                state.normalizedTime = 0;

                invoked_func();
            }
        }
    }

    /// <summary>
    /// Example: at normalizedTime 0.05 the pitch is 0.3 - 0.05 = 0.25 and the volume 0.95; between
    /// 0.13 and 0.43 both are fixed at 0.15 and 0.8; at 0.6 the pitch is 0.6 and the volume 0.4.
    /// </summary>
    private void play_engine_sound()
    {
        Engine_sound.pitch = state.normalizedTime;
        

        Engine_sound.volume = 1f - state.normalizedTime;
        if (state.normalizedTime > 0.13 && state.normalizedTime < 0.43)
        {
            Engine_sound.pitch = 0.15f;
            Engine_sound.volume = 0.8f;
        }
        if (state.normalizedTime < 0.13)
        {
            Engine_sound.pitch = 0.3f - state.normalizedTime;
        }
    }

    void OnEnable()
    {
        flag.SetActive(true);
        isMenu = true;
        Invoke("invoked_func", invoke_timer);
        can_invoke = true;
        footshadow.SetActive(true);
    }
    void invoked_func()
    {
        if (can_invoke)
        {
            gameObject.GetComponent<Animation>().Play("Movement_at_menu", PlayMode.StopAll);
            anim_obj.GetComponent<Animation>().Play("slow_run", PlayMode.StopAll);
            
            // With int bounds, Random.Range excludes the maximum, so num is a valid index as long
            // as the array is not empty.
            int num = Random.Range(0, bike.Length);
            bike_obj.GetComponent<Renderer>().material.mainTexture = bike[num];
            num = Random.Range(0, biker.Length);
            biker_obj.GetComponent<Renderer>().material.mainTexture = biker[num];

            

            // Both timers count from this call, so the smaller of timer_to_stop and timer_to_run
            // decides which rider animation plays first.
            Invoke("play_stop_anim", timer_to_stop);
            Invoke("play_run_anim", timer_to_run);
        }
    }
    
    void play_stop_anim()
    {
        if(can_invoke)
        { 
        anim_obj.GetComponent<Animation>().Play("stop_run", PlayMode.StopAll);
        }
        soundCtrl = false;
    }

    void play_run_anim()
    {
        if (can_invoke)
        {
            anim_obj.GetComponent<Animation>().Play("start_run", PlayMode.StopAll);
        }
        soundCtrl = true;
    }

    void OnDisable()
    {
        isMenu = false;
        can_invoke = false;
        CancelInvoke("invoked_func");
        CancelInvoke("play_stop_anim");
        CancelInvoke("play_run_anim");
        footshadow.SetActive(false);
    }
}
