// Engine stand-in (not the real engine): box colliders, rigidbodies that move by their velocity,
// contact messages between overlapping boxes, ray and sphere queries, and a navigation mesh that is
// the ground plane y = 0.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool enabledFlag = true;
        public bool enabled { get => enabledFlag; set => enabledFlag = value; }
        public bool isTrigger;

        /// <summary>
        /// Every collider that is not a BoxCollider, including mesh colliders and character
        /// controllers, is a unit cube at its transform here, unlike Unity, which uses the mesh or
        /// capsule shape.
        /// </summary>
        internal virtual (Vector3 center, Vector3 size) Box => (Vector3.zero, Vector3.one);
        internal (Vector3 min, Vector3 max) WorldBox()
        {
            var (center, size) = Box;
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
            Vector3 half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2f;
            return (c - half, c + half);
        }
        internal bool Live => enabledFlag && go.activeInHierarchy;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override (Vector3, Vector3) Box => (center, size);
    }
    public class MeshCollider : Collider { public bool convex; }
    public class CharacterController : Collider { }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        /// <summary>
        /// The flag is stored but Step never reads it, so no gravity is applied, unlike Unity,
        /// which accelerates such bodies downward each physics step.
        /// </summary>
        public bool useGravity = true;
        public float mass = 1f;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        static Collider[] Live() => Engine.objects.SelectMany(o => o.components).OfType<Collider>().Where(c => c.Live).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (var c in Live())
            {
                var (min, max) = c.WorldBox();
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i];
                    if (Math.Abs(d) < 1e-9f) { miss = o < min[i] || o > max[i]; continue; }
                    float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
                }
                if (miss || near > far || near < 0 || near > maxDistance || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c, distance = near, point = ray.GetPoint(near) };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => Live().Where(c =>
        {
            var (min, max) = c.WorldBox();
            return (Vector3.Max(min, Vector3.Min(position, max)) - position).magnitude <= radius;
        }).ToArray();

        static bool Overlap(Collider a, Collider b)
        {
            var (amin, amax) = a.WorldBox(); var (bmin, bmax) = b.WorldBox();
            for (int i = 0; i < 3; i++) if (amin[i] >= bmax[i] || bmin[i] >= amax[i]) return false;
            return true;
        }

        /// <summary>Moves rigidbodies by their velocity, then sends enter and exit messages for boxes that start or stop overlapping.</summary>
        internal static void Step(float dt)
        {
            foreach (var rb in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Rigidbody>().ToArray())
            {
                Vector3 move = rb.velocity * dt;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) move.x = 0;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) move.y = 0;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) move.z = 0;
                rb.transform.position += move;
            }
            var live = Live();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if (live[i].go != live[j].go && Overlap(live[i], live[j])) now.Add((live[i], live[j]));
            // Enter and exit messages go to any overlapping pair of live colliders here, even when
            // neither has a Rigidbody, unlike Unity, which sends contact messages only when at
            // least one side has a Rigidbody.
            foreach (var pair in now.Where(p => !Engine.contacts.Contains(p)).ToArray())
            {
                Engine.contacts.Add(pair);
                var (a, b) = pair;
                if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
                else { Tell(a, "OnCollisionEnter", new Collision { collider = b }); Tell(b, "OnCollisionEnter", new Collision { collider = a }); }
            }
            foreach (var pair in Engine.contacts.Where(p => !now.Contains(p)).ToArray())
            {
                Engine.contacts.Remove(pair);
                var (a, b) = pair;
                if (!a.Live || !b.Live) continue;
                if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
                else { Tell(a, "OnCollisionExit", new Collision { collider = b }); Tell(b, "OnCollisionExit", new Collision { collider = a }); }
            }
        }

        static void Tell(Collider to, string message, object other)
        {
            if (to.go.destroyed) return;
            foreach (var b in to.go.components.OfType<MonoBehaviour>().ToArray()) Engine.Send(b, message, other);
        }
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
        public float distance;
        public bool hit;
    }
    public static class NavMesh
    {
        public const int AllAreas = -1;
        /// <summary>With no baked data, the ground plane y = 0 is the walkable surface.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            var p = new Vector3(sourcePosition.x, 0f, sourcePosition.z);
            float d = Mathf.Abs(sourcePosition.y);
            hit = d <= maxDistance ? new NavMeshHit { position = p, distance = d, hit = true } : default;
            return hit.hit;
        }
    }
}
