/*
 * Opens an in-app category panel over an earlier screen and returns to it: enable_inap records
 * that screen, and back, or the Escape key, hides both panels and shows it again.
 */
using UnityEngine;

public class inap_cat : MonoBehaviour {

    public GameObject prev_bg;
    public GameObject own_cat;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            back();
        }
     
    }

    public void enable_inap(GameObject prev)
    {
        prev_bg = prev;
        own_cat.SetActive(true);
    }
    public void back()
    {
        own_cat.SetActive(false);
        this.gameObject.SetActive(false);
        prev_bg.SetActive(true);
    }
}
