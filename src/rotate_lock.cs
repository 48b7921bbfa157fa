/*
 * Spins its object about the local z axis at 80 degrees per second, in the negative direction.
 */
using UnityEngine;

public class rotate_lock : MonoBehaviour {
    
    void Start () {
	
    }
	
    void Update () {
        transform.Rotate (0, 0, -80 * Time.deltaTime);
    }
}
