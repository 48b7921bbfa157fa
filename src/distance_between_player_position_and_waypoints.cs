/*
 * Tracks a player's progress around a track whose waypoints are the ordered children of
 * waypoint_parent, and derives lap progress and a wrong-way warning from it. Each frame, Update
 * compares the player with the target waypoint at index current. Reaching it advances the index;
 * facing against it while near steps the index back and flags the wrong direction; otherwise a
 * delayed scan jumps to the nearest waypoint. points_covered counts waypoints across laps so it
 * can be compared with a 90% lap threshold. The intended call order is race_start, then
 * is_lap_completed polled and confirmed with lap_completed, then either_covered_all_laps.
 */
using UnityEngine;
using UnityEngine.UI;
public class distance_between_player_position_and_waypoints : MonoBehaviour {
    
    public GameObject waypoint_parent;
    public GameObject wrong_way;
    public GameObject cam_handler;
    public GameObject race_over_obj;

    public GameObject left_turn_45;
    public GameObject right_turn_45;
    public GameObject left_turn_90;
    public GameObject right_turn_90;
    public GameObject left_turn_180;
    public GameObject right_turn_180;

    public GameObject current_waypoint;
    /// <summary>
    /// Distance in world units within which the target waypoint counts as reached; twice this is
    /// the range for stepping back when facing the wrong way.
    /// </summary>
    public int threshold;
    public int current_lap;
    public int total_laps;
    /// <summary>
    /// Waypoints passed over all laps, e.g. target index 10 on lap 2 of a 245-waypoint track gives
    /// 10 + 245 * 1 = 255.
    /// </summary>
    public int points_covered;

    private bool right_direcion;
    public int current;
    public int total_waypoints;
    public int points_to_cover;
    /// <summary>
    /// Makes Update schedule the delayed nearest-waypoint scan once instead of every frame; cleared
    /// whenever a waypoint is reached or stepped back from.
    /// </summary>
    private bool invoked_one_time = false;
    /// <summary>
    /// Each flag remembers whether its arrow is shown, so SetActive is called only when the state
    /// changes.
    /// </summary>
    private bool in_45dgree_turn_left = false;
    private bool in_45dgree_turn_right = false;
    private bool in_90dgree_turn_left = false;
    private bool in_90dgree_turn_right = false;
    private bool in_180dgree_turn_left = false;
    private bool in_180dgree_turn_right = false;
    private player_movement pm;

    /// <summary>
    /// Kept apart from current_lap, which race_start and moving_wrong_way also change.
    /// </summary>
    private int laps_completed = 0;
    public Text current_lap_text;
    public bool show_turn_indigator;

    void Start () {
        // Static access is null until this Start runs; if several instances start, the last one
        // wins.
        instance = this;
        current = 1;
        right_direcion = true;
        points_covered = 0;
        total_waypoints = waypoint_parent.transform.childCount;
        invoked_one_time = false;
        pm = gameObject.GetComponent<player_movement>();
        // 90% of the waypoint count, truncated: 245 waypoints gives 220.5, stored as 220.
        points_to_cover = ((int)((total_waypoints / 100f) * 90f));
        laps_completed = 0;
        // Stays 0 until race_start raises it to 1.
        current_lap = 0;
        // Lap count saved by the mode menu (1 for knock-out, 2 for race), default 1.
        total_laps = PlayerPrefs.GetInt("Laps", 1);
        
    }

    void Update () {
        // Refreshed every frame so other objects can read the current target.
        current_waypoint = waypoint_parent.transform.GetChild(current).gameObject;
        if (Vector3.Distance (transform.position, waypoint_parent.transform.GetChild (current).position) < threshold) {
            if (Vector3.Angle (transform.root.forward, waypoint_parent.transform.GetChild (current).forward) < 180) {
                if (current > 2) {
                    // Skipped for indices 0 to 2; before race_start, current_lap is 0, so this
                    // subtracts a whole lap and gives a negative value.
                    points_covered = (current + (total_waypoints * (current_lap - 1)));
                }
                if (current < 244) {
                    current++;
                } else {
                    current = 0;
                }
                // Keeps the index inside the child count, e.g. on a 200-waypoint track index 199
                // becomes 200 and wraps to 0.
                current = current % total_waypoints;
                right_direcion = true;
            }           
            // The target was confirmed, so any pending rescan is dropped.
            CancelInvoke("invoked_func_to_calculate_distance");
            invoked_one_time = false;
        } else if (Vector3.Angle (transform.root.forward, waypoint_parent.transform.GetChild (current).forward) > 120) {
            if (Vector3.Distance (transform.position, waypoint_parent.transform.GetChild (current).position) < (threshold * 2)) {
                // Steps the target back one waypoint; -1 wraps to the last child.
                current--;
                if (current == -1) {
                    current = total_waypoints - 1;
                }
                // Progress is reduced by one but never goes below zero.
                if (points_covered > 0) {
                    points_covered--;
                }
                right_direcion = false;
                CancelInvoke("invoked_func_to_calculate_distance");
                invoked_one_time = false;
            } else {
                // Facing backwards but farther than twice the threshold: rescan for the nearest
                // waypoint immediately, on every such frame.
                invoked_func_to_calculate_distance ();                
            }
        } else {
            // Neither reached nor reversed: hide the warning and queue one rescan 1.5 seconds
            // later.
            wrong_way.SetActive (false);
            if (!invoked_one_time) {
                invoked_one_time = true;                
                Invoke ("invoked_func_to_calculate_distance", 1.5f);
            }
        }
        // Runs after the branches above, so a false right_direcion shows the warning again even
        // after the last branch hid it; while the player is dead the warning is left as it is.
        if (!pm.is_player_dead()) {
            if (right_direcion) {
                wrong_way.SetActive (false);
            } else {
                wrong_way.SetActive (true);
            }
        }        

        if (show_turn_indigator) {
            if (right_direcion) {
                // Each strict pair admits one index, e.g. > 16 && < 18 is only 17, so this arrow
                // shows only while the target is 17, 28, 68 or 130.
                if (current> 16 && current < 18 || (current > 27 && current < 29 || (current > 67 && current < 69 || (current > 129 && current < 131)))) {
                    if (!in_45dgree_turn_right) {
                        in_45dgree_turn_right = true;
                        right_turn_45.SetActive(true);
                    }
                }else if (in_45dgree_turn_right) {
                    in_45dgree_turn_right = false;
                    right_turn_45.SetActive(false);
                }

                if (current > 156 && current < 158) {
                    if (!in_45dgree_turn_left) {
                        in_45dgree_turn_left = true;
                        left_turn_45.SetActive(true);
                    }
                }else if (in_45dgree_turn_left) {
                    in_45dgree_turn_left = false;
                    left_turn_45.SetActive(false);
                }

                if (current > 46 && current < 48 || (current > 85 && current < 87 || (current > 204 && current < 206 || (current > 217 && current < 219)))) {
                    if (!in_90dgree_turn_right) {
                        in_90dgree_turn_right = true;
                        right_turn_90.SetActive(true);
                    }

                }else if (in_90dgree_turn_right) {
                    in_90dgree_turn_right = false;
                    right_turn_90.SetActive(false);
                }

                if (current > 101 && current < 103) {
                    if (!in_90dgree_turn_left) {
                        in_90dgree_turn_left = true;
                        left_turn_90.SetActive(true);
                    }
                }else if (in_90dgree_turn_left) {
                    in_90dgree_turn_left = false;
                    left_turn_90.SetActive(false);
                }

                if (current > 163 && current < 165) {
                    if (!in_180dgree_turn_right) {
                        in_180dgree_turn_right = true;
                        right_turn_180.SetActive(true);
                    }
                }else if (in_180dgree_turn_right) {
                    in_180dgree_turn_right = false;
                    right_turn_180.SetActive(false);
                }

                if (current > 189 && current < 191) {
                    if (!in_180dgree_turn_left) {
                        in_180dgree_turn_left = true;
                        left_turn_180.SetActive(true);
                    }
                } else if (in_180dgree_turn_left) {
                    in_180dgree_turn_left = false;
                    left_turn_180.SetActive(false);
                }

            } else {
                // While moving the wrong way, every arrow is hidden and every flag is cleared on
                // each frame.
                in_45dgree_turn_left = false;
                in_45dgree_turn_right = false;
                in_90dgree_turn_left = false;
                in_90dgree_turn_right = false;
                in_180dgree_turn_left = false;
                in_180dgree_turn_right = false;
                left_turn_45.SetActive(false);
                right_turn_45.SetActive(false);
                left_turn_90.SetActive(false);
                right_turn_90.SetActive(false);
                right_turn_180.SetActive(false);
                left_turn_180.SetActive(false);
            }
        }

    }


    void invoked_func_to_calculate_distance(){
        // Scans only above speed 5; dist starts at 1000, so farther waypoints are ignored and
        // current stays unchanged if none is closer; on ties the lower index is kept.
        if (pm.current_speed > 5) {
            float dist = 1000;
            for (int i = 0; i < total_waypoints; i++) {
                if (Vector3.Distance(transform.position, waypoint_parent.transform.GetChild(i).position) < dist) {
                    dist = Vector3.Distance(transform.position, waypoint_parent.transform.GetChild(i).position);
                    current = i;
                }
            }
           
        }
    }

    // Return the current waypoint number.
    public int get_waypoint() {
        return current;
    }

    //Return the position of the current waypoint number
    public Vector3 get_position() {
        return waypoint_parent.transform.GetChild(current).position;
    }

    // Return the rotation of the current waypoint number
    public Vector3 get_rotation (){
        // Angles are local, relative to waypoint_parent.
        return waypoint_parent.transform.GetChild(current).localEulerAngles;
    }

    //Return the current state of motion of the biker. Right direction with respect to waypoints return true. 
    public bool direction(){
        return right_direcion;
    }

    //Return the waypoints covered by the player on current track.
    public int get_points_covered () {
        return points_covered;
    }

    /// <summary>
    /// True once progress passes 90% of the current lap. This method only reports. The caller
    /// confirms with lap_completed.
    /// </summary>
    public bool is_lap_completed () {
        // With 245 waypoints on lap 2, this becomes true once points_covered exceeds 220 + 245 =
        // 465.
        if ((points_covered > points_to_cover + total_waypoints * (current_lap - 1)) ) {
            return true;
        }
        return false;
    }

    //Lap completed function is to confirm the completion of the Lap.
    public void lap_completed () {        
        // Sets progress to an exact lap boundary before the lap number rises, e.g. after lap 1 of
        // 245 waypoints it is 245, the baseline the lap-2 formula in Update builds on.
        points_covered = (total_waypoints * current_lap);
        laps_completed++;
        current_lap++;
        current_lap_text.text = "" + current_lap;
    }

    //After completing every track call this function to confirm the compeltion of all laps.
    public bool either_covered_all_laps () {
        // With Laps set to 2, this becomes true after the second lap_completed call.
        if (laps_completed >= total_laps) {
            return true;
        }
        return false;
    }

    //return current lap to handle the points_covered as required.
    public int return_current_lap () {        
        return current_lap;
    }

    //in a Race call it when start to handle the points covered;
    public void race_start (){
        current_lap++;
    }

    //if going wrong way in a race handle the points covered by current lap one.
    public void moving_wrong_way () {
        // Has no lower bound, so repeated calls can take current_lap below zero.
        current_lap--;
    }
    
    public static distance_between_player_position_and_waypoints instance;
}
