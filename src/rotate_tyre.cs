/*
 * Turns a UI element about z at speed degrees per second, scaled by frame time, using the
 * RectTransform cached in Start.
 */
using UnityEngine;

public class rotate_tyre : MonoBehaviour {

    public float speed;
    private RectTransform rt;
	
	void Start () {
        rt = gameObject.GetComponent<RectTransform>();
	}
	
	void Update () {
        rt.Rotate(0f, 0f, speed * Time.deltaTime);
	}
}
