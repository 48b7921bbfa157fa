/*
 * Keeps a running race position for one bike by comparing it with the other bikes in the bike
 * array. Each frame, for every other active bike within 100 units, the dot product of this bike's
 * forward axis with the vector to that bike shows whether that bike is behind or ahead. The
 * counter drops by one when a bike first falls behind and rises again when it gets more than 5
 * units ahead. i_am_fd_to_bike records which side was last counted, so each pass counts once.
 * set_position_at_start seeds the counter. The player's copy shows the counter in a UI Text and
 * handles wrong-way riding, and counted passes can spawn live-update reports.
 */
using UnityEngine;
using UnityEngine.UI;
public class determine_position : MonoBehaviour
{
    /// <summary>
    /// All racers; this_gameobject_at is this bike's own index in the array and is skipped.
    /// </summary>
    public GameObject[] bike;
    /// <summary>
    /// Parallel to bike: true once bike j has been counted as passed. It must be at least as long
    /// as bike.
    /// </summary>
    public bool[] i_am_fd_to_bike;
    public int this_gameobject_at;
    /// <summary>
    /// Lower is better: passing a bike decrements it. It stays 0 until set_position_at_start is
    /// called.
    /// </summary>
    int pos;
    Vector3 forward;
    Vector3 toOther;
    public GameObject gameobjest_with_position_determiner_script;
    how_many_enemies hme;
    distance_between_player_position_and_waypoints right_way_or_not;
    bool set_position_at_parent_object;
    GameObject player;

    public bool is_player;
    public Text Determine_player_position_in_canvas;

    public bool live_update_reqq;
    public GameObject live_update_prefeb;
    public GameObject live_update_prefeb_parent;
    bool call_wrong_way_position_invertor_function_once;
    // Use this for initialization
    void Start()
    {
        if (!is_player)
            hme = this.gameObject.transform.parent.GetComponent<how_many_enemies>();
        else
        {
            hme = gameobjest_with_position_determiner_script.transform.GetComponent<how_many_enemies>();
            // Only the player reads a wrong-way detector; opponents never touch right_way_or_not.
            right_way_or_not = this.gameObject.GetComponent<distance_between_player_position_and_waypoints>();

        }
        set_position_at_parent_object = false;
        // Used only to measure distance for live-update reports.
        player = GameObject.FindWithTag("Player");
        call_wrong_way_position_invertor_function_once = false;

    }

    // Update is called once per frame
    void Update()
    {
        for (int j = 0; j < bike.Length; j++)
        {
            if (bike[j].activeInHierarchy && this_gameobject_at != j)
            {
                // Bikes more than 100 units apart are ignored, so a pass is counted only once they
                // come close.
                if (Vector3.Distance(this.transform.position, bike[j].transform.position) <= 100)
                {
                    // TransformDirection only rotates the unit forward vector, so the dot product
                    // equals the other bike's distance along this heading. For example, 8 means 8
                    // units ahead and -3 means 3 units behind.
                    forward = transform.TransformDirection(Vector3.forward);
                    toOther = bike[j].transform.position - this.transform.position;

                    if (is_player)
                    {
                        // When direction() is true, passing and being passed both count; otherwise
                        // only being passed does.
                        if (right_way_or_not.direction() == true)
                        {
                            // Re-arms the one-time recount for the next time direction() turns
                            // false.
                            call_wrong_way_position_invertor_function_once = false;
                            if (Vector3.Dot(forward, toOther) < 0)
                            {
                                if (i_am_fd_to_bike[j] == false)
                                {
                                    pos--;
                                    i_am_fd_to_bike[j] = true;
                                    if (live_update_reqq)
                                    {
                                        // Each counted pass spawns a report under
                                        // live_update_prefeb_parent; passing false to SetParent
                                        // keeps the prefab's local layout.
                                        GameObject _go = Instantiate(live_update_prefeb) as GameObject;
                                        _go.transform.SetParent(live_update_prefeb_parent.transform, false);
                                        // Distance to the player is reported only when neither
                                        // bike is the player. The cast truncates it, so 42.7
                                        // becomes 42.
                                        if (this.gameObject.tag != "Player" && bike[j].transform.tag != "Player")
                                        {
                                            int dist = (int)Vector3.Distance(player.transform.position, this.gameObject.transform.position);
                                            _go.GetComponent<Cross_Status_report>().set_param(this.gameObject.name, bike[j].transform.name, "" + dist);

                                        }
                                        else
                                        {
                                            _go.GetComponent<Cross_Status_report>().set_param(this.gameObject.name, bike[j].transform.name, "");

                                        }
                                    }
                                }



                            }

                            else if (Vector3.Dot(forward, toOther) > 5)
                            {
                                // Requiring more than 5, not just more than 0, leaves a dead zone
                                // so a bike running alongside doesn't flip the count every frame.
                                if (i_am_fd_to_bike[j] == true)
                                {
                                    pos++;
                                    i_am_fd_to_bike[j] = false;
                                }
                            }
                        }
                        else
                        {
                            if (Vector3.Dot(forward, toOther) > 5)
                            {
                                if (i_am_fd_to_bike[j] == true)
                                {
                                    pos++;
                                    i_am_fd_to_bike[j] = false;
                                }
                            }
                            // The recount runs on the first wrong-way frame in which some active
                            // bike is within 100 units.
                            if (call_wrong_way_position_invertor_function_once == false)
                            {
                                call_wrong_way_position_invertor_function_once = true;
                                call_once_after_wrongway();
                            }
                        }
                    }

                    else
                    {

                        // Opponents follow the same rules with no wrong-way check.
                        if (Vector3.Dot(forward, toOther) < 0)
                        {
                            if (i_am_fd_to_bike[j] == false)
                            {
                                pos--;
                                i_am_fd_to_bike[j] = true;
                                if (live_update_reqq)
                                {
                                    GameObject _go = Instantiate(live_update_prefeb) as GameObject;

                                    _go.transform.SetParent(live_update_prefeb_parent.transform, false);
                                    if (this.gameObject.tag != "Player" && bike[j].transform.tag != "Player")
                                    {
                                        int dist = (int)Vector3.Distance(player.transform.position, this.gameObject.transform.position);
                                        _go.GetComponent<Cross_Status_report>().set_param(this.gameObject.name, bike[j].transform.name, "" + dist);

                                    }
                                    else
                                    {
                                        _go.GetComponent<Cross_Status_report>().set_param(this.gameObject.name, bike[j].transform.name, "");


                                    }
                                }
                            }



                        }

                        else if (Vector3.Dot(forward, toOther) > 5)
                        {
                            if (i_am_fd_to_bike[j] == true)
                            {
                                pos++;
                                i_am_fd_to_bike[j] = false;
                            }
                        }
                    }
                }
            }
        }
        // Nothing is displayed until set_position_at_start has run, and only the player's copy
        // writes to the canvas.
        if (set_position_at_parent_object)
        {
            if (is_player)
                Determine_player_position_in_canvas.text = "" + pos;
        }
    }


    public void set_position_at_start(int position)
    {
        set_position_at_parent_object = true;
        pos = position;
    }


    /// <summary>
    /// For each bike counted as passed that still lies behind the current heading, it undoes the
    /// count, raising pos by one per bike.
    /// </summary>
    void call_once_after_wrongway()
    {
        // No recount is done while pos equals 12.
        if (pos != 12)
        {
            for (int j = 0; j < bike.Length; j++)
            {
                if (this_gameobject_at != j && i_am_fd_to_bike[j] == true)
                {
                    forward = transform.TransformDirection(Vector3.forward);
                    toOther = bike[j].transform.position - this.transform.position;

                    if (Vector3.Dot(forward, toOther) < 0)
                    {
                        pos++;
                        i_am_fd_to_bike[j] = false;
                    }
                }
            }
        }
    }
}
