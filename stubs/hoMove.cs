// Stand-in for the path-mover asset the opponents ride on. It moves its object from waypoint to
// waypoint of a path (the children of the path object, looping) at speed units a second, facing the
// way it goes.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform path;
    public float speed;

    /// <summary>
    /// The index of the waypoint it heads for.
    /// </summary>
    public int currentPoint;

    public void ChangeSpeed(float value)
    {
        speed = value;
    }

    public GameObject get_current_way_point()
    {
        return path.GetChild(currentPoint).gameObject;
    }

    void Update()
    {
        float step = speed * Time.deltaTime;
        while (step > 0)
        {
            Vector3 to = path.GetChild(currentPoint).position - transform.position;
            if (to.magnitude > step)
            {
                transform.rotation = Quaternion.LookRotation(to);
                transform.position = transform.position + to.normalized * step;
                return;
            }
            transform.position = path.GetChild(currentPoint).position;
            step -= to.magnitude;
            currentPoint = (currentPoint + 1) % path.childCount;
        }
    }
}
