// Stand-in for Unity's physics: box colliders of each object's world position and scale, rigidbodies that take
// gravity, drag and forces, contacts and triggers, raycasts and sphere casts. Not Unity's physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Acceleration = 5,
        VelocityChange = 2
    }

    public struct LayerMask
    {
        public int value;
    }

    public struct Ray
    {
        internal Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3 center => transform.position;

        /// <summary>
        /// The box is axis-aligned and ignores the transform's rotation; Unity's BoxCollider turns
        /// with its object.
        /// </summary>
        internal Vector3 half
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            }
        }

        internal Vector3 velocity => GetComponent<Rigidbody>()?.velocity ?? Vector3.zero;

        internal bool Holds(Vector3 point)
        {
            Vector3 d = point - center;
            return Math.Abs(d.x) < half.x && Math.Abs(d.y) < half.y && Math.Abs(d.z) < half.z;
        }

        // Distance along the ray to this box grown by radius, or -1 when the ray misses it.
        internal float Cast(Vector3 origin, Vector3 direction, float radius)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { origin.x - center.x, origin.y - center.y, origin.z - center.z };
            float[] d = { direction.x, direction.y, direction.z };
            float[] h = { half.x + radius, half.y + radius, half.z + radius };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > h[i])
                        return -1;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class Rigidbody : Component
    {
        bool kinematic;
        internal Vector3 acceleration, velocityChange, angularAcceleration, angularVelocityChange;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public float drag;
        public float angularDrag = 0.05f;

        public bool isKinematic
        {
            get => kinematic;
            set
            {
                kinematic = value;
                if (value)
                    velocity = angularVelocity = Vector3.zero;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Acceleration)
                acceleration += force;
            else
                velocityChange += force;
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (mode == ForceMode.Acceleration)
                angularAcceleration += torque;
            else
                angularVelocityChange += torque;
        }

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity += (useGravity ? Physics.gravity : Vector3.zero) * dt + acceleration * dt + velocityChange;
                velocity *= Math.Max(0, 1 - drag * dt);
                angularVelocity += angularAcceleration * dt + angularVelocityChange;
                angularVelocity *= Math.Max(0, 1 - angularDrag * dt);
                // Only position is integrated; angularVelocity never turns the transform, whereas
                // Unity rotates the body by it.
                transform.position += velocity * dt;
            }
            acceleration = velocityChange = angularAcceleration = angularVelocityChange = Vector3.zero;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0);
            touching.Clear();
        }

        static List<T> Active<T>() => Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

        static List<Collider> Colliders() => Active<Collider>().Where(c => c.enabled && !c.destroyed).ToList();

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Active<Rigidbody>())
                body.Step(dt);
            List<Collider> colliders = Colliders();
            var now = new Dictionary<(Collider, Collider), bool>();
            var messages = new List<Action>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()))
                        continue;
                    Vector3 d = b.center - a.center, h = a.half + b.half;
                    Vector3 overlap = new Vector3(h.x - Math.Abs(d.x), h.y - Math.Abs(d.y), h.z - Math.Abs(d.z));
                    if (Math.Min(overlap.x, Math.Min(overlap.y, overlap.z)) < -0.01f)
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    string phase = touching.ContainsKey((a, b)) ? "Stay" : "Enter";
                    now[(a, b)] = trigger;
                    if (trigger)
                    {
                        messages.Add(() => Host.SendAll(a.gameObject, "OnTrigger" + phase, b));
                        messages.Add(() => Host.SendAll(b.gameObject, "OnTrigger" + phase, a));
                        continue;
                    }
                    Vector3 point = (Max(a.center - a.half, b.center - b.half) + Min(a.center + a.half, b.center + b.half)) / 2;
                    Collision toA = new Collision { gameObject = b.gameObject, transform = b.transform, relativeVelocity = b.velocity - a.velocity, contacts = new[] { new ContactPoint { point = point } } };
                    Collision toB = new Collision { gameObject = a.gameObject, transform = a.transform, relativeVelocity = a.velocity - b.velocity, contacts = toA.contacts };
                    Separate(a, b, d, overlap);
                    messages.Add(() => Host.SendAll(a.gameObject, "OnCollision" + phase, toA));
                    messages.Add(() => Host.SendAll(b.gameObject, "OnCollision" + phase, toB));
                }
            foreach (var pair in touching.Keys.Where(k => !now.ContainsKey(k)).ToList())
            {
                Collider a = pair.Item1, b = pair.Item2;
                if (touching[pair])
                {
                    messages.Add(() => Host.SendAll(a.gameObject, "OnTriggerExit", b));
                    messages.Add(() => Host.SendAll(b.gameObject, "OnTriggerExit", a));
                }
                else
                {
                    messages.Add(() => Host.SendAll(a.gameObject, "OnCollisionExit", new Collision { gameObject = b.gameObject, transform = b.transform, relativeVelocity = b.velocity - a.velocity }));
                    messages.Add(() => Host.SendAll(b.gameObject, "OnCollisionExit", new Collision { gameObject = a.gameObject, transform = a.transform, relativeVelocity = a.velocity - b.velocity }));
                }
            }
            touching = now;
            foreach (Action message in messages)
                message();
        }

        static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));

        static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));

        // Pushes the moving bodies of a pair out of each other along the shortest way, taking their speed into each other.
        static void Separate(Collider a, Collider b, Vector3 d, Vector3 overlap)
        {
            Vector3 normal = overlap.x <= overlap.y && overlap.x <= overlap.z ? new Vector3(d.x < 0 ? -1 : 1, 0, 0)
                : overlap.y <= overlap.z ? new Vector3(0, d.y < 0 ? -1 : 1, 0) : new Vector3(0, 0, d.z < 0 ? -1 : 1);
            float depth = Math.Max(0, Math.Min(overlap.x, Math.Min(overlap.y, overlap.z)));
            Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
            bool movesA = ra && !ra.isKinematic, movesB = rb && !rb.isKinematic;
            float share = movesA && movesB ? 0.5f : 1;
            if (movesA)
                Push(ra, -normal, depth * share);
            if (movesB)
                Push(rb, normal, depth * share);
        }

        static void Push(Rigidbody body, Vector3 normal, float depth)
        {
            body.transform.position += normal * depth;
            float into = Vector3.Dot(body.velocity, normal);
            if (into < 0)
                body.velocity -= normal * into;
        }

        /// <summary>
        /// Every layer is tested, whereas Unity's default Raycast mask leaves out the Ignore
        /// Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) => Cast(ray.origin, 0, ray.direction, out hit, float.MaxValue, -1);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
            => Cast(origin, radius, direction.normalized, out hitInfo, maxDistance, layerMask);

        static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider c in Colliders().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0 && !c.Holds(origin)))
            {
                float distance = c.Cast(origin, direction, radius);
                if (distance >= 0 && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hit = new RaycastHit { point = origin + direction * (distance + radius), transform = c.transform };
                }
            }
            return nearest < float.MaxValue;
        }
    }
}
