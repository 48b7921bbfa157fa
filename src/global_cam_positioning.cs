/*
 * Places a roadside camera at a list of positions. When the player comes within a position's range
 * above speed 25, it turns the camera on with half-speed slow motion. When the player leaves the
 * range, or is in range but too slow, time returns to normal and the camera moves to the next
 * position, wrapping at the end of the list.
 */
using UnityEngine;

public class global_cam_positioning : MonoBehaviour {

    public Vector3[] positions;

    /// <summary>
    /// Parallel to positions: ranges[i] is the trigger distance for positions[i], so it needs at
    /// least as many entries.
    /// </summary>
    public int[] ranges;

    public Transform player_position;
    public Transform cam_position;
    private player_movement pm;
    private int index;
    
    private bool in_range;
	void Start () {
        index = 0;
        in_range = false;
        cam_position.position = positions[index];

        pm = player_position.gameObject.GetComponent<player_movement>();
    }
	
	void Update () {
        if(Vector3.Distance(cam_position.position,player_position.position) < ranges[index])
        {
            if (pm.current_speed > 25.0f)
            {
                
                // Only the first fast in-range frame sets slow motion; it then lasts until the
                // player leaves the range or slows down.
                if (!cam_position.gameObject.activeInHierarchy)
                {
                    Time.timeScale = 0.5f;
                    in_range = true;

                    cam_position.gameObject.SetActive(true);
                }
            }
            else
            {
                Time.timeScale = 1;
                in_range = false;
                index++;
                index %= positions.Length;
                cam_position.position = positions[index];
                cam_position.gameObject.SetActive(false);
            }
            
        }
        else if(in_range)
        {
            Time.timeScale = 1;
            in_range = false;
            index++;
            index %= positions.Length;
            cam_position.position = positions[index];
            cam_position.gameObject.SetActive(false);
        }
	}
}
