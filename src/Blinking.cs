using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, blinks this object's white image on and off every interval seconds.
/// </summary>
public class Blinking : MonoBehaviour {

    public float interval = 0.5f;
    private float timer;

    void Update () {
        timer += Time.deltaTime;
        if (timer >= interval) {
            timer = 0;
            Image i = gameObject.GetComponent<Image>();
            i.color = new Color(1, 1, 1, i.color.a > 0.5f ? 0 : 1);
        }
    }
}
