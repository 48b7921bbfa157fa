/*
 * Holds one opponent's knockout elimination flag, which starts false and which nothing here clears
 * once set.
 */
using UnityEngine;

public class either_eliminated_or_not : MonoBehaviour 
{
	private bool eliminated_in_knockout;
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public bool this_opponent_eliminated_or_not()
	{
		return eliminated_in_knockout;
	}

	public void this_opponent_is_eliminated()
	{
		eliminated_in_knockout = true;
	}
}
