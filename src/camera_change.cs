/*
 * Button handlers for four alternative cameras. Each handler turns its own camera off if it is
 * already active. Otherwise it activates its camera and deactivates the other three, so after such
 * a click that camera is the only one of the four on.
 */
using UnityEngine;

public class camera_change : MonoBehaviour {

	

	public GameObject cam1;
	public GameObject cam2;
	public GameObject camfinish;
	public GameObject camwheel;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	public void onclickcam1(){
		if(cam1.activeInHierarchy){
			cam1.SetActive(false);
		}else{
			cam1.SetActive(true);
			cam2.SetActive(false);
			camfinish.SetActive(false);
			camwheel.SetActive(false);
		}
		
	}

	public void onclickcam2(){
		if(cam2.activeInHierarchy){
			cam2.SetActive(false);
		}else{
			cam1.SetActive(false);
			cam2.SetActive(true);
			camfinish.SetActive(false);
			camwheel.SetActive(false);
		}
		
	}
	
	public void onclickcamfinish(){
		if(camfinish.activeInHierarchy){
			camfinish.SetActive(false);
		}else{
			cam1.SetActive(false);
			cam2.SetActive(false);
			camfinish.SetActive(true);
			camwheel.SetActive(false);
		}
		
	}

	public void onclickcamwheel(){
		// activeInHierarchy is false under an inactive parent, so such a camera counts as off and
		// gets switched on.
		if(camwheel.activeInHierarchy){
			camwheel.SetActive(false);
		}else{
			cam1.SetActive(false);
			cam2.SetActive(false);
			camfinish.SetActive(false);
			camwheel.SetActive(true);
		}
		
	}
}
