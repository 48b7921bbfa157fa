/*
 * Counts progress as the number of times the sibling hoMove's currentPoint changes. Because prev
 * starts at -1, the first Update already counts the starting point, so an unmoved bike reads 1.
 */
using UnityEngine;

public class get_covered_waypoints : MonoBehaviour 
{
	public int prev;
	public int covered_points;
	private hoMove hm;
	void Start () 
	{
		hm = GetComponent<hoMove>();
		prev = -1;
		covered_points = 0;
	
	}
	
	void Update () 
	{
		if(prev!=hm.currentPoint)
		{
			prev = hm.currentPoint;
			covered_points++;
		}
	
	}

	public int get_covered_points()
	{
		return covered_points;
	}

}
