// Stand-in for the Unity engine (UnityEngine): a plain replacement so the game's scripts run on .NET; no rendering,
// no physics simulation. Object: base of everything the engine owns; equals null once destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => $"{name} ({GetType().FullName})";

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);

        // The clone keeps the original's local position, rotation and scale under the new parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);

        // Takes effect at the end of the frame; a GameObject takes its children with it.
        public static void Destroy(Object obj) => Runtime.Destroy(obj);

        static Object Clone(Object original, Transform parent)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            // Whole hierarchy first, then the serialized fields (references into it remapped), then Awake.
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject root = CloneTree(source, map, pairs);
            foreach (var (from, to) in pairs) Serialized.CopyFields(from, to, map);
            root.name = source.name + "(Clone)";
            Transform t = root.transform;
            if (!IsNull(parent)) t.Attach(parent);
            else
            {
                t.localPosition = source.transform.position;
                t.localRotation = source.transform.rotation;
            }
            if (!Runtime.building && root.IsRunnable)
                foreach (var (_, to) in pairs)
                    if (to is MonoBehaviour mb && mb.gameObject.IsRunnable) Runtime.Wake(mb);
            return map[original];
        }

        static GameObject CloneTree(GameObject from, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var to = new GameObject(from.name) { tag = from.tag, active = from.active };
            map[from] = to;
            map[from.transform] = to.transform;
            pairs.Add((from.transform, to.transform));
            for (int i = 1; i < from.components.Count; i++)
            {
                Component c = Runtime.Create(to, from.components[i].GetType());
                map[from.components[i]] = c;
                pairs.Add((from.components[i], c));
            }
            foreach (Transform child in from.transform.children)
                CloneTree(child.gameObject, map, pairs).transform.Attach(to.transform);
            return to;
        }
    }
}
