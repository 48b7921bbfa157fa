/*
 * Bobs the camera's local height: it sinks at a random speed between ist and snd, and at 0.25 it
 * jumps back to a random height from 0.50 to 0.86 with a new speed, while z eases toward -5.5.
 */
using UnityEngine;

public class road_cam : MonoBehaviour {

    public float decrease,y_pos;
    public float ist,snd;
    void Start () {
        decrease = Random.Range(ist,snd);
        y_pos = transform.localPosition.y;
    }

    void Update () {
        if(y_pos > 0.25)
           y_pos -= decrease * Time.deltaTime;
        else
        {
            decrease = Random.Range(ist,snd);
            y_pos = Random.Range(0.50f,0.86f);
        }
        transform.localPosition = new Vector3(transform.localPosition.x, y_pos, Mathf.LerpAngle(transform.localPosition.z, -5.5f, 3 * Time.deltaTime));
    }
}
