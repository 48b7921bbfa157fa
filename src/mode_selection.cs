/*
 * Drives a mode-selection panel: choosing knock-out or race mode moves a highlight image, shows
 * the matching play button and writes the mode flags to PlayerPrefs. Lap and opponent counts live
 * in PlayerPrefs rather than fields, so OnEnable and the step buttons read and write them there
 * and copy the result into the two Text labels. next and back hide this panel and its category
 * object, then open level or model selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode_selection : MonoBehaviour
{
    public GameObject own_category, level_selection_bg, model_selection_bg, glow_img, play_btn, opponents_btns, laps_btns, play_btn_race_mode;
    public Text laps, opponents;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Escape behaves like the back button, returning to bike selection.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            back();
        }
    }
    /// <summary>
    /// Each time the panel is shown, no mode looks selected and the step buttons are hidden, while
    /// the labels show the stored counts, falling back to 1 lap and 11 opponents.
    /// </summary>
    void OnEnable()
    {
        own_category.SetActive(true);
        glow_img.SetActive(false);
        play_btn.SetActive(false);
        play_btn_race_mode.SetActive(false);
        laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
        opponents.text = "" + PlayerPrefs.GetInt("Opponents", 11);

        opponents_btns.SetActive(false);
        laps_btns.SetActive(false);
    }
    public void knock_out_mode()
    {
        play_btn_race_mode.SetActive(false);
        glow_img.SetActive(true);
        play_btn.SetActive(true);
        glow_img.GetComponent<RectTransform>().anchoredPosition = new Vector2(-35f, 100f);

        opponents_btns.SetActive(false);
        laps_btns.SetActive(false);

        // Knock-out always runs with 1 lap and 11 opponents, overwriting any race settings chosen
        // earlier.
        PlayerPrefs.SetInt("Knock_out", 1);
        PlayerPrefs.SetInt("Race", 0);
        PlayerPrefs.SetInt("Laps",1);
        PlayerPrefs.SetInt("Opponents",11);
        laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
        opponents.text = "" + PlayerPrefs.GetInt("Opponents", 11);
    }

    public void race_mode()
    {
        glow_img.SetActive(true);
        play_btn_race_mode.SetActive(true);
        play_btn.SetActive(false);
        glow_img.GetComponent<RectTransform>().anchoredPosition = new Vector2(-395f, 100f);
        PlayerPrefs.SetInt("Knock_out", 0);
        PlayerPrefs.SetInt("Race", 1);
        // GetInt without a default returns 0 for a missing key, so an absent count becomes 11
        // here.
        if (PlayerPrefs.GetInt("Opponents") == 0)
        {
            PlayerPrefs.SetInt("Opponents", 11);
        }
        opponents_btns.SetActive(true);
        laps_btns.SetActive(true);
    }

    public void increase_laps()
    {
        // Laps step within 1 to 5: at 4 an increase gives 5, and at 5 nothing changes.
        if(PlayerPrefs.GetInt("Laps", 1)<5)
        {
            PlayerPrefs.SetInt("Laps", PlayerPrefs.GetInt("Laps", 1) + 1);
            laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
        }
    }
    public void decrease_laps()
    {
        if (PlayerPrefs.GetInt("Laps", 1) >1)
        {
            PlayerPrefs.SetInt("Laps", PlayerPrefs.GetInt("Laps", 1) - 1);
            laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
        }
    }
    public void increase_Opponents()
    {
        // Opponents are capped at 11, and the label is only rewritten when the value changes.
        if (PlayerPrefs.GetInt("Opponents", 11) < 11)
        {
            PlayerPrefs.SetInt("Opponents", PlayerPrefs.GetInt("Opponents", 1) + 1);
            opponents.text = "" + PlayerPrefs.GetInt("Opponents", 1);
        }
    }
    public void decrease_Opponents()
    {
        if (PlayerPrefs.GetInt("Opponents", 11) > 1)
        {
            PlayerPrefs.SetInt("Opponents", PlayerPrefs.GetInt("Opponents", 1) - 1);
            opponents.text = "" + PlayerPrefs.GetInt("Opponents", 1);
        }
    }

    public void next()
    {
        own_category.SetActive(false);
        gameObject.SetActive(false);
        level_selection_bg.SetActive(true);
    }
    public void back()
    {
        own_category.SetActive(false);
        gameObject.SetActive(false);
        model_selection_bg.SetActive(true);
    }
}
