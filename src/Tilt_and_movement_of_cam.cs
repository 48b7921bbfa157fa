using UnityEngine;

/// <summary>
/// Chase camera, a child of the player: eases to the local offsets and angles that camera_switch
/// sets, shakes at stones and rolls with device tilt, except in the crash views.
/// </summary>
public class Tilt_and_movement_of_cam : MonoBehaviour {

    public float x_pos = 0;
    public float y_pos = 1.75f;
    public float z_mean_pos = -2;
    public float x_rot;
    public float y_rot;
    public float z_rot;

    public bool at_strones;
    public bool race_over;

    void Update () {
        float shake = 0;
        if (at_strones) {
            shake = Random.Range(-0.05f, 0.05f);
        }
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(x_pos, y_pos + shake, z_mean_pos), 3 * Time.deltaTime);

        // crash views hold the set pose; otherwise full tilt rolls the camera 20 degrees
        float roll = z_rot;
        if (!race_over) {
            roll -= Input.acceleration.x * 20f;
        }
        transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, x_rot, 3 * Time.deltaTime),
                                                 Mathf.LerpAngle(transform.localEulerAngles.y, y_rot, 3 * Time.deltaTime),
                                                 Mathf.LerpAngle(transform.localEulerAngles.z, roll, 3 * Time.deltaTime));
    }
}
