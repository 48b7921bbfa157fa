using UnityEngine;

public class restrict_falling_of_rackdoll : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Clamps the local z so the ragdoll never sits below -0.2 relative to its parent; x and y
		// are left untouched.
		if (this.transform.localPosition.z < -0.2f)
		{
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, -0.2f);
		}
	}


}
