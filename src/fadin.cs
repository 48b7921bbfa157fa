/*
 * Fades a white Image in: invoke_timer seconds after Start, Update begins raising its alpha by
 * change per second, and it stops once alpha reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class fadin : MonoBehaviour {

    private float a;
    public float change;
    public float invoke_timer;
    private bool reqq_update;

	void Start () {
        reqq_update = false;
        Invoke("invoke_func", invoke_timer);
	}
	
	void Update () {
	    if(reqq_update)
        {
            a = gameObject.GetComponent<Image>().color.a;
            
            // The check comes before the step, so alpha can end up to one frame's step above 1.
            if(a<1)
            {
               a += change*Time.deltaTime;
            }
            else
            {
                disable();
            }
            gameObject.GetComponent<Image>().color = new Color(1,1,1, a);
        }
	}

    void disable()
    {
        reqq_update = false;
    }
    void invoke_func()
    {
       reqq_update = true;
    }
}
