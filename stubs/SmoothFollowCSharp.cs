// Stand-in for the follow-camera script: while enabled it keeps its camera behind and above a
// target, easing toward that place and looking at the target.
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
    public Transform target;
    public float distance = 6;
    public float height = 3;
    public float damping = 2;

    void LateUpdate()
    {
        if (!target) return;
        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target);
    }
}
