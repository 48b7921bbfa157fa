/*
 * Chooses which of two cameras renders the rider and where it sits. cam is steered by writing
 * target fields on its Tilt_and_movement_of_cam component or by setting its local position, while
 * child_cam is placed directly by local position and angle or by animation clips. At start an
 * intro runs, then a fade panel and the first view are scheduled with Invoke, and a touch can cut
 * that wait short. The chosen index cam_num is the shared state: switch_cam_from_script sets it,
 * and play_mode_cam, back_camera_exit and alive_again read it to restore the view after the intro,
 * a rear view or a crash. active_cam records which camera the stones methods address.
 */
using UnityEngine;

public class camera_switch : MonoBehaviour {
	
	public GameObject cam;
	public GameObject child_cam;
	public GameObject animated_cam_at_start;
	public GameObject halmet_view_image;
	public GameObject uicamera;
	public GameObject fade_in_out;
	public string[] anim_names;
	public Sprite[] sketches;
	public float timer;
	/// <summary>
	/// Set true when switch_cam_from_script(4) plays the forward child_cam clip; the next switch to
	/// index 0 consumes it to play the "mainCammoveBack" clip instead of writing targets.
	/// </summary>
	bool ismove;
	public GameObject enterName,startgameBref;
	/// <summary>
	/// Static, so one counter is shared by every camera_switch instance and Start never resets it;
	/// it starts at 0, so the first newCamSwitch call moves to 1.
	/// </summary>
	public static int newCamNum;
	
	/// <summary>
	/// Index of the chosen view, set to 0 in Start and changed only by switch_cam_from_script.
	/// play_mode_cam and alive_again know 0 to 7, while switch_cam_from_script and back_camera_exit
	/// know 0 to 5 and 10 to 16; any other value changes nothing in those methods.
	/// </summary>
	int cam_num;
	bool in_animated_cam_mode;	//when animated cam plays first
	GameObject active_cam;		//current cam thats active
	/// <summary>
	/// Index into anim_names for stop_anim_instantally; nothing in this class assigns it, so it
	/// stays 0 and the first name is used, which needs anim_names to hold at least one entry.
	/// </summary>
	int anim_to_play;
	// Use this for initialization
	void Start () {
		ismove = false;
		// The panel is switched on immediately; play_anim then runs after timer seconds and
		// schedules everything that follows.
		fade_in_out.SetActive (true);
		Invoke ("play_anim", timer);
		// active_cam points at cam before any view is chosen, so the stones methods have a target
		// during the intro.
		active_cam = cam;
		child_cam.SetActive (false);
		cam_num = 0;
	}
	void stop_anim_instantally(){
		// Stops only the clip named anim_names[anim_to_play] on the intro object; other clips on
		// it keep playing.
		animated_cam_at_start.GetComponent<Animation>().Stop(anim_names[anim_to_play]);
	}
	void start_fading(){
		// Enables the fadout component, which is a different component from the fade_inout one
		// that show_fade_inout_panel enables.
		fade_in_out.GetComponent<fadout>().enabled = true;
	}	

	/// <summary>
	/// Schedules the hand-over to the chosen view and the fade panel. With timer = 2, the panel
	/// appears at 4.8 s and the view switches at 7.8001 s, 3 s later as after a skip.
	/// </summary>
	void play_anim(){
		// Opens the window in which a touch skips ahead; it closes again when
		// show_fade_inout_panel runs, 2.8 s after this call.
		in_animated_cam_mode = true;	
		Invoke ("play_mode_cam", 5.8001f);
		// Scheduled second but fires first, since 2.8 s is shorter than 5.8001 s and both delays
		// count from this call.
		Invoke ("show_fade_inout_panel", 2.8f);
	}
	void Update(){
		// Touches before play_anim runs, or after the panel has already appeared, find the flag
		// false and are ignored. The flag is cleared on the first hit, so a held touch does not
		// repeat this every frame.
		if (Input.touchCount > 0 && in_animated_cam_mode) {
			in_animated_cam_mode = false;
			// Both pending calls are cancelled so neither fires later on its original schedule;
			// without this play_mode_cam would run once at the old time and again 3 s after the
			// skip.
			CancelInvoke ("play_mode_cam");
			CancelInvoke ("show_fade_inout_panel");
			show_fade_inout_panel ();
			// Same 3 s gap between panel and view as on the path without a skip.
			Invoke ("play_mode_cam", 3f);
		}
	}
	void show_fade_inout_panel(){
		fade_in_out.SetActive (true);
		fade_in_out.GetComponent<fade_inout>().enabled = true;
		// Clearing the flag here ends the skip window, so a touch after the panel is up cannot
		// schedule play_mode_cam a second time.
		in_animated_cam_mode = false;
	}
	void play_mode_cam(){
		// Applies the view recorded in cam_num once the intro is over; the index may have been set
		// during the intro by switch_cam_from_script, which records it but returns early while the
		// intro object is active. Indices 0 to 3 place cam by local position, for example 1 puts
		// it at (0, 2, -2.5), and 4 to 7 use child_cam instead. Indices 10 to 16 match no branch
		// and leave the cameras as they are.
		if(cam_num == 0){
			active_cam = cam;		//now this cam is active to be moved where ever the script sends it
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,1.75f,-0.5f);
		}else if(cam_num == 1){
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,2,-2.5f);
		}else if(cam_num == 2){
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,1.75f,-0.5f);
		}else if(cam_num == 3){
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,1.75f,-0.5f);
		}else if(cam_num == 4){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (0,1.25f,1f);
			// Keeps child_cam's current pitch (x angle) and zeroes yaw and roll; index 7 below
			// uses yaw 180 so the camera faces backwards.
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,0,0);
		}else if(cam_num == 5){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (0.45f,0.5f,0.5f);
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,0,0);
		}else if(cam_num == 6){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (-0.45f,0.5f,0.5f);
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,0,0);
		}else if(cam_num == 7){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (0.0f,1.65f,1.45f);
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,180,0);
		}
	}

	public void switch_cam_from_script(int camera_num){
		// Asking for the current index again does nothing, so repeated calls do not restart clips;
		// it also means the same index cannot be re-applied after another method has moved the
		// camera.
		if (cam_num == camera_num)
			return;
		// Stored before the intro check so play_mode_cam can apply the choice once the intro is
		// done.
		cam_num = camera_num;
		if (animated_cam_at_start.activeInHierarchy)		//check that animation is not playing
			return;

		if (camera_num == 0) {
			active_cam = cam;		//now this cam is active to be moved where ever the script sends it
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			// If the last switch was to index 4, the return clip is played and the flag cleared;
			// the next switch to 0 then writes targets instead.
			if (ismove) {
				cam.GetComponent<Animation> ().Play ("mainCammoveBack");
				ismove = false;
			} else {
				// cam is not moved here; only the target fields of its Tilt_and_movement_of_cam
				// are written. Indices 0 to 3 leave x_rot, z_rot and race_over untouched, so
				// values written by indices 10 to 16 stay in place.
				cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2;
				cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 0;
				cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.75f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 0;
			}
			
		} else if (camera_num == 1) {
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);

			// Same four fields as index 0 with a higher and farther target: x 0, y 2, z -4, yaw 0.
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 0;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 0;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -4;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 2;
			
		} else if (camera_num == 2) {
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 335;
		} else if (camera_num == 3) {
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 25;
		} else if (camera_num == 4) {
			//on-bike view
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);

			// The clip plays on a child transform named "child_cam" under child_cam, and that
			// clip, not this method, moves the view; ismove is set so a later switch to 0 plays
			// the matching return clip.
			child_cam.transform.FindChild ("child_cam").GetComponent<Animation> ().Play ("ChildCamAnimMovFront");
			ismove = true;
			child_cam.transform.localEulerAngles = new Vector3(child_cam.transform.localEulerAngles.x,0,0);
		} else if (camera_num == 5) {
			//helmet view
			active_cam = child_cam;
			cam.SetActive (false);
			child_cam.SetActive (true);
			// Index 5 is the only view in this method that shows the helmet overlay image.
			halmet_view_image.SetActive (true);
			child_cam.transform.localPosition = new Vector3(0,1.4f,0.55f);
			child_cam.transform.localEulerAngles = new Vector3(child_cam.transform.localEulerAngles.x,0,0);
		} else if (camera_num == 10) {
			//front tyre player
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			// Indices 10 to 16 set race_over true, and no method in this class sets it back to
			// false.
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -0.75f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 90;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 0;
		} else if (camera_num == 11) {
			//back tyre player
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -0.75f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -0.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 90;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 0;
		} else if (camera_num == 12) {
			//left rackdoll
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -1.75f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = 2f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 150;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 13;
		} else if (camera_num == 13) {
			//right rackdoll
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 1.75f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = 2f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 190;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 347;
		} else if (camera_num == 14) {
			//over head right rackdoll
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 3;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.75f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = 4;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 200;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 0;
		} else if (camera_num == 15) {
			//overhead left rackdoll
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 3;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 2;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -5.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 10;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 315;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 15;
		} else if (camera_num == 16) {
			//overhead right rackdoll
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -3;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 2.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -5.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 15;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 35;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 345;
		}
	}
	public void newCamSwitch()
	{
		// Counts 1, 2, 3, 4, 5 and then wraps: 5 becomes 6, which is above 5, so it resets to 0.
		// Index 5 matches no branch, so the view from 4 stays until the next call.
		newCamNum++;
		if(newCamNum>5)
		{
			newCamNum = 0;
		}
		print("... "+newCamNum);
		
		// This cycle never touches cam_num, so the restore methods ignore views chosen here.
		if(newCamNum == 0)
		{
			active_cam = cam;		//now this cam is active to be moved where ever the script sends it
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			// Only this branch switches uicamera on.
			uicamera.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 0;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.75f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 0;
			
		}
		else if(newCamNum == 1)
		{
			// Only z and y are written; x_pos 0 and y_rot 0 remain from index 0, which always
			// comes just before 1 in the cycle.
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -4;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 2;
			
		}
		else if(newCamNum == 2)
		{
			// Indices 1 to 3 do not activate cam or set active_cam, relying on index 0 having done
			// so earlier in the cycle.
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 335;
		}
		else if(newCamNum == 3)
		{
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.5f;
			cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 25;
		}
		else if(newCamNum == 4)
		{
			//on-bike view
			active_cam = child_cam;
			// Index 4 turns cam off, and it stays off through index 5 until index 0 turns it back
			// on.
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3(0,1.25f,1);
			child_cam.transform.localEulerAngles = new Vector3(child_cam.transform.localEulerAngles.x,0,0);
			
		}
	}
	
	public void back_camera_enter(){
		// ClampForever holds the clip at its last frame once it ends, so child_cam stays at the
		// clip's end pose. The clip plays only while player_movement.isbreak is true; otherwise
		// child_cam stays where it last was.
		active_cam = child_cam;
		halmet_view_image.SetActive (false);
		cam.SetActive (false);
		child_cam.SetActive (true);
		child_cam.GetComponent<Animation> ().wrapMode = WrapMode.ClampForever;
		if(player_movement.isbreak)
		child_cam.GetComponent<Animation> ().Play ("backCamMovFront");
	}
	public void backTyreCamEnter(){
		// active_cam is not changed, so the stones methods keep addressing the camera chosen
		// before. The clip is stopped first so it cannot override the position set on the next
		// lines.
		cam.SetActive (false);
		child_cam.SetActive (true);
		child_cam.GetComponent<Animation> ().Stop ("backCamMovFront");
		child_cam.transform.localPosition = new Vector3 (0.25f,0.7f,-0.275f);
		child_cam.transform.localEulerAngles = new Vector3(child_cam.transform.localEulerAngles.x,180,0);
	}
	public void backTyreCamExit(){
		// Always returns to cam whatever cam_num holds, and clears the static player_movement.once
		// flag.
		active_cam = cam;
		player_movement.once = false;
		
		halmet_view_image.SetActive (false);
		child_cam.SetActive (false);
		cam.SetActive (true);
	}
	public void back_camera_exit(){
		// The clip is stopped so it no longer drives child_cam, then the cam_num view is applied
		// again. Unlike switch_cam_from_script there is no same-index or intro check; index 0
		// ignores ismove, and index 4 places child_cam at a fixed position instead of playing a
		// clip.
		child_cam.GetComponent<Animation> ().Stop ("backCamMovFront");
            if (cam_num == 0)
            {
                active_cam = cam;		//now this cam is active to be moved where ever the script sends it
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 0;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.75f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 0;
            }
            else if (cam_num == 1)
            {
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);

                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 0;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 0;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -4;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 2;

            }
            else if (cam_num == 2)
            {
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 1.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 335;
            }
            else if (cam_num == 3)
            {
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -1.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 25;
            }
            else if (cam_num == 4)
            {
                active_cam = child_cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(false);
                child_cam.SetActive(true);
                child_cam.transform.localPosition = new Vector3(0, 1.25f, 1);
                child_cam.transform.localEulerAngles = new Vector3(child_cam.transform.localEulerAngles.x, 0, 0);
            }
            else if (cam_num == 5)
            {
                //helmet view
                active_cam = child_cam;
                cam.SetActive(false);
                child_cam.SetActive(true);
                halmet_view_image.SetActive(true);
                child_cam.transform.localPosition = new Vector3(0, 1.4f, 0.55f);
                child_cam.transform.localEulerAngles = new Vector3(child_cam.transform.localEulerAngles.x, 0, 0);
            }
            else if (cam_num == 10)
            {
                //front tyre player
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -0.75f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -2f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 90;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 0;
            }
            else if (cam_num == 11)
            {
                //back tyre player
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -0.75f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -0.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 90;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 0;
            }
            else if (cam_num == 12)
            {
                //left rackdoll
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -1.75f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = 2f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 150;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 13;
            }
            else if (cam_num == 13)
            {
                //right rackdoll
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 1.75f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 0.35f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = 2f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 190;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 347;
            }
            else if (cam_num == 14)
            {
                //over head right rackdoll
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 3;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 1.75f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = 4;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 0;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 200;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 0;
            }
            else if (cam_num == 15)
            {
                //overhead left rackdoll
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = 3;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 2;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -5.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 10;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 315;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 15;
            }
            else if (cam_num == 16)
            {
                //overhead right rackdoll
                active_cam = cam;
                halmet_view_image.SetActive(false);
                cam.SetActive(true);
                child_cam.SetActive(false);
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().race_over = true;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_pos = -3;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_pos = 2.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_mean_pos = -5.5f;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().x_rot = 15;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().y_rot = 35;
                cam.transform.GetComponent<Tilt_and_movement_of_cam>().z_rot = 345;
            }
	}
	public void at_stones(){
		// A Unity object converts to true only when the component exists, so cam's flag is used
		// when present and child_cam_behavior's otherwise. If active_cam has neither component,
		// the second GetComponent returns null and the access throws a NullReferenceException.
		if(active_cam.GetComponent<Tilt_and_movement_of_cam> ())
			active_cam.GetComponent<Tilt_and_movement_of_cam>().at_strones = true;
		else
			active_cam.GetComponent<child_cam_behavior>().at_strones = true;
	}
	public void exit_from_stones(){
		if(active_cam.GetComponent<Tilt_and_movement_of_cam> ())
			active_cam.GetComponent<Tilt_and_movement_of_cam>().at_strones = false;
		else
			active_cam.GetComponent<child_cam_behavior>().at_strones = false;
	}
	/// <summary>
	/// Reads the flag of whichever camera active_cam points at now, so after a view change it can
	/// report a different value than the one written before.
	/// </summary>
	public bool previously_at_stones_or_not(){
		if(active_cam.GetComponent<Tilt_and_movement_of_cam> ())
			return active_cam.GetComponent<Tilt_and_movement_of_cam>().at_strones;
		else
			return active_cam.GetComponent<child_cam_behavior>().at_strones;
	}	
	public void colission(bool follow_rackdoll){
		// active_cam is left unchanged, so the stones methods may still address child_cam while
		// cam renders. The follow component is enabled only when follow_rackdoll is true;
		// otherwise cam keeps its current behaviour.
		cam.SetActive (true);
		child_cam.SetActive (false);
		halmet_view_image.SetActive (false);
		if(follow_rackdoll){
			cam.GetComponent<SmoothFollowCSharp>().enabled = true;
		}
	}
	public void alive_again(){
		// The follow component is turned off first so it no longer moves cam once the stored view
		// is placed below. The table matches play_mode_cam; when cam_num is outside 0 to 7, cam
		// stays active as colission left it, with follow off.
		cam.GetComponent<SmoothFollowCSharp>().enabled = false;
		if(cam_num == 0){
			active_cam = cam;		//now this cam is active to be moved where ever the script sends it
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,1.75f,-0.5f);
		}else if(cam_num == 1){
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,2,-2.5f);
		}else if(cam_num == 2){
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,1.75f,-0.5f);
		}else if(cam_num == 3){
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			cam.transform.localPosition = new Vector3 (0,1.75f,-0.5f);
		}else if(cam_num == 4){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (0,1.25f,1f);
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,0,0);
		}else if(cam_num == 5){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (0.45f,0.5f,0.5f);
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,0,0);
		}else if(cam_num == 6){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (-0.45f,0.5f,0.5f);
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,0,0);
		}else if(cam_num == 7){
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			child_cam.transform.localPosition = new Vector3 (0.0f,1.65f,1.45f);
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x,180,0);
		}
	}
}
