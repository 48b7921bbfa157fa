using UnityEngine;

public class positionCalculator : MonoBehaviour {

	public GameObject[] opponent;
	public GameObject player;
	public int[] tempWps;
	public int[] tempLapNo;
	public int[] tempPos;
	public GameObject tempbike;

	private int count;
	private int secondCount = 1;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		positionCalc();
		
	}

	void positionCalc(){
		
		for (int i=0; i<opponent.Length; i++) {
			// This checks the name, not the tag; an opponent named "Player" keeps its old counts.
			if (opponent [i].name != "Player") {
				tempWps [i] = opponent [i].GetComponent<get_covered_waypoints> ().get_covered_points ();
				tempLapNo [i] = opponent [i].GetComponent<get_covered_laps> ().get_lap_completed ();
			}
		}
		// The player's count goes to the player's own slot, wherever the last sort left it.
		tempWps [ System.Array.IndexOf (opponent, player) ] = player.GetComponent<distance_between_player_position_and_waypoints> ().current;
		bool swapped = true;
		int j = 0;
		// Bubble sort from highest to lowest waypoints; the bikes are swapped along with their
		// counts, so slot order changes every frame.
		while (swapped) {
			swapped = false;
			j++;

			for (int i = 0; i < opponent.Length - j; i++) {
					if (tempWps [i] < tempWps [i + 1]) {
						int temp = tempWps [i];
						tempWps [i] = tempWps [i + 1];
						tempWps [i + 1] = temp;

						tempbike = opponent [i];
						opponent [i] = opponent [i + 1];
						opponent [i + 1] = tempbike;

						swapped = true;
					}

			}
		}

	}
}
