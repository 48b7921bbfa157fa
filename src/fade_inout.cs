/*
 * Fades a black Image in and then out. OnEnable makes it transparent and rising at val per second,
 * and Update switches to falling once alpha passes 1. When alpha drops below 0, it asks the
 * play-mode canvas to show the pre-start positions and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class fade_inout : MonoBehaviour {

    private float a;

    public float val;
    private float change;

    
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {

        GetComponent<Image>().enabled = true;
        a = gameObject.GetComponent<Image>().color.a;

        if (a > 1)
        {
            change = -val;
        }
        else if (a < 0)
        {
            disable();
        }

        a += change * Time.deltaTime;

        gameObject.GetComponent<Image>().color = new Color(0, 0, 0, a);

    }

    private void OnEnable()
    {
        gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0);

        change = val;
    }

    private void disable()
    {
        GameObject.FindWithTag("canvas_handle").GetComponent<play_mode_canvas>().show_position_before_game_start();
        gameObject.SetActive(false);
    }

}
