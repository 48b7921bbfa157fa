using UnityEngine;

/// <summary>
/// Casts a ray down under the player each frame and tells camera_switch when the ground turns to
/// stones and when it leaves them, once for each change.
/// </summary>
public class regular_raycast : MonoBehaviour {

    public GameObject cam_handler;
    private camera_switch cs;
    private RaycastHit hit;

    void Start () {
        cs = cam_handler.GetComponent<camera_switch>();
    }

    void Update () {
        bool at_stones = Physics.Raycast(transform.position + Vector3.up * 0.25f, Vector3.down, out hit, 10) && hit.transform.tag == "stones ";
        if (at_stones && !cs.previously_at_stones_or_not()) {
            cs.at_stones();
        } else if (!at_stones && cs.previously_at_stones_or_not()) {
            cs.exit_from_stones();
        }
    }
}
