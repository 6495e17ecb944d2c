// Stand-in for the Unity engine (UnityEngine): rays against box colliders, and bodies that never move by
// themselves (no physics simulation).
using System;

namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    /// <summary>
    /// Unity's RaycastHit also gives the hit point, normal and distance; this stub carries only the
    /// collider.
    /// </summary>
    public struct RaycastHit
    {
        internal RaycastHit(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }
        /// <summary>
        /// This stub always gives the collider's transform. Unity gives the attached Rigidbody's
        /// transform when there is one, and the collider's otherwise.
        /// </summary>
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        // The nearest enabled BoxCollider of an active scene object that the ray enters within maxDistance.
        // Boxes are axis-aligned: centre transform.TransformPoint(center), half size size/2 * |lossyScale|.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (GameObject go in Runtime.objects)
            {
                if (go.destroyed || !go.IsRunnable) continue;
                foreach (Component c in go.components)
                {
                    if (c is not BoxCollider box || !box.enabled) continue;
                    Vector3 centre = go.transform.TransformPoint(box.center), scale = go.transform.lossyScale;
                    Vector3 half = Vector3.Scale(box.size * 0.5f, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
                    float t = Enter(ray, centre - half, centre + half);
                    if (t >= 0f && t <= maxDistance && t < best)
                    {
                        best = t;
                        hitInfo = new RaycastHit(box);
                    }
                }
            }
            return best < float.PositiveInfinity;
        }

        // Distance along the ray to where it enters the box; -1 when it misses or starts inside.
        static float Enter(Ray ray, Vector3 min, Vector3 max)
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin.Axis(i), d = ray.direction.Axis(i), lo = min.Axis(i), hi = max.Axis(i);
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) return -1f;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit && enter >= 0f ? enter : -1f;
        }
    }

    public class Collider : Component
    {
        bool isEnabled = true;
        public bool enabled { get => isEnabled; set => isEnabled = value; }
    }

    public class BoxCollider : Collider
    {
        Vector3 boxCenter;
        Vector3 boxSize = Vector3.one;
        public Vector3 center { get => boxCenter; set => boxCenter = value; }
        public Vector3 size { get => boxSize; set => boxSize = value; }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
    }

    // Holds what the scripts set; nothing moves it.
    public class Rigidbody : Component
    {
        Vector3 linearVelocity;
        RigidbodyConstraints frozen;

        public Vector3 velocity { get => linearVelocity; set => linearVelocity = value; }
        public RigidbodyConstraints constraints { get => frozen; set => frozen = value; }
        /// <summary>
        /// This does nothing here; in Unity the force changes the body's velocity over the
        /// following physics steps.
        /// </summary>
        public void AddForce(Vector3 force) { }
    }
}
