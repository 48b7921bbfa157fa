/*
 * Pulses a white Image's alpha, falling at val per second after it passes 0.95 and rising again
 * after it drops below 0; change starts at zero, so movement begins only from outside that range.
 */
using UnityEngine;
using UnityEngine.UI;

public class fade_inout_const : MonoBehaviour {

    private float a;

    public float val;
    private float change;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        a = gameObject.GetComponent<Image>().color.a;

        if (a > 0.95f)
        {
            change = -val;
        }
        else if (a < 0)
        {
            change = val;
        }
        
        a += change * Time.deltaTime;

        gameObject.GetComponent<Image>().color = new Color(1, 1, 1, a);

    }
}
