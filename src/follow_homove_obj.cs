/*
 * Makes a bike root trail a hoMove object. Until that object's world x passes this one, the bike
 * waits. Once it does, the code sets the hoMove's speed to 0 and enables Show_turning_heavy on the
 * child "Bike", which takes over the speed. From then on, the root eases toward the object's
 * rotation and x/z position each frame and copies its y exactly.
 */
using UnityEngine;

public class follow_homove_obj : MonoBehaviour 
{
	public GameObject homove_to_follow ;
	private CharacterController cc;
	private hoMove hm;
	private bool start_move ;
	public int bike_num;
	void Start () 
	{
		hm = homove_to_follow.GetComponent<hoMove>();
		start_move = false;
	}
	
	void Update ()
	{
		// start_move makes this hand-over happen once.
		if(homove_to_follow.transform.position.x>transform.position.x && !start_move)
		{
			hm.ChangeSpeed(0);
			start_move = true;
			transform.FindChild("Bike").GetComponent<Show_turning_heavy>().enabled =true;
		}
		if(start_move)
		{
			transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x,homove_to_follow.transform.eulerAngles.x,2*Time.deltaTime),
			                                    Mathf.LerpAngle(transform.eulerAngles.y,homove_to_follow.transform.eulerAngles.y,2*Time.deltaTime),
			                                    Mathf.LerpAngle(transform.eulerAngles.z,homove_to_follow.transform.eulerAngles.z,2*Time.deltaTime));
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,homove_to_follow.transform.position.x,3*Time.deltaTime), 
			                                 homove_to_follow.transform.position.y,
			                                 Mathf.Lerp(transform.position.z,homove_to_follow.transform.position.z,3*Time.deltaTime));

		}



	}

	public int get_bike_num()
	{
		return bike_num;
	}
	
}
