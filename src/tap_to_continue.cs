/*
 * Blinks a dark-blue Image by moving its alpha at val per second, reversing direction when it
 * passes 1 or drops below 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class tap_to_continue : MonoBehaviour {
    
    private float a;

    public float val;
    private float change;

    // Use this for initialization
    void Start () {
        change = val;

       

         
    }
	
	// Update is called once per frame
	void Update () {
        a = gameObject.GetComponent<Image>().color.a;

       
        
            // The bounds are checked before the step, so alpha overshoots 0 or 1 by up to one
            // frame's change before it turns.
            if (a > 1)
            {
                change = -val;
            }
            else if (a < 0)
            {
                change = val;
            }




            a += change * Time.deltaTime;

            gameObject.GetComponent<Image>().color = new Color(0, 0, 0.45f, a);
        
    }
}
