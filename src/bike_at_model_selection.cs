/*
 * Drives the bike selection carousel. The index bike_num (0 to 4) picks matching bike and rider
 * textures, plays an arrival animation, and after timer_to_stop lets the player browse again.
 * next_biker and prev_biker wrap the index, play a leaving animation and show the new bike once it
 * ends. The same index is used to read and write unlock flags in PlayerPrefs, to price locked
 * bikes and to store the chosen bike.
 */
using UnityEngine;

public class bike_at_model_selection : MonoBehaviour {

	public GameObject anim_obj;
    public GameObject bike_obj;
    public GameObject biker_obj;
    public GameObject flag;

    public float timer_to_stop;

    public Texture[] bike;
    public Texture[] biker;

    /// <summary>
    /// Set only when the stop animation fires after an arrival, so taps during a transition are
    /// ignored.
    /// </summary>
    private bool can_touch_again;
    private int bike_num;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        flag.SetActive(false);
        // Re-enabling always starts again from bike 0.
        bike_num = 0;
        show_biker();
        
    }

    public void show_biker()
    {
        // Both texture arrays need at least five entries, since bike_num ranges from 0 to 4.
        bike_obj.GetComponent<Renderer>().material.mainTexture = bike[bike_num];
        biker_obj.GetComponent<Renderer>().material.mainTexture = biker[bike_num];

        gameObject.GetComponent<Animation>().Play("Selection_coming");
        anim_obj.GetComponent<Animation>().Play("slow_run");
        Invoke("play_stop_anim", timer_to_stop);
        
    }

    void play_stop_anim()
    {
        can_touch_again = true;
        anim_obj.GetComponent<Animation>().Play("stop_run");
    }

    public void next_biker()
    {
        if(can_touch_again)
        {
            can_touch_again = false;
            bike_num+=1;
            // Wraps forward: 4 + 1 = 5, and 5 % 5 = 0.
            bike_num %= 5;

            //call anim
            anim_obj.GetComponent<Animation>().Play("start_run");
            gameObject.GetComponent<Animation>().Play("selection_going");
            // show_biker runs after the leaving clip's length, so the new bike appears only once
            // the old one has left.
            Invoke("show_biker", gameObject.GetComponent<Animation>()["selection_going"].length);
        }
       

        
    }

    public void prev_biker()
    {
        if(can_touch_again)
        {
            can_touch_again = false;
            bike_num-=1;

            // Wraps backward from 0 to 4.
            if(bike_num == -1)
            {
                bike_num = 4;
            }

            //call anim
            anim_obj.GetComponent<Animation>().Play("start_run");
            gameObject.GetComponent<Animation>().Play("selection_going");
            Invoke("show_biker", gameObject.GetComponent<Animation>()["selection_going"].length);
        }
    }

    //locked bikes
    public bool is_biker_locked()
    {
        // Bike 0 has no unlock key and is reported as unlocked; bikes 1 to 4 count as locked until
        // their key holds a nonzero value.
        if(bike_num == 1)
        {
            return PlayerPrefs.GetInt("Biker_1_unlocked", 0) == 0;
        }
        else if(bike_num == 2)
        {
            return PlayerPrefs.GetInt("Biker_2_unlocked", 0) == 0;
        }
        else if (bike_num == 3)
        {
            return PlayerPrefs.GetInt("Biker_3_unlocked", 0) == 0;
        }
        else if (bike_num == 4)
        {
            return PlayerPrefs.GetInt("Biker_4_unlocked", 0) == 0;
        }
        return false;
    }

    /// <summary>
    /// Bike 0 writes nothing. No PlayerPrefs.Save is called here, so the flag reaches disk only on
    /// a later Save or on the engine's save at exit.
    /// </summary>
    public void unlock_bike()
    {
        if (bike_num == 1)
        {
            PlayerPrefs.SetInt("Biker_1_unlocked",1);
        }
        else if (bike_num == 2)
        {
            PlayerPrefs.SetInt("Biker_2_unlocked",1);
        }
        else if (bike_num == 3)
        {
            PlayerPrefs.SetInt("Biker_3_unlocked", 1);
        }
        else if (bike_num == 4)
        {
            PlayerPrefs.SetInt("Biker_4_unlocked", 1);
        }
    }

    public void play_with_bike_num()
    {
        PlayerPrefs.SetInt("Play_with_bike", bike_num);
    }
    
    /// <summary>
    /// The price grows by 5000 per index, so bike 3 costs 15000; bike 0 returns 0.
    /// </summary>
    public int cash_to_unlock()
    {
        if (bike_num == 1)
        {
            return 5000;
        }
        else if (bike_num == 2)
        {
            return 10000;
        }
        else if (bike_num == 3)
        {
            return 15000;
        }
        else if (bike_num == 4)
        {
            return 20000;
        }

        return 0;
    }
    /// <summary>
    /// Fill amount per bike, falling from 0.68 for bike 0 through 0.54, 0.4 and 0.265 to 0 for bike
    /// 4.
    /// </summary>
    public float get_filler_amount()
    {
        if (bike_num == 1)
        {
            return 0.54f;
        }
        else if (bike_num == 2)
        {
            return 0.4f;
        }
        else if (bike_num == 3)
        {
            return 0.265f;
        }
        else if (bike_num == 4)
        {
            return 0f;
        }

        return 0.68f;
    }


    /// <summary>
    /// Cancels pending callbacks so that a hidden carousel doesn't change textures or re-enable
    /// input.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke("show_biker");
        CancelInvoke("play_stop_anim");
    }
}
