/*
 * Fades a white Image out by change per second from the first frame, then turns this component
 * off; on an object named brake it also enables its Blinking component.
 */
using UnityEngine;
using UnityEngine.UI;

public class fadout : MonoBehaviour {

    private float a;
    public float change;
    private bool reqq_update;
	void Start () {
        reqq_update = true;
	}
	
	void Update () {
	    if(reqq_update)
        {
            a = gameObject.GetComponent<Image>().color.a;
            if (a > 0)
            {
                a -= change*Time.deltaTime;

                
                            
            }
            else
            {
                disable();
            }
            gameObject.GetComponent<Image>().color = new Color(1,1, 1, a);
        }
	}

    void disable()
    {
        reqq_update = false;
        // Turning the component off stops further Update calls, so alpha stays at whatever
        // slightly negative value it last reached.
        enabled = false;
        if (this.gameObject.name == "brake")
        {
            this.gameObject.GetComponent<Blinking>().enabled = true;
        }
    }

   

}
