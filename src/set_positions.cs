/*
 * Ranks all bikes by covered progress once per second and shares the ranking through a static
 * instance. Callers size the arrays with initialize_arrays and fill them through
 * set_positions_at_start_through_func. set_positions_func then reschedules itself, reads each
 * bike's progress, sorts it in descending order into pos and shows the player's 1-based rank. The
 * elimination queries read the last slot of pos.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class set_positions : MonoBehaviour
{

	public Transform center, start;
	public GameObject[] all_bikes;
	public GameObject[] eleminated_bikes;
	public Text player_pos;

	Dictionary<GameObject, float> dic;

	public GameObject[] pos;

	float angle, factor;

	public bool check;
	public static set_positions instance;
	public int index;
	public int player_position;
	public int index_for_eleminated_bikes;
	// Use this for initialization
	void Start()
	{
		instance = this;
		a = start.position - center.position;
		index = 0;
		index_for_eleminated_bikes = 0;
		dic = new Dictionary<GameObject, float>();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void set_positions_func()
	{
		// Scheduling the next run first keeps the loop going even if the body throws. Each outside
		// call starts one more loop.
		Invoke("set_positions_func", 1f);
		for (int i = 0; i < all_bikes.Length; i++)
		{
			float val;


			if (all_bikes[i].transform.tag == "Player")
			{
				val = all_bikes[i].GetComponent<distance_between_player_position_and_waypoints>().get_points_covered();

			}
			else
			{
				val = all_bikes[i].GetComponent<get_covered_waypoints>().get_covered_points();

			}

			// Add throws if the same bike appears twice in all_bikes; the dictionary is emptied
			// after each pass.
			dic.Add(all_bikes[i], val);
		}


		var sortedList = from pair in dic
						 orderby pair.Value descending
						 select pair;

		int j = 0;

		foreach (KeyValuePair<GameObject, float> kvp in sortedList)
		{

			pos[j] = kvp.Key;
			// j is 0-based, so the leader gets rank 1.
			if (kvp.Key.transform.tag == "Player")
			{
				player_pos.text = "" + (j + 1);
				player_position = j + 1;

			}

			j++;
		}
		dic.Clear();


	}



	/// <summary>
	/// Index grows on each call and must stay below the size given to initialize_arrays.
	/// </summary>
	public void set_positions_at_start_through_func(GameObject obj)
	{
		pos[index] = obj;
		all_bikes[index] = obj;
		index++;
	}
	public void set_positions_of_eleminated_bikes_at_start_through_func(GameObject obj)
	{
		eleminated_bikes[index_for_eleminated_bikes] = obj;
		index_for_eleminated_bikes++;
	}



	public void initialize_arrays(int size)
	{
		pos = new GameObject[size];
		all_bikes = new GameObject[size];
	}

	public void initialize_eleminated_bike_array(int size)
	{
		eleminated_bikes = new GameObject[size];
	}

	/// <summary>
	/// True when the player is ranked last.
	/// </summary>
	public bool either_player_eliminated_or_not()
	{
		if (pos[pos.Length - 1].transform.tag == "Player")
			return true;

		return false;
	}
	public string get_eliminated_biker_name()
	{
		return pos[pos.Length - 1].transform.name;
	}
	/// <summary>
	/// Returns the leader's name, or the runner-up's when the player leads.
	/// </summary>
	public string get_ist_biker_name()
	{
		if (pos[0].transform.tag == "Player")
			return pos[1].transform.name;

		return pos[0].transform.name;
	}

	public void set_eliminated_bike()
	{
		int bike_num = pos[pos.Length - 1].GetComponent<get_bike_num>().return_bike_num();
		knock_out_markers.set_eliminated_bike(bike_num);
	}
	public int get_total_bikers_left()
	{
		return pos.Length;
	}


	Vector3 a, b;
	public int get_player_position()
	{
		return player_position;
	}
}
