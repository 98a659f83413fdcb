// Stands in for the Unity engine: 2D colliders as axis-aligned boxes, collision and trigger messages, raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Bounds WorldBounds { get { return new Bounds(transform.position, Vector3.zero); } }

        /// <summary>Casts from this collider's centre; hits on other colliders, nearest first.</summary>
        public int Raycast(Vector2 direction, RaycastHit2D[] results, float distance)
        {
            Vector2 origin = WorldBounds.center, dir = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D other in Physics2D.Live())
            {
                if (other == this) continue;
                float? d = Physics2D.RayBox(origin, dir, other.WorldBounds);
                if (d.HasValue && d.Value <= distance) hits.Add(new RaycastHit2D { collider = other, distance = d.Value, point = origin + dir * d.Value });
            }
            int n = 0;
            foreach (RaycastHit2D h in hits.OrderBy(h => h.distance))
            {
                if (n >= results.Length) break;
                results[n++] = h;
            }
            return n;
        }
    }

    /// <summary>
    /// The box stays axis-aligned and ignores the transform's rotation, unlike Unity, whose box
    /// turns with the object.
    /// </summary>
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        internal override Bounds WorldBounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 world = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0);
                return new Bounds(transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0), world);
            }
        }
    }

    /// <summary>
    /// This stub has no body, velocity or simulation, and Step reports contacts whether or not a
    /// Rigidbody2D is present. Unity sends collision and trigger messages only when at least one of
    /// the two objects has one.
    /// </summary>
    public sealed class Rigidbody2D : Component { }

    public struct ContactPoint2D
    {
        public Vector2 normal { get; internal set; }
        public Vector2 point { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
        internal ContactPoint2D Contact;
        /// <summary>
        /// This stub reports at most one contact, set to a collider's centre, while Unity can
        /// report several contact points for one collision.
        /// </summary>
        public int GetContacts(ContactPoint2D[] contacts)
        {
            if (contacts.Length == 0) return 0;
            contacts[0] = Contact;
            return 1;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct Ray2D
    {
        public Vector2 origin, direction;
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> Touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear() { Touching.Clear(); }

        internal static List<Collider2D> Live()
        {
            var all = new List<Collider2D>();
            foreach (GameObject go in Engine.SceneObjects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled && !col.destroyed) all.Add(col);
            return all;
        }

        /// <summary>Finds pairs that began to overlap and sends both sides their message.</summary>
        internal static void Step()
        {
            // Only the Enter messages are ever sent. Unity also sends OnCollisionStay2D,
            // OnCollisionExit2D, OnTriggerStay2D and OnTriggerExit2D, which never arrive here.
            List<Collider2D> all = Live();
            HashSet<Collider2D> live = new HashSet<Collider2D>(all);
            Touching.RemoveWhere(p => !live.Contains(p.Item1) || !live.Contains(p.Item2));
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject) continue;
                    Bounds ba = a.WorldBounds, bb = b.WorldBounds;
                    float ox = Math.Min(ba.center.x + ba.extents.x, bb.center.x + bb.extents.x) - Math.Max(ba.center.x - ba.extents.x, bb.center.x - bb.extents.x);
                    float oy = Math.Min(ba.center.y + ba.extents.y, bb.center.y + bb.extents.y) - Math.Max(ba.center.y - ba.extents.y, bb.center.y - bb.extents.y);
                    var key = (a, b);
                    if (ox <= 0 || oy <= 0) { Touching.Remove(key); continue; }
                    if (!Touching.Add(key)) continue;
                    // The normal that b receives points from a toward b, along the axis of least overlap.
                    Vector2 n = oy < ox ? new Vector2(0, bb.center.y >= ba.center.y ? 1 : -1) : new Vector2(bb.center.x >= ba.center.x ? 1 : -1, 0);
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.SendToObject(b.gameObject, "OnTriggerEnter2D", a);
                        continue;
                    }
                    Engine.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b, otherCollider = a, Contact = new ContactPoint2D { normal = n * -1f, point = ba.center } });
                    Engine.SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a, otherCollider = b, Contact = new ContactPoint2D { normal = n, point = bb.center } });
                }
        }

        /// <summary>Distance along the ray to the box, or null when it misses.</summary>
        internal static float? RayBox(Vector2 origin, Vector2 dir, Bounds box)
        {
            float tMin = 0, tMax = float.MaxValue;
            float[] o = { origin.x, origin.y }, d = { dir.x, dir.y };
            float[] lo = { box.center.x - box.extents.x, box.center.y - box.extents.y }, hi = { box.center.x + box.extents.x, box.center.y + box.extents.y };
            for (int k = 0; k < 2; k++)
            {
                if (Math.Abs(d[k]) < 1e-6f) { if (o[k] < lo[k] || o[k] > hi[k]) return null; continue; }
                float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax) return null;
            }
            return tMin;
        }
    }
}
