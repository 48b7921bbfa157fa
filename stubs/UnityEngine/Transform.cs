// Stand-in for the Unity engine's Transform: parent and children, local and world position and
// rotation (no scale).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parent_transform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parent_transform; } }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world_position = position;
            Quaternion world_rotation = rotation;
            if (parent_transform != null) parent_transform.children.Remove(this);
            parent_transform = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = world_position;
                rotation = world_rotation;
            }
            Engine.Sync(gameObject);
        }

        public Transform root { get { return parent_transform == null ? this : parent_transform.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here; Unity throws a
        /// UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// The direct child with that name, or null.
        /// </summary>
        public Transform FindChild(string n)
        {
            // Names are compared whole, so a path such as "a/b" finds nothing here, while Unity's
            // Find walks such a path down the hierarchy.
            foreach (Transform t in children)
                if (t.name == n) return t;
            return null;
        }

        public Vector3 position
        {
            get { return parent_transform == null ? localPosition : parent_transform.position + parent_transform.rotation * localPosition; }
            set { localPosition = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * (value - parent_transform.position); }
        }

        public Quaternion rotation
        {
            get { return parent_transform == null ? localRotation : parent_transform.rotation * localRotation; }
            set { localRotation = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        /// <summary>
        /// Turns about the object's own axes.
        /// </summary>
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }
}
