using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the lap total as "/ N"; 1 if no lap count has been saved.
/// </summary>
public class set_laps : MonoBehaviour {

	// Use this for initialization
	void Start () {

        gameObject.GetComponent<Text>().text = "/ " + PlayerPrefs.GetInt("Laps", 1);
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
