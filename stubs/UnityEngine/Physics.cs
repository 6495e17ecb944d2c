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

    public struct RaycastHit
    {
        internal RaycastHit(Collider collider, Vector3 point, float distance)
        {
            this.collider = collider;
            this.point = point;
            this.distance = distance;
        }

        public Collider collider { get; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; }
        public float distance { get; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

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
                        hitInfo = new RaycastHit(box, ray.origin + ray.direction * t, t);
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
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112,
        FreezeAll = 126,
    }

    // Holds what the scripts set; nothing moves it.
    public class Rigidbody : Component
    {
        Vector3 linearVelocity, spin;
        RigidbodyConstraints frozen;
        bool kinematic;

        public Vector3 velocity { get => linearVelocity; set => linearVelocity = value; }
        public Vector3 angularVelocity { get => spin; set => spin = value; }
        public RigidbodyConstraints constraints { get => frozen; set => frozen = value; }
        public bool isKinematic { get => kinematic; set => kinematic = value; }
        public void AddForce(Vector3 force) { }
    }
}
