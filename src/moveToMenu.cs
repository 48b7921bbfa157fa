using UnityEngine;

public class moveToMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Returns to "menu" after four seconds.
		Invoke("loadlevel",4);
	}

	void loadlevel(){
		Application.LoadLevel("menu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
