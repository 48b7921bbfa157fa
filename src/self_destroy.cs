using UnityEngine;

public class self_destroy : MonoBehaviour
{
    public GameObject Current_Col;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider obj)
    {
        // Only the Player tag turns off Current_Col; other colliders pass through with no effect.
        if (obj.transform.tag == "Player")
        {
            Current_Col.SetActive(false);
        }
    }
}
