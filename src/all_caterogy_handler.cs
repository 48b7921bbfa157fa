/*
 * Sets up the category menu scene on start: shows either the main category panel or the track
 * selection panel, starts the menu music unless the Music preference is set, resets the time
 * scale, and schedules a one-time ad flag write.
 */
using UnityEngine;

public class all_caterogy_handler : MonoBehaviour {

    public GameObject main_cat;
    public GameObject track_Selection;

    // sound the game when the game resumes
    public GameObject music_obj;
    /// <summary>
    /// Static, so it keeps its value when the scene reloads; while true, Start opens the main
    /// category panel instead of track selection.
    /// </summary>
    private static bool ist_time = true;

    // Use this for initialization
    void Start()
    {
        AudioListener.volume = 1;
        if (ist_time)
        {
            main_cat.SetActive(true);
        }
        else
        {
            track_Selection.SetActive(true);
        }

        if(PlayerPrefs.GetInt("Music",0)==0)
        {
            music_obj.GetComponent<AudioSource>().Play();
        }

        // Time.timeScale is global and persists across scenes, so it is set back to normal speed
        // here.
        Time.timeScale = 1;
       
        if(PlayerPrefs.GetInt("ads_free",0)==0)
        Invoke("show_Ads", 3f);
    }

    void show_Ads()
    {
        if(PlayerPrefs.GetString("adonce") != "true")
        {
            PlayerPrefs.SetString("adonce", "true");
            PlayerPrefs.Save();
        }
    }
    
}
