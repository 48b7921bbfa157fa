/*
 * After other updates each frame, turns this object toward target by slerping Time.deltaTime *
 * damping of the way, so a higher damping turns faster; without a target it does nothing.
 */
using UnityEngine;

public class smoothlookAtCS : MonoBehaviour {
	public Transform target;
	public float damping = 1.0f;
	bool smooth = true;
    // Use this for initialization
    void Start () {
	
	}
    // Update is called once per frame
    void Update () {

      
    }
	void LateUpdate () {
      
        if (target)
		{
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(target);
			}
		}
	
	}
}
