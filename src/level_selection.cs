/*
 * Runs the track selection panel. It shows each of tracks 2 to 4 as locked or playable from saved
 * PlayerPrefs flags, sells locked tracks for saved cash, and records the chosen track in static
 * flags while showing a loading indicator. The lock display is refreshed on Start, on each
 * OnEnable and after each purchase, and back returns to mode selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class level_selection : MonoBehaviour {

    public GameObject own_cat;
    public GameObject mode_selection_bg;

    public GameObject not_enough;
    
    public GameObject loadinCricle1;
    public GameObject loadinCricle2;
    public static AsyncOperation Async_operation;

    public GameObject locked_l_2;
    public GameObject locked_l_3;
    public GameObject locked_l_4;

    public GameObject tap_l_2;
    public GameObject tap_l_3;
    public GameObject tap_l_4;

    public GameObject play_l_2;
    public GameObject play_l_3;
    public GameObject play_l_4;

    public GameObject purchaseEffect;
    public Text cash;

    /// <summary>
    /// Statics keep their values across scene loads, so the choice flags are cleared every time
    /// this panel starts.
    /// </summary>
    void Start () {
        either_level_locked_or_not ();
        level_0 = false;
        level_1 = false;
        level_2 = false;
        level_3 = false;
        level_4 = false;
    }
	
	void Update () {
        
        // Escape first closes the not-enough-cash popup and goes back only when no popup is open.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (not_enough.activeInHierarchy) {
                not_enough.SetActive(false);
            } else {
                back();
            }
            
        }
    }
    void OnEnable () {
        own_cat.SetActive (true);
        either_level_locked_or_not ();
        // Shows saved cash, or 0 when none is saved.
        cash.text = "" + PlayerPrefs.GetInt ("Cash", 0);
    }
    public void back () {
        own_cat.SetActive (false);
        this.gameObject.SetActive (false);
        mode_selection_bg.SetActive (true);
    }

    /// <summary>
    /// A status of 0 or a missing key means locked: the lock is shown and the play and tap controls
    /// are hidden; any other value unlocks the track.
    /// </summary>
    void either_level_locked_or_not () {
        if (PlayerPrefs.GetInt ("Level_2_status", 0) == 0) {
            locked_l_2.SetActive (true);
            play_l_2.SetActive (false);
            tap_l_2.SetActive (false);
        } else {
            locked_l_2.SetActive (false);
            play_l_2.SetActive (true);
            tap_l_2.SetActive (true);
        }

        if (PlayerPrefs.GetInt ("Level_3_status", 0) == 0) {
            locked_l_3.SetActive (true);
            play_l_3.SetActive (false);
            tap_l_3.SetActive (false);
        } else {
            locked_l_3.SetActive (false);
            play_l_3.SetActive (true);
            tap_l_3.SetActive (true);
        }

        if (PlayerPrefs.GetInt ("Level_4_status", 0) == 0) {
            locked_l_4.SetActive (true);
            play_l_4.SetActive (false);
            tap_l_4.SetActive (false);
        } else {
            locked_l_4.SetActive (false);
            play_l_4.SetActive (true);
            tap_l_4.SetActive (true);
        }
    }
    /// <summary>
    /// Each load_l_N sets its flag; level 0 shows the second loading circle, all the others show
    /// the first.
    /// </summary>
    public static bool level_0 = false, level_1 = false, level_2 = false, level_3 = false, level_4 = false;
    public void load_l_0 () {
        level_0 = true;
        loadinCricle2.SetActive(true);
    }

    public void load_l_1 () {
        level_1 = true;
        loadinCricle1.SetActive (true);
    }
    public void load_l_2 () {
        level_2 = true;
        loadinCricle1.SetActive(true);
    }

    public void load_l_3 () {
        level_3 = true;
        loadinCricle1.SetActive (true);
    }
    public void load_l_4 () {
        level_4 = true;
        loadinCricle1.SetActive(true);
    }

    public void purchase_track (int num) {
        // Cash is read once, reduced locally and written back at the end.
        int total_cash = PlayerPrefs.GetInt ("Cash", 0);
        if (num == 2) {
            // Needs strictly more than the price, so a balance of exactly 10000 is refused.
            if (total_cash > 10000) {
                total_cash -= 10000;
                PlayerPrefs.SetInt ("Level_2_status", 1);
                either_level_locked_or_not ();
                // The effect is spawned at the world origin and destroyed after 4 seconds.
                GameObject effect = (GameObject)Instantiate (purchaseEffect, Vector3.zero, Quaternion.identity);
                Destroy (effect, 4);
            } else {
                not_enough.SetActive (true);
            }
        } else if (num == 3) {
            if (total_cash > 20000) {
                total_cash -= 20000;
                PlayerPrefs.SetInt ("Level_3_status", 1);
                either_level_locked_or_not ();
                GameObject effect = (GameObject)Instantiate (purchaseEffect, Vector3.zero, Quaternion.identity);
                Destroy (effect, 4);
            } else {
                not_enough.SetActive (true);
            }
        } else {
            if (total_cash > 35000) {
                total_cash -= 35000;
                PlayerPrefs.SetInt ("Level_4_status", 1);
                either_level_locked_or_not ();
                GameObject effect = (GameObject)Instantiate (purchaseEffect, Vector3.zero, Quaternion.identity);
                Destroy (effect, 4);
            } else {
                not_enough.SetActive (true);
            }
        }
        // Runs on every path; a failed purchase writes back the unchanged total.
        PlayerPrefs.SetInt ("Cash", total_cash);
        cash.text = "" + PlayerPrefs.GetInt ("Cash", 0);
    }

    public void close_inap () {
        not_enough.SetActive (false);
    }
}
