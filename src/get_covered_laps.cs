/*
 * Counts a bike's laps. The count starts at 1, and each lap_completed call adds one.
 */
using UnityEngine;

public class get_covered_laps : MonoBehaviour 
{
	public int laps_covered; 

	void Start () 
	{
		laps_covered = 1;
	
	}
	
	void Update () 
	{
	
	}

	public void lap_completed()
	{
		laps_covered++;
	}

	public int get_lap_completed()
	{
		return laps_covered;
	}

}
