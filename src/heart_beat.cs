using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pulses a white Image's alpha between 0 and 1 at one unit per second. The alpha lives in its own
/// field, starting from 0, so the Image's starting alpha is replaced on the first frame.
/// </summary>
public class heart_beat : MonoBehaviour {

    Image i;
	// Use this for initialization
	void Start () {
        i = gameObject.GetComponent<Image>();
        c = i.color;
        val = 1;
        alpha = 0;
        
	}
    Color c;
    float val;
    float alpha;
	// Update is called once per frame
	void Update () {
        c = i.color;
        if (c.a > 1)
        {
            val = -1;
        }
        else if (c.a < 0)
        {
            val = 1;
        }

        alpha += val * Time.deltaTime;

        i.color = new Color(1, 1, 1, alpha);
    }
}
