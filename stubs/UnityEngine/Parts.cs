// Stand-in for the Unity engine's components that only keep state (audio, animation, renderers,
// lights, colliders, rigidbodies) and for Physics.Raycast against box colliders. Nothing is
// rendered, played or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class AsyncOperation { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets a flag that stays true until Stop, whereas in Unity isPlaying turns false
        /// when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public class AnimationState
    {
        /// <summary>
        /// The clip's length in seconds, set by the host.
        /// </summary>
        public float length;
        public float speed = 1;
        public float normalizedTime;
        public bool enabled;

        /// <summary>
        /// Default takes the Animation's wrap mode.
        /// </summary>
        public WrapMode wrapMode = WrapMode.Default;

        internal object MemberwiseCopy() { return MemberwiseClone(); }
    }

    /// <summary>
    /// Clips advance with scaled time while they play: Once (and Default) stops and rewinds at the
    /// end, Loop starts over and ClampForever holds the last frame.
    /// </summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode = WrapMode.Default;

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name makes a new empty state here, whereas Unity gives null.
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
        /// <summary>
        /// The mode is ignored and every other state stops, and the result is always true, whereas
        /// Unity returns false for a clip it cannot play.
        /// </summary>
        public bool Play(string name, PlayMode mode)
        {
            foreach (KeyValuePair<string, AnimationState> s in states)
                if (s.Key != name) Stop(s.Key);
            this[name].enabled = true;
            return true;
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            s.enabled = false;
            s.normalizedTime = 0;
        }

        internal void Advance(float dt)
        {
            if (!enabled) return;
            foreach (AnimationState s in states.Values)
            {
                if (!s.enabled) continue;
                s.normalizedTime += s.length > 0 ? dt * s.speed / s.length : 1;
                if (s.normalizedTime < 1) continue;
                WrapMode wrap = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (wrap == WrapMode.Loop) s.normalizedTime -= 1;
                else if (wrap == WrapMode.ClampForever) s.normalizedTime = 1;
                else
                {
                    s.enabled = false;
                    s.normalizedTime = 0;
                }
            }
        }

        internal override void Copied()
        {
            Dictionary<string, AnimationState> copied = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> s in states)
                copied[s.Key] = (AnimationState)s.Value.MemberwiseCopy();
            states = copied;
        }
    }

    /// <summary>
    /// Records the state it was last asked to play.
    /// </summary>
    public class Animator : Behaviour
    {
        public string playing;
        public void Play(string stateName) { playing = stateName; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider { }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    /// <summary>
    /// What the host hands to OnCollisionEnter, OnCollisionStay and OnCollisionExit.
    /// </summary>
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; private set; }
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
        public void Rotate(float x, float y, float z) { transform.Rotate(x, y, z); }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// Tests the ray against the boxes of the enabled box colliders on active objects; the
        /// boxes stay aligned with the world axes. Gives the nearest hit; as in the engine, a box
        /// holding the ray's origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            Vector3 d = direction.normalized;
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                // Only box colliders count, and with no rotation or scale applied, the box's size
                // is taken in world units, whereas Unity tests every collider type with its
                // transform's rotation and scale.
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    Vector3 c = go.transform.position + box.center;
                    float enter = 0, exit = maxDistance;
                    if (!Slab(origin.x, d.x, c.x, box.size.x, ref enter, ref exit)) continue;
                    if (!Slab(origin.y, d.y, c.y, box.size.y, ref enter, ref exit)) continue;
                    if (!Slab(origin.z, d.z, c.z, box.size.z, ref enter, ref exit)) continue;
                    if (enter <= 0) continue;
                    if (found && enter >= hitInfo.distance) continue;
                    found = true;
                    hitInfo = new RaycastHit { transform = go.transform, point = origin + d * enter, distance = enter };
                }
            }
            return found;
        }

        static bool Slab(float o, float d, float c, float size, ref float enter, ref float exit)
        {
            float min = c - size / 2, max = c + size / 2;
            if (Mathf.Abs(d) < 1e-7f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
            enter = Mathf.Max(enter, t1);
            exit = Mathf.Min(exit, t2);
            return enter <= exit;
        }
    }
}
