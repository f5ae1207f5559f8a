// Stand-in for Unity's 2D physics (Collider2D, Rigidbody2D, Collision2D, RaycastHit2D, Physics2D,
// LayerMask), kept plain: every collider is an axis-aligned box, bodies move by their velocity,
// there is no gravity and no collision response. Not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        // Host side: the box, scaled by the object's scale; rotation is ignored.
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }

        internal void Box(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale, p = transform.position;
            var half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            var centre = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            min = centre - half;
            max = centre + half;
        }
    }

    public enum RigidbodyConstraints2D { None = 0, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
        public float mass = 1;

        public void AddForce(Vector2 force) { velocity += force / mass * Time.deltaTime; }
    }

    public class Collision2D
    {
        readonly Collider2D m_Other;

        internal Collision2D(Collider2D other) { m_Other = other; }

        public GameObject gameObject { get { return m_Other.gameObject; } }
        public Transform transform { get { return m_Other.transform; } }
    }

    public struct RaycastHit2D
    {
        public float distance, fraction;
        public Transform transform;

        public static implicit operator bool(RaycastHit2D hit) { return hit.transform != null; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        /// <summary>Unity's built-in names; any other name gets a fixed user layer, 8 up, on first use.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!s_Layers.TryGetValue(layerName, out int layer))
                s_Layers[layerName] = layer = 8 + s_Layers.Count - 5;
            return layer;
        }
    }

    public static class Physics2D
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static (Collider2D, Collider2D) Pair(Collider2D a, Collider2D b) { return a.id < b.id ? (a, b) : (b, a); }

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore) ignored.Add(Pair(collider1, collider2));
            else ignored.Remove(Pair(collider1, collider2));
        }

        public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) { return ignored.Contains(Pair(collider1, collider2)); }

        /// <summary>The nearest box on the mask's layers that the ray crosses; a start inside a box hits at distance 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 d = direction / length;
            var hit = new RaycastHit2D();
            float best = float.PositiveInfinity;
            foreach (Collider2D c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.Box(out Vector2 min, out Vector2 max);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far)) continue;
                float t = Math.Max(near, 0);
                if (far < t || t > distance || t >= best) continue;
                best = t;
                hit.distance = t;
                hit.fraction = t / length;
                hit.transform = c.transform;
            }
            return hit;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            Vector2 d = end - start;
            return Raycast(start, d, (float)Math.Sqrt(d.x * d.x + d.y * d.y), layerMask);
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        static List<Collider2D> Live()
        {
            var live = new List<Collider2D>();
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled) live.Add(col);
            return live;
        }

        /// <summary>
        /// One step: bodies move by their velocity, then overlapping pairs with a body get trigger
        /// Enter/Stay/Exit, or collision Enter on the step they start touching.
        /// </summary>
        internal static void Step(float dt)
        {
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy && go.GetComponent<Rigidbody2D>() is Rigidbody2D rb && rb.constraints != RigidbodyConstraints2D.FreezeAll)
                    go.transform.position += (Vector3)(rb.velocity * dt);

            List<Collider2D> live = Live();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    Rigidbody2D ra = a.body, rb = b.body;
                    if ((ra == null && rb == null) || ra == rb || ignored.Contains(Pair(a, b))) continue;
                    a.Box(out Vector2 amin, out Vector2 amax);
                    b.Box(out Vector2 bmin, out Vector2 bmax);
                    if (amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y) now.Add(Pair(a, b));
                }

            var before = touching;
            touching = now;
            foreach (var p in now)
            {
                bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
                if (!before.Contains(p))
                {
                    if (trigger) Both(p, "OnTriggerEnter2D", false);
                    else Both(p, "OnCollisionEnter2D", true);
                }
                if (trigger) Both(p, "OnTriggerStay2D", false);
            }
            // Only triggers get Exit, and collisions get no Stay either, unlike Unity, which also
            // sends OnCollisionStay2D and OnCollisionExit2D.
            foreach (var p in before)
                if (!now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)) Both(p, "OnTriggerExit2D", false);
        }

        static void Both((Collider2D, Collider2D) p, string message, bool collision)
        {
            Send(p.Item1, p.Item2, message, collision);
            Send(p.Item2, p.Item1, message, collision);
        }

        static void Send(Collider2D to, Collider2D other, string message, bool collision)
        {
            if (!to.gameObject.activeInHierarchy) return;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour b) Host.Call(b, message, collision ? new Collision2D(other) : (object)other);
        }
    }
}
