/*
 * Runs a fly-through camera intro. Start shows the flag, plays the NewFlyCam clip faster than
 * normal and writes the saved player name and city onto two stand text meshes. Two timed callbacks
 * end the intro: at 5 seconds every stand text and the flag are hidden, and at 7 seconds this
 * object deactivates itself.
 */
using UnityEngine;

public class anim_play : MonoBehaviour {
    public Animation anim;
    public GameObject flag;
    public GameObject stand_text1;
    public GameObject stand_text2;
    public GameObject stand_text3;
    public GameObject stand_text4;
    public GameObject stand_text5;
    public GameObject stand_text6;
    public GameObject stand_text7;
    public GameObject stand_text8;
    public GameObject stand_text9;
    public GameObject stand_text10;
    public GameObject stand_text11;
    public GameObject stand_text12;
    public GameObject stand_text13;
    public GameObject stand_text14;
    public GameObject stand_text15;
    public GameObject stand_text16;
    public GameObject stand_text17;
    public GameObject stand_text18;
    public GameObject stand_text19;
    public GameObject stand_text20;
    public GameObject stand_text21;
    public GameObject stand_text22;
    public GameObject stand_text23;
    public GameObject stand_text24;
    // Use this for initialization
    void Start () {
        flag.SetActive(true);
        // A speed of 1.5 shortens playback; a 6-second clip would finish in 4 seconds.
        anim["NewFlyCam"].speed = 1.5f;
        anim.Play("NewFlyCam");
        // Reads the keys "playerNamee" and "playerCity"; GetString returns an empty string for a
        // key never saved, leaving the text blank.
        stand_text23.GetComponent<TextMesh>().text= PlayerPrefs.GetString("playerNamee");
        stand_text24.GetComponent<TextMesh>().text = PlayerPrefs.GetString("playerCity");
        // Invoke delays run on scaled time, so a changed Time.timeScale shifts when these fire.
        Invoke("Nameoff1", 5);
        Invoke("Nameoff", 7);


	}

	// Update is called once per frame
	void Update () {
		
	}

    void Nameoff()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides all 24 stand texts, including the two holding name and city, plus the flag, two
    /// seconds before the whole object goes.
    /// </summary>
    void Nameoff1()
    {
        stand_text1.SetActive(false);
        stand_text2.SetActive(false);
        stand_text3.SetActive(false);
        stand_text4.SetActive(false);
		stand_text5.SetActive(false);
		stand_text6.SetActive(false);
        stand_text7.SetActive(false);
        stand_text8.SetActive(false);
        stand_text9.SetActive(false);
        stand_text10.SetActive(false);
        stand_text11.SetActive(false);
        stand_text12.SetActive(false);
        stand_text13.SetActive(false);
        stand_text14.SetActive(false);
        stand_text15.SetActive(false);
        stand_text16.SetActive(false);
        stand_text17.SetActive(false);
        stand_text18.SetActive(false);
		stand_text19.SetActive(false);
		stand_text20.SetActive(false);
        stand_text21.SetActive(false);
        stand_text22.SetActive(false);
        stand_text23.SetActive(false);
        stand_text24.SetActive(false);
        flag.SetActive(false);
    }
}
