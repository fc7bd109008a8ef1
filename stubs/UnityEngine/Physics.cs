// Stand-in for the Unity engine (not the engine): a plain 2D physics step, with gravity, solid
// colliders that stop moving bodies, trigger messages and the circle test the game's scripts ask for.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public bool IsSleeping() => false;
        public void WakeUp() { }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal Vector2 center => (Vector2)transform.position + offset;
        public abstract Bounds bounds { get; }
        // Whether the shape overlaps a circle of radius r at p.
        internal abstract bool Touches(Vector2 p, float r);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds => new Bounds { min = center - size / 2, max = center + size / 2 };

        internal override bool Touches(Vector2 p, float r)
        {
            var b = bounds;
            float dx = p.x - Mathf.Clamp(p.x, b.min.x, b.max.x), dy = p.y - Mathf.Clamp(p.y, b.min.y, b.max.y);
            return r > 0 ? dx * dx + dy * dy < r * r : p.x > b.min.x && p.x < b.max.x && p.y > b.min.y && p.y < b.max.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public override Bounds bounds => new Bounds { min = center - new Vector2(radius, radius), max = center + new Vector2(radius, radius) };
        internal override bool Touches(Vector2 p, float r) => ((Vector3)(p - center)).magnitude < radius + r;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Host.Live<Collider2D>().FirstOrDefault(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.Touches(point, radius));

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D c) return b.Touches(c.center, c.radius);
            if (b is CircleCollider2D d) return a.Touches(d.center, d.radius);
            Bounds p = a.bounds, q = b.bounds;
            return p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y;
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var cols = Host.Live<Collider2D>().Where(c => c.enabled).ToList();
            foreach (var body in Host.Live<Rigidbody2D>())
            {
                if (!body.isKinematic) body.velocity.y -= 9.81f * body.gravityScale * dt;
                // The body's solid colliders; none for a kinematic body, which nothing stops.
                var own = cols.Where(c => !body.isKinematic && c.gameObject == body.gameObject && !c.isTrigger).ToList();
                // Each solid pair the body overlaps, with the distance between their centres.
                List<(Collider2D a, Collider2D b, float gap)> Hits() => (from a in own from b in cols
                    where !b.isTrigger && b.gameObject != a.gameObject && Overlap(a, b)
                    select (a, b, ((Vector3)(b.center - a.center)).magnitude)).ToList();
                // A move is stopped by a new overlap, or by one it had that it goes deeper into.
                bool Blocked(List<(Collider2D a, Collider2D b, float gap)> was) =>
                    Hits().Any(h => !was.Any(w => w.a == h.a && w.b == h.b && w.gap < h.gap));
                var start = body.transform.position;
                var hits = Hits();
                body.transform.position = start + new Vector3(body.velocity.x * dt, 0);
                if (Blocked(hits)) { body.transform.position = start; body.velocity.x = 0; }
                start = body.transform.position;
                hits = Hits();
                body.transform.position = start + new Vector3(0, body.velocity.y * dt);
                if (Blocked(hits)) { body.transform.position = start; body.velocity.y = 0; }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].gameObject != cols[j].gameObject && Overlap(cols[i], cols[j]))
                        now.Add((cols[i], cols[j]));
            foreach (var p in now.ToList()) Send(p, touching.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Send(p, "OnTriggerExit2D");
            touching = now;
        }

        static void Send((Collider2D a, Collider2D b) p, string message)
        {
            foreach (var (to, other) in new[] { (p.a, p.b), (p.b, p.a) })
                if (to.gameObject.Live)
                    foreach (var s in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Host.Call(s, message, other);
        }
    }
}
