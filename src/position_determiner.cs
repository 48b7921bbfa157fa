/*
 * Ranks the active opponents and the player by path progress, highest first, into pos. Start
 * builds the order once. set_positionssssss rebuilds it, writes the player's 1-based rank to the
 * UI, and schedules itself again every 0.5 s. pos has enemy_count+1 slots, so the number of active
 * opponents must not exceed enemy_count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
public class position_determiner : MonoBehaviour 
{
	public GameObject[] opponents;
	public GameObject player;
	public Text 	player_pos;
	Dictionary<GameObject, int> dic ;
	public GameObject[] pos;

	void Start () {
		// Sized for the opponents in the race plus the player.
		pos = new GameObject[gameObject.GetComponent<how_many_enemies>().enemy_count+1];
		dic = new Dictionary<GameObject, int>();
	
		for(int i=0;i<opponents.Length;i++)
		{
			// Only active bikes are ranked. The same GameObject appearing twice in opponents would
			// make Add throw.
			if(opponents[i].activeInHierarchy)
				dic.Add(opponents[i] , opponents[i].GetComponent<get_covered_waypoints>().get_covered_points());
		}

		dic.Add(player,player.GetComponent<distance_between_player_position_and_waypoints>().get_points_covered()); 

		var dictionarysort = dic.OrderByDescending(pair => pair.Value);

		var count = 0;
		foreach(var pair in dictionarysort)
		{
			pos[count] = pair.Key;
			count++;
		}
		// Clearing lets the next update re-add the same keys without a duplicate-key error.
		dic.Clear();

	}
	
	void Update () {
	
	}



	public void set_positionssssss()
	{
	
		for(int i=0;i<opponents.Length;i++)
		{
			if(opponents[i].activeInHierarchy)
			{
				dic.Add(opponents[i] , opponents[i].GetComponent<get_covered_waypoints>().get_covered_points());

			}
		}
		
		dic.Add(player,player.GetComponent<distance_between_player_position_and_waypoints>().get_points_covered()); 
		
		var dictionarysort = dic.OrderByDescending(pair => pair.Value);
		
		var count = 0;
		foreach(var pair in dictionarysort)
		{
			pos[count] = pair.Key;



			if(pair.Key.transform.tag=="Player")
			{
				// count is 0-based; for example, the leader shows 1.
				player_pos.text = ""+(count+1);
			}
			

			count++;
		}
		dic.Clear();
		// Rescheduling here keeps positions updating for as long as this object lives.
		Invoke("set_positionssssss",0.5f);
	}




}
