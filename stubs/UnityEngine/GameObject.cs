// Stand-in for the Unity engine (UnityEngine): GameObject, a named node of the scene holding components;
// its transform is always a RectTransform so UI code finds one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new RectTransform { owner = this });
            Runtime.Register(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentNode == null || transform.parentNode.owner.activeInHierarchy);

        // Part of a prefab asset (its root was given to Host.AsPrefab): never runs, never hit by rays.
        internal bool IsAsset
        {
            get
            {
                Transform t = transform;
                while (t.parentNode != null) t = t.parentNode;
                return t.owner.asset;
            }
        }

        // Active in the hierarchy of the scene (not an asset).
        internal bool IsRunnable => activeInHierarchy && !IsAsset;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Runtime.ActivityChanged(this, was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType) => Runtime.AddComponent(this, componentType);
    }
}
