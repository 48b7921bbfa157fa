// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour. It keeps state and sends the scripts' messages as the engine does; it renders
// nothing.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string object_name = "";
        internal bool destroyed;

        public virtual string name { get { return object_name; } set { object_name = value; } }

        /// <summary>
        /// False for null and for a destroyed object, as in the engine.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = !a, b_null = !b;
            if (a_null || b_null) return a_null && b_null;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Equals here is reference identity only; Unity's Equals uses the same null-or-destroyed
        /// compare as ==, so there a destroyed object equals null, but here it does not.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Engine.Copy(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Copy(original, position, rotation); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        internal Object Clone() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string can be set as the tag here; Unity throws when a tag is set that is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active_self = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public bool activeSelf { get { return active_self; } }
        public bool activeInHierarchy
        {
            get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active_self == value) return;
            active_self = value;
            Engine.Sync(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.owner = this;
            components.Add(c);
            Engine.Sync(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && c) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t && c) found.Add(t);
            return found.ToArray();
        }

        /// <summary>
        /// The first active object with the tag.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach (GameObject go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy && go) return go;
            return null;
        }

        /// <summary>
        /// Calls the named method, public or not, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && b) Engine.Send(b, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner == null ? null : owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        /// <summary>
        /// Gives a copied component its own inner state.
        /// </summary>
        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        bool is_enabled = true;

        public bool enabled
        {
            get { return is_enabled; }
            set
            {
                if (is_enabled == value) return;
                is_enabled = value;
                if (owner != null) Engine.Sync(owner);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Engine state: Awake sent, OnEnable sent (and not yet OnDisable), Start sent.
        internal bool awoken, on_enabled, started;

        internal override void Copied() { awoken = on_enabled = started = false; }

        /// <summary>
        /// Calls the named method after time seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute { }
}
