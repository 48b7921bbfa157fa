using UnityEngine;

/// <summary>
/// Has no behaviour. Attaching it has no effect.
/// </summary>
public class forward_prediction : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame

	void Update () {
	}

}
