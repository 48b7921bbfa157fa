using UnityEngine;

/// <summary>
/// The player's bike: the pedals set its speed, device tilt turns it, and the ground under it sets
/// the top speed. It also handles fence scrapes, hits from opponents, the crash and the respawn.
/// </summary>
public class player_movement : MonoBehaviour {

    // same units a second as hoMove's speed
    public float current_speed;

    // held by the on-screen throttle, brake and skid-brake buttons
    public bool speed_up;
    public bool normal_breaks;
    public bool skid_break;

    public int max_speed;
    public int max_turn_angle;
    public int max_speed_at_grass;
    public int max_speed_at_stones;
    public int max_acceleration;
    public int break_power;
    public int skid_break_intensity;

    public static bool isbreak;
    public static bool once;

    private string ground;
    private bool dead;
    private bool race_over;
    private bool scraping;
    private colission coll;

    /// <summary>
    /// Sets the bike up; colission calls it again on respawn, and then the camera comes back too.
    /// </summary>
    public void Start () {
        coll = gameObject.GetComponent<colission>();
        current_speed = 0;
        ground = "road";
        if (dead) {
            dead = false;
            coll.cam_handler.GetComponent<camera_switch>().alive_again();
        }
    }

    void Update () {
        isbreak = normal_breaks || skid_break;
        if (race_over) {
            // Rolls to a stop after the finish.
            current_speed = Mathf.MoveTowards(current_speed, 0, max_acceleration * Time.deltaTime);
        } else if (!dead) {
            if (current_speed > top_speed()) {
                current_speed = Mathf.MoveTowards(current_speed, top_speed(), break_power * Time.deltaTime);
            } else if (speed_up && !scraping) {
                current_speed = Mathf.Min(current_speed + max_acceleration * Time.deltaTime, top_speed());
            }
            if (normal_breaks) {
                current_speed -= break_power * Time.deltaTime;
            }
            if (skid_break) {
                current_speed -= skid_break_intensity * Time.deltaTime;
            }
            if (!speed_up && !isbreak) {
                // coasts down
                current_speed -= max_acceleration / 2f * Time.deltaTime;
            }
            current_speed = Mathf.Max(current_speed, 0);

            // no track bending while colliding with a fence
            if (!colission.isColliding && current_speed > 0) {
                transform.Rotate(0, Input.acceleration.x * max_turn_angle * Time.deltaTime, 0);
            }
        }
        transform.Translate(Vector3.forward * current_speed * Time.deltaTime);
    }

    float top_speed () {
        if (ground == "grass")
            return max_speed_at_grass;
        if (ground == "stones ")
            return max_speed_at_stones;
        return max_speed;
    }

    void OnCollisionEnter (Collision obj) {
        if (obj.transform.tag == "road" || obj.transform.tag == "grass" || obj.transform.tag == "stones ") {
            ground = obj.transform.tag;
        }
    }

    /// <summary>
    /// Called each frame the bike scrapes a fence: the throttle gains nothing, speed comes off down
    /// to the grass speed, and it answers whether it still did.
    /// </summary>
    public bool decrease_morespeed_or_not () {
        scraping = true;
        if (current_speed > max_speed_at_grass) {
            current_speed -= break_power * Time.deltaTime;
            return true;
        }
        return false;
    }

    public void no_more_colliding_with_safety_guard () {
        scraping = false;
    }

    /// <summary>
    /// Adds s to the speed, but the speed drops to 5 when taking |s| off would not leave more than 5.
    /// </summary>
    public void set_speed_as_being_hit_by_opponent (int s) {
        if ((current_speed - Mathf.Abs(s)) > 5.0f)
            current_speed += s;
        else
            current_speed = 5;
    }

    /// <summary>
    /// The rider falls: the bike stops, the ragdoll takes the rider's place and the camera follows it.
    /// </summary>
    public void death_happned () {
        dead = true;
        current_speed = 0;
        coll.orig_player.SetActive(false);
        coll.rackdoll_obj.SetActive(true);
        coll.cam_handler.GetComponent<camera_switch>().colission(true);
    }

    public bool is_player_dead () {
        return dead;
    }

    public void race_complete () {
        race_over = true;
    }
}
