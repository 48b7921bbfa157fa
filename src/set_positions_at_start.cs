/*
 * Sets up the start grid. At 0.25 s it sizes the set_positions arrays: enemy_count+1 racing bikes,
 * and 12 minus that eliminated. At 1 s it walks all_bikes in order, registering active bikes as
 * racers and inactive ones as eliminated. The player's start rank is its place among the active
 * bikes in array order. The inactive count plus one is shown as the current race number. The array
 * setup must run before registration, and how_many_enemies must already have activated the bikes.
 */
using UnityEngine;
using UnityEngine.UI;
public class set_positions_at_start : MonoBehaviour 
{
	public 	GameObject[] all_bikes;
	private int position;
	public Text player_pos;
	public GameObject obj_with_position_handler_Script;
	private int current_race;
	public GameObject current_race_pallet;
	public Text current_race_num;
	void Start () 
	{
		position = 1;

		Invoke("init_position_Arrays",0.25f);
		Invoke("set_positions",1);
		if(PlayerPrefs.GetInt("Knock_out",0)==1)
		{
			current_race_pallet.SetActive(true);
		}
	}
	
	void Update () 
	{
	
	}

	void init_position_Arrays()
	{
		obj_with_position_handler_Script.GetComponent<set_positions>().initialize_arrays(gameObject.GetComponent<how_many_enemies>().enemy_count+1);
		// For example, 11 opponents gives 12 racing and 0 eliminated; 10 opponents gives 11 and 1.
		obj_with_position_handler_Script.GetComponent<set_positions>().initialize_eleminated_bike_array(12-(gameObject.GetComponent<how_many_enemies>().enemy_count+1));
	}

	void set_positions()
	{
	
		for(int i=0;i<all_bikes.Length;i++)
		{
			if(all_bikes[i].activeInHierarchy)
			{
				obj_with_position_handler_Script.GetComponent<set_positions>().set_positions_at_start_through_func(all_bikes[i]);

				if(all_bikes[i].transform.tag=="Player")
				{
					player_pos.text = ""+position;
					all_bikes[i].GetComponent<determine_position>().set_position_at_start(position);
				}
				// Only active bikes advance position, so inactive entries earlier in the array
				// don't push the player back.
				position++;

			}
			else
			{
				obj_with_position_handler_Script.GetComponent<set_positions>().set_positions_of_eleminated_bikes_at_start_through_func(all_bikes[i]);
				current_race++;
			}

		}
		// Counts every inactive bike. For example, 2 inactive bikes show race 3.
		current_race_num.text = ""+(current_race+1);


	}

}
