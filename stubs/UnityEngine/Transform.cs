// Stand-in for the Unity engine (UnityEngine): Transform (position, rotation and scale in a parent/child hierarchy)
// and RectTransform (what every GameObject here has, with a UI size).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Transform also has members such as Translate, Rotate, Find and up; this stub lacks
    /// them.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        [NonSerialized] internal Transform parentNode;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentNode == null ? localPos : parentNode.TransformPoint(localPos);
            set => localPos = parentNode == null ? value : parentNode.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentNode == null ? localRot : parentNode.rotation * localRot;
            set => localRot = parentNode == null ? value : Quaternion.Inverse(parentNode.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentNode == null ? localScl : Vector3.Scale(parentNode.lossyScale, localScl);
        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent { get => parentNode; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = localPos + localRot * Vector3.Scale(localScl, position);
            return parentNode == null ? p : parentNode.TransformPoint(p);
        }

        /// <summary>
        /// This is internal here, while Unity's InverseTransformPoint is public to scripts.
        /// </summary>
        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = parentNode == null ? position : parentNode.InverseTransformPoint(position);
            return Divide(Quaternion.Inverse(localRot) * (p - localPos), localScl);
        }

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == null) parent = null; // a destroyed parent counts as none
            for (Transform t = parent; t != null; t = t.parentNode)
                if (t == this) throw new InvalidOperationException($"Can't make '{name}' a child of itself or of its own children.");
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = owner.activeInHierarchy;
            Attach(parent);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScl = parent == null ? scale : Divide(scale, parent.lossyScale);
            }
            if (was != owner.activeInHierarchy) Runtime.ActivityChanged(owner, was);
        }

        // Links into the hierarchy without touching the local values.
        internal void Attach(Transform parent)
        {
            parentNode?.children.Remove(this);
            parentNode = parent;
            parent?.children.Add(this);
        }
    }

    /// <summary>
    /// This stub keeps only sizeDelta; Unity's RectTransform also has anchors, pivot and rect.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        Vector2 size;

        internal RectTransform() { }

        public Vector2 sizeDelta { get => size; set => size = value; }
    }
}
