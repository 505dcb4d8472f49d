// Stand-in for the Unity engine: plain box colliders, rigidbodies, contacts, raycasts and the camera.
// Not a physics engine and not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity physics with axis-aligned boxes: rotation moves only a collider's center,
    /// unlike Unity's BoxCollider, which turns with its transform.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center = Vector3.zero, size = Vector3.one;

        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.destroyed;
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            var c = transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center);
            var s = Vector3.Scale(transform.lossyScale, size);
            var h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            min = c - h; max = c + h;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true, freezeRotation;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public Transform transform => gameObject.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] Colliders() => Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToArray();

        /// <summary>
        /// Step sends only Enter messages and never pushes bodies apart; Unity also sends Stay and
        /// Exit messages and resolves contacts.
        /// </summary>
        internal static void Step()
        {
            foreach (var rb in Engine.Active<Rigidbody>().ToArray())
            {
                if (rb.useGravity) rb.velocity += gravity * Time.deltaTime;
                rb.transform.position += rb.velocity * Time.deltaTime;
            }
            var all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>())) continue;
                    a.Bounds(out var amin, out var amax); b.Bounds(out var bmin, out var bmax);
                    if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
                    else
                    {
                        Tell(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                        Tell(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
                    }
                }
            touching = now;
        }

        static void Tell(Collider c, string message, object arg)
        {
            foreach (var b in c.gameObject.components.OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToArray())
                Engine.Send(b, message, arg);
        }

        /// <summary>
        /// A ray that starts inside a box hits it at distance 0 here, since t0 starts at 0; Unity's
        /// Raycast does not report colliders that contain the origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var c in Colliders())
            {
                c.Bounds(out var min, out var max);
                float t0 = 0, t1 = float.PositiveInfinity;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
                    float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
                    float lo = k == 0 ? min.x : k == 1 ? min.y : min.z, hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
                    if (Math.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float a = (lo - o) / d, b = (hi - o) / d;
                    t0 = Math.Max(t0, Math.Min(a, b)); t1 = Math.Min(t1, Math.Max(a, b));
                    miss = t0 > t1;
                }
                if (miss || t0 > best) continue;
                best = t0;
                hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(t0), distance = t0 };
            }
            return hitInfo.collider != null;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        float TanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360);
        float Aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 p)
        {
            var local = new Vector3((2 * p.x / Screen.width - 1) * TanHalf * Aspect, (2 * p.y / Screen.height - 1) * TanHalf, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
        /// <summary>For the host: where a world point shows on the screen.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
        }
    }
}
