using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the stop_run animation when the race ends.
/// </summary>
public class play_animations : MonoBehaviour {
	
	public GameObject anim_obj;
	
	bool check_point_objective_status;
	bool Star_objective_status;
	
	public Text star_collected_text;
	public Text total_star_text;
	public Text checkbox_collected_text;
	public Text total_checkbox_text;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void race_over_anim(){
		
		// The animation component must contain a clip named stop_run.
		anim_obj.GetComponent<Animation> ().Play ("stop_run");
	}
	
}
