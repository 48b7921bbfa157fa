/*
 * Runs the bike selection panel. It steps through bikes via the bike_at_model_selection component
 * on bike_parent, shows one stat value on three fill bars, and switches between play and purchase
 * controls depending on whether the shown bike is locked. Purchases deduct the bike's price from
 * cash saved in PlayerPrefs. Pressing next shows a loading overlay, requests an interstitial ad
 * after 2 seconds and moves to mode selection after 8 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class model_selection : MonoBehaviour {

    public GameObject own_category;
    public GameObject mode_selection_bg;
    public GameObject main_menu_bg;

    public GameObject not_enough;

    public GameObject bike_parent;
    public GameObject bikeSounObj;
    public GameObject loadingNew;

    public GameObject lock_panel;

    public GameObject purchase_btn;
    public GameObject play_btn;

    public Text cash_to_unlock;
    public Text total_cash;

    public Image acc_filer;
    public Image speed_filer;
    public Image handle_filler;

    public GameObject purchaseEffect;

    void Awake() {
        // Marks the first bike unlocked on every Awake.
        PlayerPrefs.SetInt ("Biker_0_unlocked", 1);
    }

    void OnEnable () {
        own_category.SetActive (true);
        if (!bike_parent.activeInHierarchy) {
            bike_parent.SetActive(true);
        }     
        bike_parent.GetComponent<bike_at_model_selection>().enabled = true;
        total_cash.text = "" + PlayerPrefs.GetInt("Cash", 0);
        
        // OnEnable shows the play controls without checking the lock; the lock state is checked
        // again only in next_biker and prev_biker.
        play_btn.SetActive (true);
        purchase_btn.SetActive (false);
        lock_panel.SetActive (false);

        // The same value fills all three bars.
        float fill = bike_parent.GetComponent<bike_at_model_selection>().get_filler_amount();
        acc_filer.fillAmount = fill;
        speed_filer.fillAmount = fill;
        handle_filler.fillAmount = fill;

    }
    void Start () {
        
    }

    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            if (not_enough.activeInHierarchy) {
                not_enough.SetActive(false);
            } else {
                back();
            }

        }      
    }
    public void next_biker () {
        bike_parent.GetComponent<bike_at_model_selection>().next_biker();

        float fill = bike_parent.GetComponent<bike_at_model_selection>().get_filler_amount();
        acc_filer.fillAmount = fill;
        speed_filer.fillAmount = fill;
        handle_filler.fillAmount = fill;

        // Shows the lock panel and price for a locked bike, and the play button otherwise.
        if (bike_parent.GetComponent<bike_at_model_selection>().is_biker_locked()) {
            play_btn.SetActive(false);
            purchase_btn.SetActive(true);
            lock_panel.SetActive(true);
            cash_to_unlock.text = "" + bike_parent.GetComponent<bike_at_model_selection>().cash_to_unlock();
        } else {
            play_btn.SetActive(true);
            purchase_btn.SetActive(false);
            lock_panel.SetActive(false);
        }
    }
    public void prev_biker () {
        bike_parent.GetComponent<bike_at_model_selection>().prev_biker();

        float fill = bike_parent.GetComponent<bike_at_model_selection>().get_filler_amount();
        acc_filer.fillAmount = fill;
        speed_filer.fillAmount = fill;
        handle_filler.fillAmount = fill;

        if (bike_parent.GetComponent<bike_at_model_selection>().is_biker_locked()) {
            play_btn.SetActive(false);
            purchase_btn.SetActive(true);
            lock_panel.SetActive(true);
            cash_to_unlock.text = "" + bike_parent.GetComponent<bike_at_model_selection>().cash_to_unlock();
        } else {
            play_btn.SetActive(true);
            purchase_btn.SetActive(false);
            lock_panel.SetActive(false);
        }
    }

    public void purchase () {
        int cash = PlayerPrefs.GetInt ("Cash", 0);
        int bike_cash = bike_parent.GetComponent<bike_at_model_selection> ().cash_to_unlock ();
        // The check is inclusive, so a balance equal to the price is enough, unlike track
        // purchases, which need more than the price.
        if (cash >= bike_cash) {
            cash -= bike_cash;
            bike_parent.GetComponent<bike_at_model_selection> ().unlock_bike ();
            play_btn.SetActive (true);
            purchase_btn.SetActive (false);
            lock_panel.SetActive (false);
            PlayerPrefs.SetInt ("Cash", cash);
            total_cash.text = "" + PlayerPrefs.GetInt ("Cash", 0);
            // Placed 1 unit up and 1 forward from bike_parent's local position, then removed after
            // 4 seconds.
            GameObject effect = (GameObject)Instantiate (purchaseEffect, bike_parent.transform.localPosition + new Vector3 (0f, 1f, 1f), bike_parent.transform.localRotation);
            Destroy (effect, 4);
        } else {
            not_enough.SetActive (true);
        }
    }

    public void back () {
        own_category.SetActive (false);
        this.gameObject.SetActive (false);
        main_menu_bg.SetActive (true);
        bike_parent.GetComponent<bike_at_model_selection>().enabled = false;
        // Restarts the menu bike sound that menu_start.play stopped.
        bikeSounObj.GetComponent<AudioSource>().Play();
    }

    public void loadAds(){
        AdsManager.Instance.ShowInterstitail();
    }

    public void loadNextMenu(){
        // The chosen bike is passed on before bike_parent is hidden.
        bike_parent.GetComponent<bike_at_model_selection>().play_with_bike_num();
        own_category.SetActive(false);
        this.gameObject.SetActive(false);
        mode_selection_bg.SetActive(true);
        bike_parent.SetActive (false);
    }

    public void next () {
        // Both timers start together: the ad at 2 seconds and the panel swap at 8, with the
        // overlay shown at once.
        Invoke("loadAds",2);
        Invoke("loadNextMenu",8);
        loadingNew.SetActive(true);
    }

    public void close_inap () {
        not_enough.SetActive (false);
    }

    public void cash_to_check () {
        // Adds 15000 without refreshing total_cash, so the shown amount updates only on the next
        // OnEnable or purchase.
        PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt("Cash" , 0) + 15000);
    }
}
