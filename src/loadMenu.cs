using UnityEngine;

public class loadMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Waits two seconds, then loads the scene named "menu".
		Invoke("loadMenuHere",2);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void loadMenuHere(){
		Application.LoadLevel("menu");
	}
}
