/*
 * Activates the opponents for this scene. In knockout mode, each scene load lowers the shared
 * static count by one, so the first race has 11 opponents. In race mode, the count comes from the
 * Opponents pref. If neither pref is set, the inspector value stays. Random slots are then
 * activated, and the loop retries with i-- for slots that are eliminated or already active.
 */
using UnityEngine;
using UnityEngine.UI;
public class how_many_enemies : MonoBehaviour 
{
	public GameObject[] homove_obj;
	public GameObject[] stand;
	public GameObject[] rankList;
	public int enemy_count;
	private int slot;
	public static int knock_out_opponents_now = 12;
	public Text total_oppoenets_in_ui;
	void Start () 
	{
		if(PlayerPrefs.GetInt("Knock_out",0)==1)
		{
			knock_out_opponents_now--;
			enemy_count = knock_out_opponents_now;
		}
		else if(PlayerPrefs.GetInt("Race",0)==1)
		{
			enemy_count = PlayerPrefs.GetInt("Opponents");
		}
		// Adds one for the player; for example, 11 opponents shows " / 12".
		total_oppoenets_in_ui.text = " / "+(enemy_count+1);
			for(int i=0;i<enemy_count;i++)
			{
				// The loop ends only if at least enemy_count slots are neither eliminated nor
				// active.
				slot = Random.Range(0,homove_obj.Length);
				
				if(!knock_out_markers.get_flag_At(slot))
				{
					if(homove_obj[slot].activeInHierarchy==false)
					{
						homove_obj[slot].SetActive(true);
						stand[slot].SetActive(true);

					}
					else
					{
						i--;
					}
				}
				else
				{
					i--;
				}
			}

	}
	
	void Update () 
	{
	
	}
}
