/*
 * Runs a three-step start countdown on an Image. After an initial delay of ist_invoke, it adds a
 * third to the fill amount once per second and calls the start sound each time. After the last
 * step it switches the canvas into play mode.
 */
using UnityEngine;

public class decrease_fill_amount_in_321 : MonoBehaviour {

    public GameObject[] all_bikes;

    public float ist_invoke;
    public GameObject sound_obj;

    public GameObject player;
    public GameObject barth;
    public GameObject canvas_handler;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        Invoke("decreace", ist_invoke);
    }
    /// <summary>
    /// Traced from an empty fill: at 0.33 it plays the sound with 1.2 and repeats, at 0.66 with
    /// 1.19 and repeats, and at 0.99 with 0.8 and then starts play mode. Once the fill is 0.7 or
    /// more, a call does nothing.
    /// </summary>
    void decreace()
    {
        if (gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount < 0.7f)
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount += 0.33f;        //1/3     = 0.33
            if (gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount <= 0.33f)
            {
                sound_obj.GetComponent<sounds>().play_starting_sound(1.2f);
                Invoke("decreace", 1.0f);
            }
            else if (gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount <= 0.66f)
            {
                sound_obj.GetComponent<sounds>().play_starting_sound(1.19f);
                Invoke("decreace", 1.0f);
            }
            else
            {
                sound_obj.GetComponent<sounds>().play_starting_sound(0.8f);
                canvas_handler.GetComponent<play_mode_canvas>().activate_play_mode();
            }
        }
    }
}
