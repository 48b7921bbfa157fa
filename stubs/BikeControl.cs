// Stand-in for the bike-physics asset: it only holds the settings that bike_attributes writes.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public static BikeControl instance;
    public float bikeSpeed;
    public BikeSetting bikeSetting = new BikeSetting();

    public class BikeSetting
    {
        public float maxSteerAngle;
        public float LimitForwardSpeed;
    }

    void Awake()
    {
        instance = this;
    }
}
