using UnityEngine;

public class translate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves forward along local z at 20 units per second, independent of frame rate.
		transform.Translate(Vector3.forward * Time.deltaTime*20);
	}
}
