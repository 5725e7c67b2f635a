// This project's own stand-in for Unity's 2D physics (not Unity's code): queries and trigger/collision
// messages computed from the collider shapes; Rigidbody2D velocity moves bodies on the fixed step.
// Overlapping bodies are not pushed apart. See README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
    public enum ForceMode2D { Force = 0, Impulse = 1 }
    public enum RigidbodyInterpolation2D { None = 0, Interpolate = 1, Extrapolate = 2 }
    public enum CollisionDetectionMode2D { Discrete = 0, Continuous = 1 }
    [Flags] public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public partial class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public bool usedByComposite { get; set; }
        public Collider2D() { Physics2D.colliders.Add(this); }

        public Rigidbody2D attachedRigidbody => gameObject?.GetComponentInParent<Rigidbody2D>(true);
        /// <summary>The collider's shape in world space: points (a point, a segment, an open chain or a closed polygon) grown by a radius.</summary>
        internal virtual Physics2D.Part[] Parts() => Array.Empty<Physics2D.Part>();
        internal Vector2 World(Vector2 local) => transform.TransformPoint(local + offset);
        internal float WorldRadius(float r) => r * Mathf.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));
        internal override void HostStateChanged() { if (!Physics2D.Live(this)) Physics2D.EndContacts(this); }

        public Bounds bounds
        {
            get
            {
                var parts = Parts();
                if (parts.Length == 0) return new Bounds(transform.position, Vector3.zero);
                Vector2 min = Vector2.positiveInfinity, max = Vector2.negativeInfinity;
                foreach (var p in parts)
                    foreach (var q in p.pts) { min = Vector2.Min(min, q - Vector2.one * p.r); max = Vector2.Max(max, q + Vector2.one * p.r); }
                var b = new Bounds();
                b.SetMinMax(new Vector3(min.x, min.y, transform.position.z), new Vector3(max.x, max.y, transform.position.z));
                return b;
            }
        }

        public bool OverlapPoint(Vector2 point) => Physics2D.Distance(Parts(), new[] { Physics2D.Point(point) }, out _, out _) <= Physics2D.Touch;
        public Vector2 ClosestPoint(Vector2 position)
        {
            float d = Physics2D.Distance(Parts(), new[] { Physics2D.Point(position) }, out var onThis, out _);
            return d <= 0f ? position : onThis;
        }
        public bool IsTouching(Collider2D collider) => Physics2D.Touching(this).Contains(collider);
        public int GetContacts(ContactPoint2D[] contacts)
        {
            int n = 0;
            foreach (var other in Physics2D.Touching(this))
                if (n < contacts.Length && !isTrigger && !other.isTrigger) contacts[n++] = Physics2D.Contact(this, other);
            return n;
        }
        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            return Physics2D.Fill(Physics2D.Overlapping(Parts(), contactFilter.Accepts).Where(c => c != this), results);
        }
        /// <summary>Sweeps this collider's shape along the direction and reports what it would hit, nearest first.</summary>
        public int Cast(Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance = float.PositiveInfinity)
        {
            var body = attachedRigidbody;
            var hits = Physics2D.Sweep(Parts(), direction, distance, c => c != this && (body == null || c.attachedRigidbody != body), contactFilter.Accepts);
            int n = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = hits[i];
            return n;
        }
    }

    public partial class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override Physics2D.Part[] Parts() => new[] { new Physics2D.Part(WorldRadius(radius), false, World(Vector2.zero)) };
    }

    public partial class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Physics2D.Part[] Parts()
        {
            var h = size * 0.5f;
            return new[] { new Physics2D.Part(0f, true, World(new Vector2(-h.x, -h.y)), World(new Vector2(h.x, -h.y)), World(new Vector2(h.x, h.y)), World(new Vector2(-h.x, h.y))) };
        }
    }

    public partial class PolygonCollider2D : Collider2D
    {
        /// <summary>
        /// Read-only and empty here, so Parts gives no shape and no query or contact ever finds
        /// this collider, unlike Unity, where the points can be set.
        /// </summary>
        public Vector2[] points { get; } = Array.Empty<Vector2>();
        internal override Physics2D.Part[] Parts() => points.Length == 0 ? Array.Empty<Physics2D.Part>() : new[] { new Physics2D.Part(0f, true, points.Select(World).ToArray()) };
    }

    public partial class EdgeCollider2D : Collider2D
    {
        /// <summary>
        /// Read-only here, unlike Unity, where the points can be set; the edge stays the unit
        /// segment along local x, moved by offset and the transform.
        /// </summary>
        public Vector2[] points { get; } = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };
        internal override Physics2D.Part[] Parts() => new[] { new Physics2D.Part(0f, false, points.Select(World).ToArray()) };
    }

    public partial class TilemapCollider2D : Collider2D
    {
        /// <summary>One box per cell of the Tilemap on this object that holds a tile.</summary>
        internal override Physics2D.Part[] Parts()
        {
            var map = GetComponent<Tilemaps.Tilemap>();
            if (map == null) return Array.Empty<Physics2D.Part>();
            return map.Cells().Select(c => new Physics2D.Part(0f, true, map.CellToWorld(c), map.CellToWorld(c + new Vector3Int(1, 0, 0)),
                map.CellToWorld(c + new Vector3Int(1, 1, 0)), map.CellToWorld(c + new Vector3Int(0, 1, 0)))).ToArray();
        }
    }

    /// <summary>The union of the shapes of the colliders on its body marked usedByComposite; those then act only through it.</summary>
    public partial class CompositeCollider2D : Collider2D
    {
        public enum GeometryType { Outlines = 0, Polygons = 1 }
        public enum GenerationType { Synchronous = 0, Manual = 1 }
        /// <summary>
        /// Kept but never read, so the composite always acts as the filled shapes of its members;
        /// in Unity, Outlines makes it a hollow chain of edges instead.
        /// </summary>
        public GeometryType geometryType { get; set; }
        public GenerationType generationType { get; set; }
        public float offsetDistance { get; set; } = 0.0005f;
        /// <summary>
        /// Does nothing here, unlike Unity, which rebuilds the composite's geometry; Parts gathers
        /// the members' shapes again on every query, so the Manual generation type changes nothing.
        /// </summary>
        public void GenerateGeometry() { }
        internal IEnumerable<Collider2D> Members() => gameObject.GetComponentsInChildren<Collider2D>()
            .Where(c => c.usedByComposite && !(c is CompositeCollider2D) && c.enabled && c.attachedRigidbody == attachedRigidbody);
        internal override Physics2D.Part[] Parts() => Members().SelectMany(c => c.Parts()).ToArray();
    }

    public partial class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        /// <summary>
        /// Fixed at 1 and has no setter, unlike Unity, where mass can be set; an Impulse of (2, 0)
        /// therefore always adds exactly 2 to velocity.x, and a force acts as acceleration.
        /// </summary>
        public float mass { get; } = 1f;
        public float drag { get; set; }
        /// <summary>
        /// Kept but never read, since Simulate never turns the body; freezeRotation likewise has no
        /// effect here, unlike Unity, where the body rotates and these settings matter.
        /// </summary>
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public RigidbodyType2D bodyType { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        /// <summary>
        /// Kept but never read by Simulate, so bodies move with no interpolation and are never
        /// swept between steps as Continuous detection would do in Unity.
        /// </summary>
        public RigidbodyInterpolation2D interpolation { get; set; }
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        public bool useFullKinematicContacts { get; set; }
        [NonSerialized] Vector2 force;
        [NonSerialized] Vector2? moveTo;
        bool isSimulated = true;
        public Rigidbody2D() { Physics2D.bodies.Add(this); }

        public bool simulated
        {
            get => isSimulated;
            set { isSimulated = value; if (!value) foreach (var c in gameObject.GetComponentsInChildren<Collider2D>(true)) if (c.attachedRigidbody == this) Physics2D.EndContacts(c); }
        }
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints2D.FreezeRotation) != 0;
            set => constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation;
        }
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public float rotation { get => transform.eulerAngles.z; set => transform.rotation = Quaternion.Euler(0f, 0f, value); }

        public void MovePosition(Vector2 position) => moveTo = position;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) velocity += force / mass; else this.force += force;
        }

        internal void Simulate(float dt)
        {
            if (!simulated || bodyType == RigidbodyType2D.Static || !gameObject.activeInHierarchy || gameObject.IsAsset) return;
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity = (velocity + (Physics2D.gravity * gravityScale + force / mass) * dt) / (1f + drag * dt);
            }
            force = Vector2.zero;
            var from = position;
            var to = moveTo ?? from + velocity * dt;
            moveTo = null;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) to.x = from.x;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) to.y = from.y;
            // The body jumps to the target with no collision response, so a dynamic body passes
            // into a static collider and only raises contact messages, where Unity would stop it
            // at the surface.
            if (to.x != from.x || to.y != from.y) position = to;
        }
    }

    public partial struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public partial struct ContactPoint2D
    {
        public Vector2 point { get; set; }
        public Collider2D collider { get; set; }
    }

    /// <summary>What OnCollision*2D receives: the other side of the contact.</summary>
    public partial class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public ContactPoint2D[] contacts { get; internal set; } = Array.Empty<ContactPoint2D>();
        public GameObject gameObject => collider.gameObject;
    }

    public partial struct ContactFilter2D
    {
        public bool useTriggers, useLayerMask;
        public LayerMask layerMask;
        public ContactFilter2D NoFilter() { useTriggers = true; useLayerMask = false; layerMask = Physics2D.AllLayers; return this; }
        internal bool Accepts(Collider2D c) => (useTriggers || !c.isTrigger) && (!useLayerMask || (layerMask & (1 << c.gameObject.layer)) != 0);
    }

    public static partial class Physics2D
    {
        // Queries hit every layer but Ignore Raycast unless given a mask, and hit triggers.
        internal const int DefaultRaycastLayers = ~(1 << 2), AllLayers = -1;
        /// <summary>
        /// Fixed and internal here, unlike Unity, where Physics2D.gravity can be read and set from
        /// game code; every dynamic body falls at 9.81 times its gravityScale.
        /// </summary>
        internal static readonly Vector2 gravity = new Vector2(0f, -9.81f);
        internal const float Touch = 1e-5f;

        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Collider2D a, Collider2D b), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        [ModuleInitializer]
        internal static void Install()
        {
            EngineHost.FixedStepped += FixedStep;
            EngineHost.Resetting += () =>
            {
                colliders.Clear(); bodies.Clear(); ignoredLayers.Clear(); ignoredPairs.Clear(); contacts.Clear();
            };
        }

        /// <summary>The stand-in's queries read the transforms as they stand, so there is nothing to sync.</summary>
        public static void SyncTransforms() { }

        // ---------------- queries ----------------

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) => OverlapPointAll(point, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers) => Overlapping(new[] { Point(point) }, Filter(layerMask)).ToArray();
        public static int OverlapPoint(Vector2 point, ContactFilter2D contactFilter, Collider2D[] results) => Fill(Overlapping(new[] { Point(point) }, contactFilter.Accepts), results);
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
            => Overlapping(new[] { new Part(radius, false, point) }, Filter(layerMask)).ToArray();
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers)
        {
            var rot = Quaternion.Euler(0f, 0f, angle);
            var h = size * 0.5f;
            Vector2 Corner(float x, float y) => point + (Vector2)(rot * new Vector3(x, y, 0f));
            return Overlapping(new[] { new Part(0f, true, Corner(-h.x, -h.y), Corner(h.x, -h.y), Corner(h.x, h.y), Corner(-h.x, h.y)) }, Filter(layerMask)).ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Sweep(new[] { Point(origin) }, direction, distance, c => true, Filter(layerMask)).FirstOrDefault();
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers) => Raycast(start, end - start, (end - start).magnitude, layerMask);
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Sweep(new[] { new Part(radius, false, origin) }, direction, distance, c => true, Filter(layerMask)).FirstOrDefault();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            var key = Key(collider1, collider2);
            if (!ignore) { ignoredPairs.Remove(key); return; }
            ignoredPairs.Add(key);
            EndContact(key);
        }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (!ignore) { ignoredLayers.Remove(key); return; }
            ignoredLayers.Add(key);
            foreach (var pair in contacts.Keys.ToArray())
                if (!CanTouch(pair.a, pair.b, out _)) EndContact(pair);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));

        static Func<Collider2D, bool> Filter(int layerMask) => c => (layerMask & (1 << c.gameObject.layer)) != 0;
        internal static int Fill(IEnumerable<Collider2D> found, Collider2D[] results)
        {
            int n = 0;
            foreach (var c in found) if (n < results.Length) results[n++] = c;
            return n;
        }

        internal static bool Live(Collider2D c)
        {
            if (c == null || !c.enabled || !c.gameObject.activeInHierarchy || c.gameObject.IsAsset) return false;
            var rb = c.attachedRigidbody;
            if (rb != null && !rb.simulated) return false;
            return !c.usedByComposite || c is CompositeCollider2D || rb == null || rb.GetComponent<CompositeCollider2D>() == null;
        }
        static Collider2D[] LiveColliders()
        {
            colliders.RemoveAll(c => c.destroyed);
            return colliders.Where(Live).ToArray();
        }

        internal static IEnumerable<Collider2D> Overlapping(Part[] shape, Func<Collider2D, bool> accept)
            => LiveColliders().Where(c => accept(c) && Distance(c.Parts(), shape, out _, out _) <= Touch);

        /// <summary>Moves the shape along the direction (by steps of its distance to each collider) and lists the colliders it meets, nearest first.</summary>
        internal static List<RaycastHit2D> Sweep(Part[] shape, Vector2 direction, float distance, Func<Collider2D, bool> other, Func<Collider2D, bool> accept)
        {
            var hits = new List<RaycastHit2D>();
            var dir = direction.normalized;
            foreach (var c in LiveColliders().Where(c => other(c) && accept(c)))
            {
                var parts = c.Parts();
                float t = 0f;
                for (int i = 0; i < 64 && t <= distance; i++)
                {
                    var moved = shape.Select(p => p.Moved(dir * t)).ToArray();
                    float d = Distance(moved, parts, out var onShape, out var normal);
                    if (d <= 1e-4f)
                    {
                        if (d <= 0f && t == 0f) normal = -dir;
                        hits.Add(new RaycastHit2D { collider = c, distance = t, normal = normal, point = onShape });
                        break;
                    }
                    if (dir == Vector2.zero) break;
                    t += d;
                }
            }
            return hits.OrderBy(h => h.distance).ToList();
        }

        // ---------------- contacts and messages ----------------

        static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b) => a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);

        /// <summary>Unity's rule: a pair touches when one side has a body that is not static (dynamic for a collision, kinematic too with full kinematic contacts), neither its layers nor the pair are ignored, and the colliders are not on one body.</summary>
        static bool CanTouch(Collider2D a, Collider2D b, out bool trigger)
        {
            trigger = a.isTrigger || b.isTrigger;
            Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            if (ra != null && ra == rb) return false;
            if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || ignoredPairs.Contains(Key(a, b))) return false;
            bool Moving(Rigidbody2D r) => r != null && r.bodyType != RigidbodyType2D.Static;
            if (trigger) return Moving(ra) || Moving(rb);
            bool Dynamic(Rigidbody2D r) => r != null && r.bodyType == RigidbodyType2D.Dynamic;
            bool FullKinematic(Rigidbody2D r) => r != null && r.bodyType == RigidbodyType2D.Kinematic && r.useFullKinematicContacts;
            return Dynamic(ra) || Dynamic(rb) || FullKinematic(ra) || FullKinematic(rb);
        }

        internal static IEnumerable<Collider2D> Touching(Collider2D c) => contacts.Keys.Where(k => k.a == c || k.b == c).Select(k => k.a == c ? k.b : k.a).ToArray();

        /// <summary>Where the other collider touches this one: the nearest point of its shape.</summary>
        internal static ContactPoint2D Contact(Collider2D self, Collider2D other)
        {
            Distance(other.Parts(), self.Parts(), out var point, out _);
            return new ContactPoint2D { point = point, collider = other };
        }

        static void FixedStep()
        {
            bodies.RemoveAll(b => b.destroyed);
            foreach (var body in bodies.ToArray()) body.Simulate(Time.fixedDeltaTime);
            var live = LiveColliders();
            var parts = live.ToDictionary(c => c, c => c.Parts());
            var now = new Dictionary<(Collider2D a, Collider2D b), bool>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if (CanTouch(live[i], live[j], out bool trigger) && Distance(parts[live[i]], parts[live[j]], out _, out _) <= Touch)
                        now[Key(live[i], live[j])] = trigger;
            foreach (var pair in contacts.ToArray())
                if (!now.TryGetValue(pair.Key, out bool t) || t != pair.Value) EndContact(pair.Key);
            foreach (var pair in now)
            {
                if (!Live(pair.Key.a) || !Live(pair.Key.b)) continue; // a message before this one turned a side off
                bool stay = contacts.ContainsKey(pair.Key);
                contacts[pair.Key] = pair.Value;
                Notify(pair.Key.a, pair.Key.b, pair.Value, stay ? "Stay" : "Enter");
            }
        }

        internal static void EndContacts(Collider2D c)
        {
            foreach (var pair in contacts.Keys.Where(k => k.a == c || k.b == c).ToArray()) EndContact(pair);
        }

        static void EndContact((Collider2D a, Collider2D b) pair)
        {
            if (!contacts.TryGetValue(pair, out bool trigger)) return;
            contacts.Remove(pair);
            Notify(pair.a, pair.b, trigger, "Exit");
        }

        /// <summary>Sends the message to each collider's object and, when the body sits elsewhere, to the body's object.</summary>
        static void Notify(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.gameObject == null) continue;
                object arg = trigger ? other : new Collision2D { collider = other, contacts = new[] { Contact(self, other) } };
                string name = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
                EngineHost.SendMessage(self.gameObject, name, arg, false);
                var body = self.attachedRigidbody;
                if (body != null && body.gameObject != self.gameObject) EngineHost.SendMessage(body.gameObject, name, arg, false);
            }
        }

        // ---------------- geometry ----------------

        /// <summary>A shape in world space: a point, a segment, an open chain or (closed) a filled polygon, grown by a radius.</summary>
        internal readonly struct Part
        {
            public readonly Vector2[] pts;
            public readonly float r;
            public readonly bool closed;
            public Part(float r, bool closed, params Vector2[] pts) { this.pts = pts; this.r = r; this.closed = closed && pts.Length > 2; }
            public Part Moved(Vector2 by) => new Part(r, closed, pts.Select(p => p + by).ToArray());
            public IEnumerable<(Vector2, Vector2)> Edges()
            {
                if (pts.Length == 1) yield return (pts[0], pts[0]);
                for (int i = 0; i + 1 < pts.Length; i++) yield return (pts[i], pts[i + 1]);
                if (closed) yield return (pts[pts.Length - 1], pts[0]);
            }
            public bool Contains(Vector2 q)
            {
                if (!closed) return false;
                bool inside = false;
                for (int i = 0, j = pts.Length - 1; i < pts.Length; j = i++)
                    if ((pts[i].y > q.y) != (pts[j].y > q.y) && q.x < (pts[j].x - pts[i].x) * (q.y - pts[i].y) / (pts[j].y - pts[i].y) + pts[i].x)
                        inside = !inside;
                return inside;
            }
        }

        internal static Part Point(Vector2 p) => new Part(0f, false, p);

        /// <summary>The gap between two shapes (0 or less when they overlap), the nearest point on the first and the direction from the second to it.</summary>
        internal static float Distance(Part[] a, Part[] b, out Vector2 onA, out Vector2 normal)
        {
            float best = float.PositiveInfinity;
            onA = normal = Vector2.zero;
            foreach (var pa in a)
                foreach (var pb in b)
                {
                    float core = CoreDistance(pa, pb, out var ca, out var cb);
                    float d = core - pa.r - pb.r;
                    if (d >= best) continue;
                    best = d;
                    normal = core > 0f ? (ca - cb) / core : Vector2.zero;
                    onA = ca - normal * pa.r;
                }
            return best;
        }

        static float CoreDistance(Part a, Part b, out Vector2 ca, out Vector2 cb)
        {
            foreach (var q in b.pts) if (a.Contains(q)) { ca = cb = q; return 0f; }
            foreach (var q in a.pts) if (b.Contains(q)) { ca = cb = q; return 0f; }
            float best = float.PositiveInfinity;
            ca = cb = Vector2.zero;
            foreach (var (p1, p2) in a.Edges())
                foreach (var (q1, q2) in b.Edges())
                {
                    float d = SegmentDistance(p1, p2, q1, q2, out var x, out var y);
                    if (d < best) { best = d; ca = x; cb = y; }
                }
            return best;
        }

        static float Cross(Vector2 a, Vector2 b) => a.x * b.y - a.y * b.x;
        static Vector2 Nearest(Vector2 a, Vector2 b, Vector2 q)
        {
            var ab = b - a;
            float len = ab.sqrMagnitude;
            return len <= 0f ? a : a + ab * Mathf.Clamp01(Vector2.Dot(q - a, ab) / len);
        }
        static float SegmentDistance(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2, out Vector2 onP, out Vector2 onQ)
        {
            Vector2 r = p2 - p1, s = q2 - q1;
            float denom = Cross(r, s);
            if (Mathf.Abs(denom) > 1e-12f)
            {
                float t = Cross(q1 - p1, s) / denom, u = Cross(q1 - p1, r) / denom;
                if (t >= 0f && t <= 1f && u >= 0f && u <= 1f) { onP = onQ = p1 + r * t; return 0f; }
            }
            var candidates = new[] { (p1, Nearest(q1, q2, p1)), (p2, Nearest(q1, q2, p2)), (Nearest(p1, p2, q1), q1), (Nearest(p1, p2, q2), q2) };
            var best = candidates.OrderBy(c => (c.Item1 - c.Item2).sqrMagnitude).First();
            onP = best.Item1; onQ = best.Item2;
            return (onP - onQ).magnitude;
        }
    }
}
