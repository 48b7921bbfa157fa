/*
 * Sets the game mode before track selection and loads track scenes by name. Choosing a mode writes
 * the Knock_out and Race flags and a lap count to PlayerPrefs, where the waypoint tracker reads
 * Laps at start, then swaps the mode panel for the level panel.
 */
using UnityEngine;

public class loading_script : MonoBehaviour {
    public GameObject mode;
    public GameObject level;

	void Start () {
        
	}
	
	void Update () {
	
	}
    public void load_lnock_out () {
        PlayerPrefs.SetInt("Knock_out", 1);
        PlayerPrefs.SetInt("Race", 0);
        // Knock-out plays one lap; race plays two.
        PlayerPrefs.SetInt("Laps", 1);
        mode.SetActive(false);
        level.SetActive(true);
    }

    public void load_race () {
        PlayerPrefs.SetInt("Knock_out", 0);
        PlayerPrefs.SetInt("Race", 1);
        PlayerPrefs.SetInt("Laps", 2);
        mode.SetActive(false);
        level.SetActive(true);
    }

    public void load_l_1() {
        // Replaces the current scene with the named one.
        Application.LoadLevel("Level_1");
    }

    public void load_l_2() {
        Application.LoadLevel("Level_2");
    }
    public void load_l_3() {
        Application.LoadLevel("Level_3");
    }
    public void load_l_4() {
        Application.LoadLevel("Level_4");
    }
}
