/*
 * Drives one AI opponent bike along the path of the hoMove on its parent. Start widens the first
 * entry of each Vector2 range array according to knockout mode, level name and a static counter,
 * then rolls this bike's own top speed, acceleration, turn speeds, braking rates and lateral error
 * from those ranges. Each frame, Update reads the current waypoint's name to choose a light turn,
 * a sharp turn or a straight, pushes the new speed through hoMove.ChangeSpeed, and eases the
 * bike's local x offset and z lean. When enemy_colission_detection sets death, the bike slows to
 * zero and plays back_to_bike; play_slow_run_anim then clears death and re-enables the
 * BoxCollider.
 */
using UnityEngine;

public class Show_turning_heavy : MonoBehaviour 
{
	public Light brakeLight;
	public GameObject anim_obj;
	public bool death ;
	public bool play_anim_normal;
	private GameObject way_point;
	private hoMove	 hm;
	private float current_speed ;
	private float max_speed ;
	private float accelration;
	private float sharp_turn_speed;
	private float sharp_turn_de_acceleration;
	private float light_turn_speed;
	private float light_turn_de_acceleration;
	private float percent_error;
	public Vector2[] random_speed;
	public Vector2[] random_acc;
	public Vector2[] random_sharp_speed;
	public Vector2[] random_sharp_de_acc;
	public Vector2[] random_light_speed;
	public Vector2[] random_light_acc;
	public Vector2[] random_error;
	private Vector3 temp;
	private bool bridge = false;
	private float move_x;
	/// <summary>
	/// Static, so one count is shared by every instance and survives scene loads. It caps the speed
	/// boost at the first 7 bikes that ask for it, and no shown code resets it.
	/// </summary>
	public static int set_2_fast_biker;
	void Start () 
	{
		// Timers run from this component's Start: the rigidbody is locked at 18 s, and collision
		// handling is switched on at 30 s.
		Invoke("Rigidbody_freeze",18);
		Invoke("Active_Enemy_Collision",30);
		// Update calls hm every frame, so this script needs a parent that carries a hoMove.
		hm = this.transform.parent.GetComponent<hoMove>();
		cc = GetComponent<CharacterController>();
		movement_in_x = 0.0f;
		move_x = transform.localPosition.x;
		// Thirds the top-speed range before any boost is added. For example, (30,60) becomes
		// (10,20), and a +15/+20 boost then gives (25,40).
		random_speed[0].x/=3.0f;
		random_speed[0].y/=3.0f;
		// In knockout mode, the bike whose parent name matches the stored "at_ist" string always
		// gets the boost and does not use up a counter slot. Other bikes need a free slot.
		if(PlayerPrefs.GetInt("Knock_out",0)==1)
		{
			if(PlayerPrefs.GetString("at_ist",null)==gameObject.transform.parent.name)
			{
				random_speed[0].x+=15;
				random_speed[0].y+=20;
				random_acc[0].x+=6;
				random_acc[0].y+=8;

				random_sharp_speed[0].x+=15;
				random_sharp_speed[0].y+=25;

				random_light_speed[0].x+=15;
				random_light_speed[0].y+=25;

				random_light_acc[0].x=10;
				random_light_acc[0].y=15;
			}
			else
			{
				if(set_2_fast_biker<7)
				{
					set_2_fast_biker++;

					// A level name not listed below still uses up a counter slot but adds no
					// boost.
					if(Application.loadedLevelName=="Level_1")
					{
						random_speed[0].x+=15;
						random_speed[0].y+=20;
						random_acc[0].x+=6;
						random_acc[0].y+=8;
						
						random_sharp_speed[0].x+=15;
						random_sharp_speed[0].y+=25;
						
						random_light_speed[0].x+=15;
						random_light_speed[0].y+=25;
						
						random_light_acc[0].x=10;
						random_light_acc[0].y=15;
					}
					else if(Application.loadedLevelName=="Level_2")
					{
						random_speed[0].x+=20;
						random_speed[0].y+=30;
						random_acc[0].x+=6;
						random_acc[0].y+=8;
						
						random_sharp_speed[0].x+=15;
						random_sharp_speed[0].y+=25;
						
						random_light_speed[0].x+=15;
						random_light_speed[0].y+=25;
						
						random_light_acc[0].x=10;
						random_light_acc[0].y=15;
					}
					else if(Application.loadedLevelName=="Level_3" || Application.loadedLevelName=="Level_0")
					{
						random_speed[0].x+=25;
						random_speed[0].y+=35;
						random_acc[0].x+=6;
						random_acc[0].y+=8;

						random_sharp_speed[0].x+=15;
						random_sharp_speed[0].y+=25;
						
						random_light_speed[0].x+=15;
						random_light_speed[0].y+=25;
						
						random_light_acc[0].x=10;
						random_light_acc[0].y=15;
					}
					else if(Application.loadedLevelName=="Level_4")
					{
						
						random_speed[0].x+=35;
						random_speed[0].y+=45;
						random_acc[0].x+=6;
						random_acc[0].y+=8;
						
						random_sharp_speed[0].x+=15;
						random_sharp_speed[0].y+=25;
						
						random_light_speed[0].x+=15;
						random_light_speed[0].y+=25;
						
						random_light_acc[0].x=10;
						random_light_acc[0].y=15;
					}
				}
			}
		}
		else
		{
			// Outside knockout mode the boost is the same on every level, with smaller turn-speed
			// increases than in the knockout branches.
			if(set_2_fast_biker<7){
				set_2_fast_biker++;
				
				random_speed[0].x+=15;
				random_speed[0].y+=20;
				random_acc[0].x+=6;
				random_acc[0].y+=8;
				
				random_sharp_speed[0].x+=10;
				random_sharp_speed[0].y+=12;
				
				random_light_speed[0].x+=12;
				random_light_speed[0].y+=15;
				
				random_light_acc[0].x=10;
				random_light_acc[0].y=15;
			}

		}

		
		// Each value is drawn once per bike, so bikes with the same ranges still drive
		// differently.
		max_speed = Random.Range (random_speed[0].x,random_speed[0].y);			 
		accelration = Random.Range (random_acc[0].x,random_acc[0].y);			 
		 
		sharp_turn_speed = Random.Range (random_sharp_speed[0].x,random_sharp_speed[0].y);			 
		sharp_turn_de_acceleration = Random.Range (random_sharp_de_acc[0].x,random_sharp_de_acc[0].y);			 
	
		light_turn_speed = Random.Range (random_light_speed[0].x,random_light_speed[0].y);			 
		light_turn_de_acceleration = Random.Range (random_light_acc[0].x,random_light_acc[0].y);			 

		percent_error = Random.Range (random_error[0].x,random_error[0].y);			 
	
		anim_obj.GetComponent<Animation>().Play("start_run");
		// The bike stays in start_run for the clip's length, then switches to slow_run.
		Invoke("play_slow_run_anim",anim_obj.GetComponent<Animation>()["start_run"].length);

	}
	void play_slow_run_anim()
	{
		// Runs both after the start clip and after a crash recovery. Clearing death here resumes
		// normal driving in Update.
		death = false;
		anim_obj.GetComponent<Animation>().Play("slow_run");
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	 
	void Update()
	{
		way_point = hm.get_current_way_point();
		// Speed is re-read from hoMove every frame, so outside changes such as
		// set_speed_as_hit_by_other_biker take effect on the next frame.
		current_speed= hm.speed;
		if(!death)
		{
			if(way_point.transform.name=="l_l")
			{
				// Above the light-turn speed, the bike brakes at half the rolled rate. For
				// example, a rate of 10 at deltaTime 0.02 takes off 0.1 per frame, and the brake
				// light eases toward 4. At or below that speed, the bike accelerates at twice its
				// rate.
				if(current_speed>light_turn_speed)
				{
					current_speed-= light_turn_de_acceleration*Time.deltaTime/2.0f;
					brakeLight.intensity = Mathf.Lerp(brakeLight.intensity,4,0.25f);
					hm.ChangeSpeed(current_speed);
				}
				else
				{
					current_speed+= accelration*2.0f*Time.deltaTime;
					hm.ChangeSpeed(current_speed);
				}
				// Each frame closes a share of about 1.25×deltaTime of the gap to the left lane
				// offset, plus the bike's personal error.
				movement_in_x = Mathf.Lerp(transform.localPosition.x,1.25f+percent_error,1.25f*Time.deltaTime);
				rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z,25,4*Time.deltaTime);
			}
			else if(way_point.transform.name=="l_r")
			{
				if(current_speed>light_turn_speed)
				{
					current_speed-= light_turn_de_acceleration*Time.deltaTime/2.0f;
					brakeLight.intensity = Mathf.Lerp(brakeLight.intensity,4,0.25f);
					hm.ChangeSpeed(current_speed);
				}
				else
				{
					current_speed+= accelration*2.0f*Time.deltaTime;
					hm.ChangeSpeed(current_speed);
				}
				movement_in_x = Mathf.Lerp(transform.localPosition.x,-1.25f-percent_error,1.25f*Time.deltaTime);
				// 335 is -25 degrees; LerpAngle takes the short way round through 0.
				rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z,335,4*Time.deltaTime);
			}
			else if(way_point.transform.name=="s_l")
			{
				if(current_speed>sharp_turn_speed)
				{
					// *2 and /2 cancel, so sharp turns brake at the full rolled rate, twice the
					// light-turn share, with a brighter brake light.
					current_speed-= sharp_turn_de_acceleration*2*Time.deltaTime/2.0f;
					brakeLight.intensity = Mathf.Lerp(brakeLight.intensity,8,0.25f);
					
					hm.ChangeSpeed(current_speed);
				}
				else
				{
					current_speed+= accelration*2.0f*Time.deltaTime;
					
					hm.ChangeSpeed(current_speed);
				}
				movement_in_x = Mathf.Lerp(transform.localPosition.x,3.5f+percent_error,1.25f*Time.deltaTime);
				rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z,45,4*Time.deltaTime);
			}
			else if(way_point.transform.name=="s_r")
			{
				if(current_speed>sharp_turn_speed)
				{
					current_speed-= sharp_turn_de_acceleration*2*Time.deltaTime/2.0f;
					brakeLight.intensity = Mathf.Lerp(brakeLight.intensity,8,0.25f);
					
					hm.ChangeSpeed(current_speed);

				}
				else
				{
					current_speed+= accelration*2.0f*Time.deltaTime;
					
					hm.ChangeSpeed(current_speed);

				}
				movement_in_x = Mathf.Lerp(transform.localPosition.x,-3.5f-percent_error,1.25f*Time.deltaTime);
				rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z,315,4*Time.deltaTime);
			}
			else
			{
				// On straights the bike only speeds up; if it is already above max_speed, it keeps
				// its speed rather than braking.
				if(current_speed<max_speed)
				{
					current_speed+= accelration*2.0f*Time.deltaTime;
					
					hm.ChangeSpeed(current_speed);
				}
				brakeLight.intensity = Mathf.Lerp(brakeLight.intensity,0,0.1f);
				// Drifts back to the local x it had at Start, at a slower rate than in the turns.
				movement_in_x = Mathf.Lerp(transform.localPosition.x,move_x,0.5f*Time.deltaTime);
				rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z,0,4*Time.deltaTime);

			}
			// Only the z lean and the x offset are written; the other axes are copied from the
			// current transform.
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,rotation_in_z);
			transform.localPosition = new Vector3(movement_in_x,transform.localPosition.y,transform.localPosition.z);

		}
		else
		{
			// Disabling the collider while down stops new collisions from setting death again.
			transform.localEulerAngles = Vector3.zero;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			death_happned();
		}
	}
	private float movement_in_x;
	private float rotation_in_z;


	/// <summary>
	/// Called every frame while death is true. It slows at twice the sharp-turn braking rate until
	/// speed is no longer positive, then holds speed at 0.
	/// </summary>
	void death_happned()
	{
		if(current_speed>0)
		{
			current_speed-= sharp_turn_de_acceleration*2*Time.deltaTime;
			hm.ChangeSpeed(current_speed);
		}
		else
		{
			hm.ChangeSpeed(0.0f);
			// The enabled check stops back_to_bike from being restarted every frame while it is
			// playing.
			if(anim_obj.GetComponent<Animation>()["back_to_bike"].enabled==false)
			{
				if(play_anim_normal)
				{
					anim_obj.GetComponent<Animation>()["back_to_bike"].speed = 1;
					anim_obj.GetComponent<Animation>().Play("back_to_bike");
					
					Invoke("play_slow_run_anim",anim_obj.GetComponent<Animation>()["back_to_bike"].length);
				}
				else
				{
					// Slow recovery plays the clip at half speed, so the wait before slow_run is
					// doubled to match.
					anim_obj.GetComponent<Animation>()["back_to_bike"].speed = 0.5f;
					anim_obj.GetComponent<Animation>().Play("back_to_bike");

					Invoke("play_slow_run_anim",(anim_obj.GetComponent<Animation>()["back_to_bike"].length*2.0f));
				}
			}
		}
	}


	private CharacterController cc ;

	/// <summary>
	/// Returns the speed last read or set in Update, not a fresh read from hoMove.
	/// </summary>
	public float speed_now()
	{
		return current_speed;
	}

	/// <summary>
	/// Adds s (negative s slows the bike) only if speed minus |s| stays above 5; otherwise speed is
	/// set to exactly 5. For example, 40 with -25 gives 15, and 28 with +25 gives 5, because
	/// 28-25=3.
	/// </summary>
	public void set_speed_as_hit_by_other_biker(int s)
	{
		if((hm.speed-Mathf.Abs(s))>5.0f)
			hm.speed+=s;
		else
			hm.speed=5;
	}

	void Active_Enemy_Collision()
	{
		transform.GetComponent<enemy_colission_detection>().enabled = true;
	}

	void Rigidbody_freeze()
	{
		transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
	}
}
