using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles player lap triggers, biker-to-biker crashes, fence contact and respawns.
/// </summary>
public class colission : MonoBehaviour {

	public GameObject orig_player;
	public GameObject rackdoll_obj;
	public GameObject anim_obj;
	public GameObject position_calculator;
	public GameObject sound_obj;
	public GameObject[] ground_collider_objs;

	private player_movement playermove;
	public bool death;
	public bool can_collide;

	private Collider[] colliders;
	private Collider[] ground;
	public static bool isColliding;

	private Vector3 rackdoll_start_position;
	private Vector3 rackdoll_start_rotation;
	public GameObject heavy;


	public GameObject youWon;
	public GameObject cam_handler;

	public int player_Pos;

	private bool trigger_event_called_once;  //To call the triggger enter event once at a time...
	private int Check_point_counter;
	private float health;
	private float bikerHealth;
	public Image health_bar;
	GameObject fence_obj;

	public     static    colission colison;  // to stop in knockout.cs for biker eliminated

	public Text who_got_Knockout;
	public Text WinnerName;
	// Use this for initialization
	void Start () {
	
		colison  = this;
		// Creating a MonoBehaviour with new yields an object that is not attached to any
		// GameObject.
		playermove = new player_movement ();
		colliders = gameObject.GetComponents<Collider> ();
		isColliding = false;
		death = false;
		// The ragdoll root needs a child named Bip01, or this throws.
		rackdoll_start_position =  rackdoll_obj.transform.FindChild("Bip01").transform.localPosition;
		rackdoll_start_rotation = rackdoll_obj.transform.FindChild("Bip01").transform.localEulerAngles;
		youWon.SetActive (false);
		trigger_event_called_once = false;
		health = 1000;
		bikerHealth = 1000;
		can_collide = false;
		// Collisions are ignored for the first 5 seconds of the scene.
		Invoke ("invoked", 5f);
	}

	void invoked(){
		can_collide = true;

	}
	
	// Update is called once per frame
	void Update () {




	}

	                                                 //to set next positin after touching....
	void OnTriggerEnter(Collider obj) {
		//Check wether knock out game mode is on
		//If yes then the game will be stoped

		// Physics messages reach a disabled script too; disabled at the finish, it takes no more.
		if (!enabled) return;
		if (PlayerPrefs.GetInt ("Knock_out", 0) == 1) {
			if (!trigger_event_called_once) {
				trigger_event_called_once = true;
				Invoke ("can_collide_again", 2f);
				// Lap 0 means the first crossing, which starts the race rather than completing a
				// lap.
				if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () == 0) {
					gameObject.GetComponent<distance_between_player_position_and_waypoints> ().race_start ();
				} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().is_lap_completed ()) {
					gameObject.GetComponent<distance_between_player_position_and_waypoints> ().lap_completed ();


					if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().either_covered_all_laps ()) {

						gameObject.GetComponent<player_movement> ().race_complete ();

						if (position_calculator.GetComponent<set_positions> ().either_player_eliminated_or_not ()) {

							//signal UIhander to show eliminated dsisplay;
							//we need the string of eliminated player....
							string who_got_eliminated = position_calculator.GetComponent<set_positions> ().get_eliminated_biker_name ();
							who_got_eliminated += " Got KnockOut";
							GameObject.FindWithTag ("canvas_handle").GetComponent<play_mode_canvas> ().Level_complete_function (true, who_got_eliminated);
								
						} else {

							// Two bikers left with the player not eliminated means the player won
							// the final round.
							if (position_calculator.GetComponent<set_positions> ().get_total_bikers_left () == 2) {
								//you win!!! it means the total number of bikers left are 2

								string You_Won = "Congratulations !!! You Won";
								who_got_Knockout.text = string.Empty;
								youWon.SetActive (true);
								WinnerName.text = PlayerPrefs.GetString ("playerNamee");
								GameObject.FindWithTag ("canvas_handle").GetComponent<play_mode_canvas> ().Level_complete_function (true, You_Won);
							} else {

								//knick out but you did't get out from game because you were not the last one....!																																										
								//get the eliminataed biker
								string who_got_eliminated = position_calculator.GetComponent<set_positions> ().get_eliminated_biker_name ();
								who_got_eliminated += " Got KnockOut...";
								who_got_Knockout.text = who_got_eliminated;
								//Now we need to tell the play_mode_canvas that this biker has got elimiated there would be a popup stating that this ship is eliminated
								// and show the details of the ship that got eliminated
								GameObject.FindWithTag ("canvas_handle").GetComponent<play_mode_canvas> ().Level_complete_function (false, who_got_eliminated);
								// Stores the current leader's name so the next reloaded round can
								// read it.
								who_got_eliminated = position_calculator.GetComponent<set_positions> ().get_ist_biker_name ();
								PlayerPrefs.SetString("at_ist",who_got_eliminated);
								PlayerPrefs.Save();
								//then call eliminate biker function to eliminate one biker  depending upon its position
								position_calculator.GetComponent<set_positions> ().set_eliminated_bike ();
									
							}
						}	

						// Freezes positions, raycasts, lap checks and collisions, so the result
						// cannot change after the finish.
						position_calculator.GetComponent<set_positions> ().enabled = false;    //stop updating the position  and  destroying bikers
						gameObject.GetComponent<regular_raycast> ().enabled = false;    //stop raycast calculation
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().enabled = false; //stop calling the lap completion  function
						gameObject.GetComponent<colission> ().enabled = false;    //stop calculating the collision and death
								
					}
				} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () > 0) {
					
					gameObject.GetComponent<distance_between_player_position_and_waypoints> ().moving_wrong_way ();
				}
				
			}//else not required bacause the trigger will be called after two second as we have just made entry in trigger as true

		
		}else if (PlayerPrefs.GetInt ("Race", 0) == 1) {
			if (!trigger_event_called_once) {
				trigger_event_called_once = true;
				Invoke ("can_collide_again", 2f);
				if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () == 0) {
					gameObject.GetComponent<distance_between_player_position_and_waypoints> ().race_start ();
				} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().is_lap_completed ()) {
					gameObject.GetComponent<distance_between_player_position_and_waypoints> ().lap_completed ();
					
					if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().either_covered_all_laps ()) {
						position_calculator.GetComponent<set_positions> ().enabled = false;
						gameObject.GetComponent<player_movement> ().race_complete ();
						
						

						//disable all the scripts now.. as the player has finished it's race..
						gameObject.GetComponent<regular_raycast> ().enabled = false;
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().enabled = false;
						gameObject.GetComponent<colission> ().enabled = false;
						
						// The position goes to Level_complete_function as a string, but that
						// method reads the rank from set_positions instead.
						int position = position_calculator.GetComponent<set_positions> ().get_player_position ();

						GameObject.FindWithTag ("canvas_handle").GetComponent<play_mode_canvas> ().Level_complete_function (true, "" + position);
						
						
					}
				} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () > 0) {
					
					gameObject.GetComponent<distance_between_player_position_and_waypoints> ().moving_wrong_way ();
					print ("else wrong way");
				}
				
			}


			}

		}

	void can_collide_again(){
		trigger_event_called_once = false;
	}
	void OnCollisionEnter	(Collision obj) {

	if (can_collide && enabled) {
			// The "stones " tag is compared with a trailing space.
			if (obj.transform.tag != "road" && obj.transform.tag != "stones " && obj.transform.tag != "grass") {
			    // Only objects whose parent is tagged Opponents count as biker hits. The hit
			    // object must have Show_turning_heavy.
			    if (obj.transform.tag != "Collider" && obj.transform.tag != "fence" && (obj.transform.parent != null) && obj.transform.parent.tag == "Opponents") {

					// Above speed 40, the faster rider crashes. At or below 40, speeds only get
					// nudged.
					if (transform.GetComponent<player_movement> ().current_speed > 40) {
						if (!death) {

							if (gameObject.GetComponent<player_movement> ().current_speed > obj.transform.GetComponent<Show_turning_heavy> ().speed_now ()) {

								// Disables the first collider during the death animation.
								// Collider_enable turns it back on after the respawn.
								colliders [0].enabled = false;
								anim_obj.GetComponent<Animation> ().Play ("death");
							
								heavy.transform.localRotation = Quaternion.Euler (273, 242, 299);
								heavy.transform.localPosition = new Vector3 (0, 0.1f, 0.01f);
							
								death = true; 
								transform.GetComponent<player_movement> ().death_happned ();

							obj.transform.GetComponent<Show_turning_heavy> ().set_speed_as_hit_by_other_biker (25); 

								// The player respawns 3 seconds after the crash.
								Invoke ("alive_again", 3f);

							} else {

							obj.transform.FindChild ("heavy").GetComponent<Animation> ().Play ("death");
							obj.gameObject.GetComponent<Show_turning_heavy>().death = true;
							obj.gameObject.GetComponent<Show_turning_heavy>().play_anim_normal = true;


							transform.GetComponent<player_movement> ().set_speed_as_being_hit_by_opponent (30);



						}

					}
					} else if (gameObject.GetComponent<player_movement> ().current_speed > obj.transform.GetComponent<Show_turning_heavy> ().speed_now ()) {

						transform.GetComponent<player_movement> ().set_speed_as_being_hit_by_opponent (-15);

						obj.transform.GetComponent<Show_turning_heavy> ().set_speed_as_hit_by_other_biker (25);
					} else {

						transform.GetComponent<player_movement> ().set_speed_as_being_hit_by_opponent (15);

						obj.transform.GetComponent<Show_turning_heavy> ().set_speed_as_hit_by_other_biker (-25);
					}
			}
		}
	}

		if (obj.collider.tag == "fence") {
			fence_obj = obj.collider.gameObject;
			obj.collider.GetComponent<Renderer> ().enabled = true;
		}
		if (obj.transform.tag == "Collider" || obj.transform.tag=="fence") {
			if (!player_movement.isbreak) {
			// While a brake is not held, this flag stops track bending until the collision exits.
			isColliding = true;  // no more track bending after vehicle collide.		

		}
		}
		

	}

	void rendFalse(){
		fence_obj.GetComponent<Renderer> ().enabled = false;
	}


	void OnCollisionStay(Collision obj) {
		if (obj.transform.tag == "Collider" || obj.transform.tag=="fence") {
			if (bikerHealth >= 0) {
				if (transform.GetComponent<player_movement> ().decrease_morespeed_or_not ()) {
				}
			}
			
		}
	}

	void OnCollisionExit	(Collision obj) {
		transform.GetComponent<player_movement> ().no_more_colliding_with_safety_guard ();
		sound_obj.GetComponent<sounds> ().stop_colission_sound ();
		if (obj.transform.tag == "Collider" || obj.transform.tag=="fence") {

			isColliding = false;
		}
	}

	void death_with_colission_or_zero_health(bool	can_alive){
	
	}

	public void show_death_panel(){
		GameObject.FindWithTag ("canvas_handle").GetComponent<play_mode_canvas> ().Game_over_function ();

	}

	/// <summary>
	/// Resets the rider pose, moves to the waypoint-provided respawn pose and re-runs
	/// player_movement.Start.
	/// </summary>
	void alive_again(){
		
		death = false;

		//fix heavy
		heavy.transform.localRotation = Quaternion.Euler (270, 180, 0);
		heavy.transform.localPosition = Vector3.zero;
		transform.position = gameObject.GetComponent<distance_between_player_position_and_waypoints> ().get_position ();
		transform.eulerAngles = gameObject.GetComponent<distance_between_player_position_and_waypoints> ().get_rotation ();
		orig_player.SetActive (true); 
		rackdoll_obj.SetActive (false); 
	
		transform.GetComponent<player_movement> ().Start ();
		Invoke ("Collider_enable", 0);

	}

void alive_again_from_new_position()
{
	
		health = 1;
		death = false;
		transform.position = gameObject.GetComponent<distance_between_player_position_and_waypoints>().get_position();
		transform.eulerAngles = gameObject.GetComponent<distance_between_player_position_and_waypoints>().get_rotation();
		
		orig_player.SetActive(true);
		rackdoll_obj.SetActive(false);
		isColliding = false;
		
		
		transform.GetComponent<player_movement> ().Start ();
		Invoke ("Collider_enable", 0);
	}

	void Collider_enable(){
		
		// Needs at least two Collider components on this object.
		colliders [0].enabled = true;
		colliders [1].enabled = true;
		
	}
}
