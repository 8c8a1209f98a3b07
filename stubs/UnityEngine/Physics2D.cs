// Stand-in for the Unity engine's 2D physics: rigidbodies under gravity, box colliders,
// raycasts and collision-enter messages. Overlaps are reported, not resolved.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    public enum RigidbodyConstraints2D { None }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        /// <summary>
        /// Simulate never reads this field, so unlike Unity's Rigidbody2D, setting constraints
        /// freezes no axis or rotation here.
        /// </summary>
        public RigidbodyConstraints2D constraints;

        /// <summary>An impulse on a body of mass 1: adds the force to the velocity.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public class Collider2D : Behaviour
    {
        internal virtual Bounds Box => Collider.Box(transform);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Bounds Box
        {
            get
            {
                var s = transform.localScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y)));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        /// <summary>
        /// Only contact points are carried, unlike Unity's Collision2D, which also names the other
        /// collider, rigidbody and game object.
        /// </summary>
        public ContactPoint2D[] contacts;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static Collider2D[] Colliders() => Host.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

        /// <summary>Every enabled collider the segment crosses, nearest first; one that holds the origin is hit there.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            var d = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (var c in Colliders())
            {
                Bounds b = c.Box;
                float near = 0, far = distance;
                for (int axis = 0; axis < 2 && near <= far; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, v = axis == 0 ? d.x : d.y;
                    float lo = axis == 0 ? b.min.x : b.min.y, hi = axis == 0 ? b.max.x : b.max.y;
                    if (Math.Abs(v) < 1e-9f) { if (o < lo || o > hi) near = far + 1; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) hits.Add(new RaycastHit2D { collider = c, point = origin + d * near, distance = near });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        /// <summary>One fixed step: gravity, motion, then OnCollisionEnter2D for new overlaps.</summary>
        internal static void Simulate(float dt)
        {
            var bodies = Host.Live().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null).ToArray();
            foreach (var r in bodies)
            {
                // Gravity is fixed at 9.81 downward; Unity takes it from Physics2D.gravity, which
                // scripts can change, and this class has no such setting.
                r.velocity += new Vector2(0, -9.81f * r.gravityScale * dt);
                r.transform.position += (Vector3)(r.velocity * dt);
            }
            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in bodies.Select(r => r.GetComponent<Collider2D>()).Where(c => c != null && c.enabled))
                foreach (var b in colliders)
                {
                    Bounds x = a.Box, y = b.Box;
                    if (b.gameObject == a.gameObject || x.min.x >= y.max.x || y.min.x >= x.max.x || x.min.y >= y.max.y || y.min.y >= x.max.y) continue;
                    var pair = RuntimeHelpers.GetHashCode(a) < RuntimeHelpers.GetHashCode(b) ? (a, b) : (b, a);
                    if (!now.Add(pair) || contacts.Contains(pair)) continue;
                    var point = new Vector2((Math.Max(x.min.x, y.min.x) + Math.Min(x.max.x, y.max.x)) / 2, (Math.Max(x.min.y, y.min.y) + Math.Min(x.max.y, y.max.y)) / 2);
                    var contact = new[] { new ContactPoint2D { point = point } };
                    Host.SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { contacts = contact });
                    Host.SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { contacts = contact });
                }
            contacts = now;
        }
    }
}
