/*
 * Runs the main menu. It syncs the sound and music buttons with saved settings, animates the title
 * colour, opens and closes a settings pile, and moves on to model selection or a quit panel. For
 * Sound and Music, 0 (the default) means on and 1 means off, and the buttons show sprite index 0
 * or 1 to match. instance, set in Start, gives other classes access.
 */
using UnityEngine;
using UnityEngine.UI;
public class menu_start : MonoBehaviour {

    public GameObject own_category;
    public GameObject model_selection_bg;
    public GameObject quit_bg;
    public GameObject bike_parent;
    public GameObject bike;
    public GameObject settings_pile;
    public GameObject sound_btn;
    public GameObject music_btn;
    public GameObject music_obj;
    public GameObject bikeSounObj;
    public GameObject namingWin;
    public static bool addOn = false;
    
    public Sprite[] sound_onoff;
    public Sprite[] music_onoff;

    public Image title;
    private Color temp;
    
    void OnEnable () {
        quit_bg.SetActive (false);
        model_selection_bg.SetActive (false);
        own_category.SetActive (true);
        bike_parent.SetActive (true);
        // Enabling the menu turns on bike_at_menu, and OnDisable turns it off.
        bike_parent.GetComponent<bike_at_menu> ().enabled = true;
        if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
            sound_btn.GetComponent<Image> ().sprite = sound_onoff [0];
        } else {
            sound_btn.GetComponent<Image> ().sprite = sound_onoff [1];
        }
        if (PlayerPrefs.GetInt ("Music", 0) == 0) {
            music_btn.GetComponent<Image> ().sprite = music_onoff [0];
        } else {
            music_btn.GetComponent<Image> ().sprite = music_onoff [1];
        }
        // A settings pile left open when the menu was hidden is closed on return.
        if (settings_open) {
            settings_pile_func ();
        }
    }

	void Start () {
        // Keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        instance = this;
        AdsManager.Instance.showBanner();
    }
	
	void Update () {
        // Alpha is forced to 1 and green rises by 0.01 each frame, so the change depends on frame
        // rate.
        temp = title.color;
        temp.a = 1;
        temp.g += 0.01f;
        title.color = temp;

        // Escape is ignored while the naming window is active.
        if (Input.GetKeyDown (KeyCode.Escape) && !namingWin.activeSelf) {
            quit ();
        }
    }
    public void play () {

        own_category.SetActive (false);
        this.gameObject.SetActive (false);
        model_selection_bg.SetActive (true);

        // Stopped when leaving for model selection; model_selection.back plays it again.
        bikeSounObj.GetComponent<AudioSource>().Stop();
    }

    public void sound_on_off () {
        if (PlayerPrefs.GetInt("Sound", 0) == 0) {
            PlayerPrefs.SetInt("Sound", 1);
            sound_btn.GetComponent<Image>().sprite = sound_onoff[1];
            // Switching sound off also stops the bike sound.
            bikeSounObj.GetComponent<AudioSource>().Stop();
        } else {

            PlayerPrefs.SetInt("Sound", 0);
            sound_btn.GetComponent<Image>().sprite = sound_onoff[0];
            bikeSounObj.GetComponent<AudioSource>().Play();
        }
    }

    public void music_on_off () {
        if (PlayerPrefs.GetInt("Music", 0) == 0) {
            PlayerPrefs.SetInt("Music", 1);
            music_btn.GetComponent<Image>().sprite = music_onoff[1];
            music_obj.GetComponent<AudioSource>().Stop();
        } else {
            PlayerPrefs.SetInt("Music", 0);
            music_btn.GetComponent<Image>().sprite = music_onoff[0];
            music_obj.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// True from opening until 3 seconds after a close is requested.
    /// </summary>
    bool settings_open = false;
    public void settings_pile_func () {
        if (!settings_open) {
            settings_open = true;
            settings_pile.GetComponent<Animator>().Play("settings_pile_open");
        } else {
            settings_pile.GetComponent<Animator>().Play("settings_pile_close");
            // Dropping the pending reset means repeated close taps restart the 3-second wait.
            CancelInvoke("settings_closed_completelly");
            Invoke("settings_closed_completelly", 3);
        }
    }

    void settings_closed_completelly() {
        // The flag is cleared only if the menu is active then; otherwise it stays true and
        // OnEnable closes the pile again.
        if (gameObject.activeInHierarchy) {
            settings_open = false;
        }
    }
    
    public void quit () {
        own_category.SetActive(false);
        this.gameObject.SetActive(false);
        quit_bg.SetActive(true);
        bike_parent.SetActive(false);

        // The large native ad shown here is hidden by quit_cat_handler.quit_no.
        AdsManager.Instance.showNativeAds("large");
        AdsManager.Instance.showUnityApplovinHeyzap();
    }
    public void OnDisable(){
        bike_parent.GetComponent<bike_at_menu> ().enabled = false;
    }
    public void share () {
        SocialNetworks.ShareURL("Sports Bike championship is a Great App !!!!!", "https://play.google.com/store/apps/details?id=com.example.sportsbike");
    }

    public void more_rate_us () {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    
    public void facebook () {
    }
    public void Youtube () {
    }

    public static menu_start instance;

    public void onclicklevel5(){
        Application.LoadLevel("Level_5");
    }
}
