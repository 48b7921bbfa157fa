// The host playing the rider: the throttle held, the phone tilted toward the next waypoint, and the
// finish trigger delivered when the bike crosses the first waypoint (the engine's physics part).
using UnityEngine;

public static class Rider
{
    public static void Frame(float step)
    {
        GameObject player = Scenes.player;
        Transform finish = Scenes.finish.transform;
        Scenes.rider.speed_up = true;
        Vector3 to = Scenes.tracker.current_waypoint.transform.position - player.transform.position;
        float angle = Vector3.Angle(player.transform.forward, to) * (Vector3.Cross(player.transform.forward, to).y < 0 ? -1 : 1);
        Input.acceleration = new Vector3(Mathf.Clamp(angle / 20, -1, 1), 0, 0);
        float before = Vector3.Dot(finish.forward, player.transform.position - finish.position);
        Engine.Frame(step);
        float after = Vector3.Dot(finish.forward, player.transform.position - finish.position);
        if (before < 0 && after >= 0 && Vector3.Distance(player.transform.position, finish.position) < 10)
            player.SendMessage("OnTriggerEnter", Scenes.finish.GetComponent<Collider>());
    }
}
