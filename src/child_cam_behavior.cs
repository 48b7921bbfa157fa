/*
 * Tilts a camera that is a child of the player each frame. Device tilt rolls it about its local z
 * axis, and the player_movement flags choose a pitch behaviour. Skid braking, normal braking,
 * speeding up and coasting are checked in that order, so only the first true flag applies. Above
 * speed 3, each mode eases the pitch toward its own angle; when at_strones is set, it instead
 * makes the pitch jitter around 20 degrees in random steps. At lower speed the pitch eases back to
 * 20, except while speeding up.
 */
using UnityEngine;

public class child_cam_behavior : MonoBehaviour {

    /// <summary>
    /// Fetched from the parent in Start, so this object must sit directly under the object that has
    /// player_movement.
    /// </summary>
    private player_movement pm;

    [HideInInspector]
    public bool at_strones;
    [HideInInspector]
    public float val_x;
    [HideInInspector]
    public float decrease_x;

    [HideInInspector]
    public float val_z;
    [HideInInspector]
    public float decrease_z;

    /// <summary>
    /// jerky_x is the accumulated pitch for the stone jitter; it starts at 20 and is never read
    /// back from the transform.
    /// </summary>
    private float jerky_x, jerky_z;

    private bool can_tilt;
    private float accelerator_val;
    void Start () {
        pm = gameObject.transform.parent.GetComponent<player_movement>();
        jerky_x = 20.0f;
        decrease_x = decrease_z = 1;
        can_tilt = true;
    }

    void Update () {
        if (can_tilt)
        {
            // Only the device's x acceleration is used; readings within ±0.01 count as no tilt and
            // leave the roll unchanged.
            accelerator_val = Input.acceleration.x;
            if (accelerator_val < -0.01f || accelerator_val > 0.01f)
            {
                // Maps tilt to roll with a factor of -70 and eases toward it: a reading of 0.5
                // targets -35 degrees, and each frame covers 3 * deltaTime of the remaining gap,
                // with LerpAngle handling the 0/360 wrap.
                accelerator_val = Mathf.LerpAngle(transform.localEulerAngles.z, -accelerator_val*70f, 3 * Time.deltaTime);
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, accelerator_val);
            }
        }
        
        if(pm.skid_break)
        {
            skid_break_function();
        }
        else if(pm.normal_breaks)
        {
            break_function();
        }
        else if(pm.speed_up)
        {
            speed_function();
        }
        else
        {
            no_input_function();
        }
    }

    /// <summary>
    /// Speeding up leans to 12 degrees. Below speed 3 this mode leaves the pitch untouched, unlike
    /// the other modes, which ease back to 20.
    /// </summary>
    private void speed_function()
    {
        if(pm.current_speed>3)
        {
            if(at_strones)
            { 
                // The step direction changes only outside the band from 19.5 to 20. Above 20 the
                // pitch steps down by the last chosen size. Below 19.5 a new size from 0.2 to 0.35
                // is drawn and the pitch steps up. Inside the band the previous step continues.
                if (transform.localEulerAngles.x > 20)
                {
                    val_x = -decrease_x;
                }
                else if (transform.localEulerAngles.x < 19.5f)
                {
                    decrease_x = Random.Range(0.2f, 0.35f);
                    val_x = decrease_x;
                }
                jerky_x += val_x;
                transform.localEulerAngles = new Vector3(jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
            else
            { 
                transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, 12.0f, 2 * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z );
            }
        }
    }

    /// <summary>
    /// Coasting eases the pitch to 20 degrees at 1.5 * deltaTime per frame at any speed, unless it
    /// is jittering on stones.
    /// </summary>
    private void no_input_function()
    {
        if (pm.current_speed > 3)
        {
            if (at_strones)
            {
                if (transform.localEulerAngles.x > 20)
                {
                    val_x = -decrease_x;
                }
                else if (transform.localEulerAngles.x < 19.5f)
                {
                    decrease_x = Random.Range(0.2f, 0.35f);
                    val_x = decrease_x;
                }
                jerky_x += val_x;
                transform.localEulerAngles = new Vector3(jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
            else
            { 
                transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, 20.0f, 1.5f * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z );
            }
        }
        else
        {
            transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, 20.0f, 1.5f * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
    }

    /// <summary>
    /// Normal braking pitches the camera forward to 25 degrees above speed 3.
    /// </summary>
    private void break_function()
    {
        if (pm.current_speed > 3)
        {
            if (at_strones)
            {
                if (transform.localEulerAngles.x > 20)
                {
                    val_x = -decrease_x;
                }
                else if (transform.localEulerAngles.x < 19.5f)
                {
                    decrease_x = Random.Range(0.2f, 0.35f);
                    val_x = decrease_x;
                }
                jerky_x += val_x;
                transform.localEulerAngles = new Vector3(jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
            else
            {
                transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, 25.0f, 2* Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z );
            }
        }
        else
        {
            transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, 20.0f, 1.5f * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
    }
    
    /// <summary>
    /// Skid braking uses the steepest target, 32 degrees, and the fastest ease rate, 3 * deltaTime.
    /// </summary>
    private void skid_break_function()
    {
        if (pm.current_speed > 3)
        {
            if (at_strones)
            {
                if (transform.localEulerAngles.x > 20)
                {
                    val_x = -decrease_x;
                }
                else if (transform.localEulerAngles.x < 19.5f)
                {
                    decrease_x = Random.Range(0.2f, 0.35f);
                    val_x = decrease_x;
                }
                jerky_x += val_x;
                transform.localEulerAngles = new Vector3(jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
            else
            {
                transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, 32.0f, 3 * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z );
            }
        }
        else
        {
            transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, 20.0f, 1.5f * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
    }
}
