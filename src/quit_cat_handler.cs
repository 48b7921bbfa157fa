/*
 * Runs the quit confirmation panel: yes exits the application, while no or Escape hides the panel,
 * returns to the main menu and hides the large native ad shown on entry.
 */
using UnityEngine;

public class quit_cat_handler : MonoBehaviour {

    public GameObject own_cat;
    public GameObject menu_bg;

    void OnEnable () {
        own_cat.SetActive (true);
    }
	
	void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            quit_no ();
        } 
    }

    public void quit_yes (){
        Application.Quit (); 
    }
    public void quit_no () {
        own_cat.SetActive (false);
        this.gameObject.SetActive (false);
        menu_bg.SetActive (true);

        AdsManager.Instance.hideLargeNativeAd();
    }
}
