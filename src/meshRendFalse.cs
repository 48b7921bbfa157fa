using UnityEngine;

public class meshRendFalse : MonoBehaviour {

	private bool once;

	// Use this for initialization
	void Start () {

		once = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Each time the renderer is enabled it gets switched off two seconds later, and the watch
		// is then armed again.
		if ((GetComponent<Renderer>().enabled)&&(!once)) {
			Invoke("makefalse",2);
			once = true;
		}
	}

	void makefalse(){
		GetComponent<Renderer>().enabled = false;
		once = false;
	}
}
