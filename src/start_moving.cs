/*
 * Starts the race for the listed opponents by enabling their Show_turning_heavy. One second later,
 * it asks set_positions to compute positions.
 */
using UnityEngine;

public class start_moving : MonoBehaviour 
{
	public GameObject[] opponents_bikes; 
	public GameObject position_handler;
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void start_movement()
	{
		for(int i=0;i<opponents_bikes.Length;i++)
		{
			opponents_bikes[i].GetComponent<Show_turning_heavy>().enabled  = true;
		}

		// The 1 s delay lets the bikes begin moving before positions are first computed.
		Invoke("call_func_to_set_positions",1);
	}

	void call_func_to_set_positions()
	{
		position_handler.GetComponent<set_positions>().set_positions_func();
	}
}
