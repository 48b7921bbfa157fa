/*
 * Holds two inspector fields and an update_needed flag that Start sets true.
 */
using UnityEngine;

public class set_bike_to_start_move : MonoBehaviour 
{
	public float greater_this_this;
	private bool update_needed;
	public bool in_negative_values;
	void Start () 
	{
		update_needed = true;
	
	}
	
	void Update () 
	{
		if(update_needed)
		{
		
		}
	}
}
