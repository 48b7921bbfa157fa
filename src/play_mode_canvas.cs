/*
 * Drives the in-race UI. The intro panels appear in order through show_position_before_game_start,
 * activate_game_Start_mode and activate_play_mode, and Escape toggles pause. Race scripts end the
 * race by calling Level_complete_function or Game_over_function, which pick panels by finishing
 * position and scene name, add cash and unlock flags to PlayerPrefs, mute audio and schedule an ad
 * that then freezes time. Once set, in_intro, death_happned and race_complete block pausing, and
 * static flags carry menu or store requests across scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class play_mode_canvas : MonoBehaviour {

	public GameObject position_bef_game_start;
	public GameObject game_Start_mode;
	public GameObject play_mode;
	public GameObject pause_mode;
	public GameObject	newPauseMode;
	public GameObject death_mode;
	public GameObject race_complete_mode;
	public GameObject position_pallet;
	public GameObject camImg;
	public GameObject minimapCam;

	public GameObject next_race_for_knockout;
	public GameObject level_1_G_O;
	public GameObject level_2_G_O;
	public GameObject level_3_G_O;
	public GameObject level_4_G_O;
	public GameObject  Get_bike;
	public GameObject loadinCricle1;

	//for text change
	public Text cash_got;
	public Text cash_fail;

	/// <summary>
	/// Static flags outlive scene reloads; Start clears only menu, so StoreBut, addOnPause and
	/// PauseAdd keep whatever was last set.
	/// </summary>
	public static bool StoreBut;
	public static bool addOnPause;

	public static bool menu;
	public static bool PauseAdd;

	private bool is_paused;
	private bool death_happned;
	private bool race_complete;
	private bool in_intro;
	private int temp; //for level completed check
	/// <summary>
	/// Set by the losing branches of Level_complete_function so that it skips its own ad
	/// scheduling, since Game_over_function has already requested ads.
	/// </summary>
	private bool Game_over;

	public GameObject obj_to_Start_movement_of_opp;
	public GameObject Camera_tilt;
	public GameObject gameCompEffect;

	public static bool isMedAdsInit;

	// Use this for initialization
	 void Start () {
		menu = false;
		Game_over = false;
		is_paused = false;
		// Stays true until activate_play_mode, so Escape does nothing during the intro.
		in_intro = true;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
		AudioListener.volume = 1f;
	}


	public void show_position_before_game_start(){

		position_bef_game_start.SetActive (true);

	}
	public void activate_game_Start_mode(){
		position_bef_game_start.SetActive (false);
		game_Start_mode.SetActive (true);
		Camera_tilt.transform.GetComponent<Tilt_and_movement_of_cam> ().enabled = true;


	}
	public void activate_play_mode(){
		play_mode.SetActive (true);
		minimapCam.SetActive (true);
		camImg.SetActive (true);
		in_intro = false;
		// Opponents start moving only here, and the position panel appears eight seconds of scaled
		// time later.
		obj_to_Start_movement_of_opp.GetComponent<start_moving>().start_movement();

		Invoke ("show_position_pallet",8);
	}
	void show_position_pallet(){
		position_pallet.SetActive (true);

	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Pause_resume ();
		}

	
	}
	/// <summary>
	/// Static state survives LoadLevel, so the knock-out markers or set_2_fast_biker are cleared,
	/// depending on mode, before the same scene is reloaded.
	/// </summary>
	public void reset(){
		AudioListener.volume = 1f;
		if (PlayerPrefs.GetInt ("Knock_out",0) == 1) {
			knock_out_markers.reset ();
		} else {
			Show_turning_heavy.set_2_fast_biker = 0;
		}
		Application.LoadLevel(Application.loadedLevelName);
		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.hideLargeNativeAd ();
	}
	/// <summary>
	/// Unlike reset, this always clears set_2_fast_biker and also increments the static
	/// knock_out_opponents_now before reloading.
	/// </summary>
	public void reset_race(){
		AudioListener.volume = 1f;
		Show_turning_heavy.set_2_fast_biker = 0;
		how_many_enemies.knock_out_opponents_now++;
		Application.LoadLevel(Application.loadedLevelName);
		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.hideLargeNativeAd ();
	}



	public void Pause_resume(){
		// Pausing is refused during the intro and after a death or race end; is_paused flips only
		// when this guard passes.
		if (!death_happned && !race_complete && !in_intro) {
			if (!is_paused) {
				// Ads show only when "ads_free" is 0 or missing, but resuming hides them
				// regardless.
				if (PlayerPrefs.GetInt("ads_free",0) == 0){
				AdsManager.Instance.showBanner();
					AdsManager.Instance.showUnityHeyzapApplovin ();
				}

				PauseAdd = true;
				addOnPause = true;
				// timeScale 0 freezes physics and scaled-time Invokes until the resume branch sets
				// it back to 1.
				Time.timeScale = 0;
				AudioListener.volume = 0f;
				play_mode.SetActive (false);
				minimapCam.SetActive (false);
				camImg.SetActive (false);
				pause_mode.SetActive (true);
				// Camera numbers 4 and 5 use an extra overlay, toggled together with pause_mode.
				if(camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5 )
				{
					newPauseMode.SetActive(true);
				}

			} else {
				AudioListener.volume = 1f;
				Time.timeScale = 1;
				play_mode.SetActive (true);
				minimapCam.SetActive (true);
				camImg.SetActive (true);
				pause_mode.SetActive (false);
				if(camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5 )
				{
					newPauseMode.SetActive(false);
				}

				AdsManager.Instance.hideBanner ();
				AdsManager.Instance.hideLargeNativeAd ();

			}
		is_paused = !is_paused;
		}
	}

	public void Level_complete_function(bool player_eliminated, string s){
		if(camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5 )
		{
			newPauseMode.SetActive(true);
		}
		// next_race_for_knockout is offered only when player_eliminated is false.
		if (player_eliminated) {
			next_race_for_knockout.SetActive (false);
		} else {
			next_race_for_knockout.SetActive (true);
		}


		char player_pos = s [s.Length - 1]; //cast the last char of the position string which is the position of the player string to an int variable
		int pos = player_pos; //cast the casted character variable to integer
		pos = pos - 48; // minus 48 to get the actual integer value 
		//now comapred with Race position
		if (set_positions.instance.player_position == 1) {
			cash_got.text = "8000";
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + 8000);
			if (Application.loadedLevelName == "Level_1") {
				PlayerPrefs.SetInt ("Level_2_status", 1);
				race_complete_mode.SetActive (true);
				
			} else if (Application.loadedLevelName == "Level_2") {
				race_complete_mode.SetActive (true);
				// Only a first place on Level_2 sets Biker_3_unlocked.
				PlayerPrefs.SetInt ("Biker_3_unlocked", 1);
				PlayerPrefs.SetInt ("Level_3_status", 1);
				
			} else if (Application.loadedLevelName == "Level_3") {
				race_complete_mode.SetActive (true);
				PlayerPrefs.SetInt ("Level_4_status", 1);
				
			} else if (Application.loadedLevelName == "Level_4") {
				race_complete_mode.SetActive (true);
				
			} else if (Application.loadedLevelName == "Level_0") {
				race_complete_mode.SetActive (true);
			}
			
			
			
		} else if (set_positions.instance.player_position == 2) {
			cash_got.text = "7000";
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + 7000);
			if (Application.loadedLevelName == "Level_1") {
				PlayerPrefs.SetInt ("Level_2_status", 1);
				race_complete_mode.SetActive (true);
				
			} else if (Application.loadedLevelName == "Level_2") {
				race_complete_mode.SetActive (true);
				PlayerPrefs.SetInt ("Level_3_status", 1);
			} else if (Application.loadedLevelName == "Level_3") {
				race_complete_mode.SetActive (true);
				PlayerPrefs.SetInt ("Level_4_status", 1);
				
			} else if (Application.loadedLevelName == "Level_4") {
				
				level_4_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				
			} else if (Application.loadedLevelName == "Level_0") {
				race_complete_mode.SetActive (true);
			}
			
		} else if (set_positions.instance.player_position == 3) {
            cash_got.text = "6000";
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + 6000);
			if (Application.loadedLevelName == "Level_1") {
				race_complete_mode.SetActive (true);
				PlayerPrefs.SetInt ("Level_2_status", 1);
				
			} else if (Application.loadedLevelName == "Level_2") {
				race_complete_mode.SetActive (true);
				PlayerPrefs.SetInt ("Level_3_status", 1);
				
				
				
			} else if (Application.loadedLevelName == "Level_3") {
				// Third place on Level_3 ends in game over and clears Level_4_status.
				level_3_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				PlayerPrefs.SetInt ("Level_4_status", 0);
				
			} else if (Application.loadedLevelName == "Level_4") {
				
				level_4_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
			} else if (Application.loadedLevelName == "Level_0") {
				race_complete_mode.SetActive (true);
			}
			
			
		} else if (set_positions.instance.player_position == 12) {
			
			// A position of 12 awards no race cash; every level ends in game over, and Levels 1–3
			// reset the next level's status flag to 0.
			if (Application.loadedLevelName == "Level_1") {
				
				level_1_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				PlayerPrefs.SetInt ("Level_2_status", 0);
				
				
			} else if (Application.loadedLevelName == "Level_2") {
				level_2_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				PlayerPrefs.SetInt ("Level_3_status", 0);
				
			} else if (Application.loadedLevelName == "Level_3") {
				level_3_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				PlayerPrefs.SetInt ("Level_4_status", 0);
				
			} else if (Application.loadedLevelName == "Level_4") {
				level_4_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				
				
			} else if (Application.loadedLevelName == "Level_0") {
				
				Game_over_function ();
				Game_over = true;
			}
			
			
			
		} else {
			
			
			// For any other position, Level_1 still counts as complete with 5000 cash. Other
			// levels end in game over, where the 1000 shown matches what Game_over_function adds.
			if (Application.loadedLevelName == "Level_1") {
				race_complete_mode.SetActive (true);
				PlayerPrefs.SetInt ("Level_2_status", 1);
				cash_got.text = "5000";
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + 5000);
				
			} else if (Application.loadedLevelName == "Level_2") {
				
				level_2_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				cash_got.text = "1000";
				
				
			} else if (Application.loadedLevelName == "Level_3") {
				level_3_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				cash_got.text = "1000";
				
			} else if (Application.loadedLevelName == "Level_4") {
				level_4_G_O.SetActive (true);
				Game_over_function ();
				Game_over = true;
				cash_got.text = "1000";
				
				
				
			} 
			else if (Application.loadedLevelName == "Level_0") {
				cash_got.text = "1000";
				Game_over_function ();
				Game_over = true;
			}
				
			
		}

		// These steps run for every outcome, after any Game_over_function call; race_complete then
		// blocks Pause_resume.
		race_complete = true;
		play_mode.SetActive (false);
		minimapCam.SetActive(false);
		camImg.SetActive(false);
		AudioListener.volume = 0f;
		// The effect spawns at a fixed world point and is destroyed after four seconds.
		GameObject effect = (GameObject)Instantiate (gameCompEffect,new Vector3(0,-2,10),Quaternion.identity);
		Destroy (effect,4);
		// Only non-losing outcomes schedule this ad, which fires after half a second of scaled
		// time.
		if (Game_over == false) {
			AdsManager.Instance.showBanner ();
			Invoke ("addmob", 0.5f);
		}

		
	}

	void addmob(){

		AdsManager.Instance.showUnityApplovinAdmob ();
		// Time stops after the ad request, and the only place in this class that restores
		// timeScale is the resume branch of Pause_resume, which race_complete now blocks.
		Time.timeScale = 0;
	}

	public void stopTheGame(){
	}

	public void Game_over_function(){

		if(camera_switch.newCamNum == 4 || camera_switch.newCamNum == 5 )
		{
			newPauseMode.SetActive(true);
		}
		// Blocks further pausing, just as race_complete does.
		death_happned = true;
		play_mode.SetActive (false);
		minimapCam.SetActive(false);
		camImg.SetActive(false);
		death_mode.SetActive (true);

		// Get_bike replaces the level's game-over panel when the saved bike index is low enough: 0
		// on Level_2, 0–1 on Level_3 and 0–2 on Level_4. A missing key reads as 0.
		if (Application.loadedLevelName == "Level_2") {
			if (PlayerPrefs.GetInt ("Play_with_bike") == 0) {
				
				Get_bike.SetActive (true);
				level_2_G_O.SetActive (false);
			}
		}else if (Application.loadedLevelName == "Level_3") {
			if (PlayerPrefs.GetInt ("Play_with_bike") == 0 || PlayerPrefs.GetInt ("Play_with_bike") == 1) {
				
				Get_bike.SetActive (true);
				level_3_G_O.SetActive (false);
			}
		}else if (Application.loadedLevelName == "Level_4") {
			if (PlayerPrefs.GetInt ("Play_with_bike") == 0 || PlayerPrefs.GetInt ("Play_with_bike") == 1 || PlayerPrefs.GetInt ("Play_with_bike") == 2) {
				level_4_G_O.SetActive (false);
				Get_bike.SetActive (true);
			}
		}

		AudioListener.volume = 0f;
		cash_fail.text = "1000" ;
		// Every game over adds 1000 cash, including when reached through Level_complete_function.
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + 1000);
		AdsManager.Instance.showBanner ();
		AdsManager.Instance.showNativeAds ("large");
		// Heyzapinter requests another ad one second later and then freezes time.
		Invoke ("Heyzapinter", 1f);
	}

	void Heyzapinter(){
		AdsManager.Instance.showHeyzapUnityApplovin ();
		Time.timeScale = 0;
	}
	public void Next_knock_out_race(){

		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.hideLargeNativeAd ();
		// Reloads the current scene without clearing the static counters that reset and reset_race
		// clear.
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void move_to_menu(){
		AdsManager.Instance.hideBanner ();

		AdsManager.Instance.hideLargeNativeAd ();
		// No scene is loaded here; the static menu flag and the loading indicator are the only
		// hand-off.
		menu = true;
		AudioListener.volume = 1f;
		if (PlayerPrefs.GetInt ("Knock_out", 0) == 1) {
			knock_out_markers.reset();
		} else {
			Show_turning_heavy.set_2_fast_biker = 0;
		}
		loadinCricle1.SetActive (true);
	
	}
	
	public void move_to_Store(){
		menu = true;
		// As with move_to_menu, this only sets static flags and shows the loading indicator.
		StoreBut = true;
		loadinCricle1.SetActive (true);
		
	}

}
