/*
 * Applies the saved bike choice to this rider. One second after Awake it picks textures and a stat
 * preset from the stored index. It writes steering and speed limits into BikeControl.instance and
 * copies its stats onto the parent's player_movement. Speed, acceleration and turn angle come from
 * the preset, while grass, stone and brake values pass through from the inspector unchanged.
 */
using UnityEngine;

public class bike_attributes : MonoBehaviour {

	
	public int health;
	public int max_speed;
	public int speed_at_grass;
	public int speed_at_strones;
	public int acceleration;
	public int turn_angle ;
	public int normal_break_power;
	public int skid_break_power ;

	public GameObject bike_obj ;
	public GameObject biker_obj;
	public GameObject rackdoll_obj;
	public GameObject ragdoll_bike;

	public Texture[] bike;
	public Texture[] biker;

	public int temp;


	// Use this for initialization

	public void Awake(){

		// Runs one second after Awake, so BikeControl.instance and the parent's player_movement
		// must exist by then.
		Invoke ("attOFbike", 1f);
	}

	
	public void attOFbike(){
		// Defaults to 0 when no bike was saved. Both texture arrays need at least temp+1 entries.
		temp = PlayerPrefs.GetInt ("Play_with_bike", 0);
		rackdoll_obj.GetComponent<Renderer> ().material.mainTexture = biker [temp];
		bike_obj.GetComponent<Renderer> ().material.mainTexture = bike [temp];
		biker_obj.GetComponent<Renderer> ().material.mainTexture = biker [temp];

		ragdoll_bike.GetComponent<Renderer>().material.mainTexture = bike[temp];
		
		// Each later preset raises max_speed, acceleration, turn angle and forward limit while
		// bikeSpeed falls; for example, index 2 gives 110, 10, 90, 250 and bikeSpeed 0.5. An index
		// outside 0–4 matches no preset and keeps the inspector values.
		if (temp == 0) {
			max_speed = 70;
			acceleration = 7;
			turn_angle = 60;
			BikeControl.instance.bikeSpeed = 1f;
			BikeControl.instance.bikeSetting.maxSteerAngle = 30;
			BikeControl.instance.bikeSetting.LimitForwardSpeed=200;
		} else if (temp == 1) {
			max_speed = 85;
			acceleration = 9;
			turn_angle = 75;

			BikeControl.instance.bikeSpeed = 0.75f;
			BikeControl.instance.bikeSetting.maxSteerAngle = 35;
			BikeControl.instance.bikeSetting.LimitForwardSpeed=225;
		} else if (temp == 2){
			max_speed = 110;
			acceleration = 10;
			turn_angle = 90; 
			BikeControl.instance.bikeSpeed = 0.5f;
			BikeControl.instance.bikeSetting.maxSteerAngle = 40;
			BikeControl.instance.bikeSetting.LimitForwardSpeed=250;
		}else if(temp == 3){
			max_speed = 125;
			acceleration = 12;
			turn_angle = 100;
			BikeControl.instance.bikeSpeed = 0.25f;
			BikeControl.instance.bikeSetting.maxSteerAngle = 40;
			BikeControl.instance.bikeSetting.LimitForwardSpeed=275;
		}else if(temp == 4){
			max_speed = 150;
			acceleration = 14;
			turn_angle = 110;
			BikeControl.instance.bikeSpeed = .05f;
			BikeControl.instance.bikeSetting.maxSteerAngle = 45;
			BikeControl.instance.bikeSetting.LimitForwardSpeed=300;
		}
		
		// Each line fetches player_movement from the parent again, so a missing parent or
		// component fails here.
		gameObject.transform.parent.GetComponent<player_movement> ().max_speed = max_speed;
		gameObject.transform.parent.GetComponent<player_movement> ().max_turn_angle = turn_angle;
		gameObject.transform.parent.GetComponent<player_movement> ().max_speed_at_grass = speed_at_grass;
		gameObject.transform.parent.GetComponent<player_movement> ().max_speed_at_stones = speed_at_strones;
		gameObject.transform.parent.GetComponent<player_movement> ().max_acceleration = acceleration;
		gameObject.transform.parent.GetComponent<player_movement> ().break_power = normal_break_power;
		gameObject.transform.parent.GetComponent<player_movement> ().skid_break_intensity = skid_break_power;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
