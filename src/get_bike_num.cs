/*
 * Exposes an inspector-set bike number; Start and Update do nothing.
 */
using UnityEngine;

public class get_bike_num : MonoBehaviour 
{
	public int bike_num;
	void Start () 
	{
	
	}
	
	void Update () 
	{
	

	}
	public int return_bike_num()
	{
		return bike_num;
	}
}
