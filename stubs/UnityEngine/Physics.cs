// Stand-in for the Unity engine (UnityEngine): Physics and RaycastHit. Plain volumes, no physics engine:
// OverlapSphere and Raycast test the colliders' world volumes; after each FixedUpdate phase the step moves the
// rigidbodies, then sends OnTriggerEnter/Stay/Exit for overlapping pairs where at least one is a trigger.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public struct RaycastHit
    {
        internal Collider hitCollider;
        public Vector3 point;

        // As in Unity: the transform of the collider's rigidbody when it has one, else the collider's own.
        public Transform transform
        {
            get
            {
                if (hitCollider == null) return null;
                Rigidbody body = hitCollider.Body;
                return body != null ? body.transform : hitCollider.transform;
            }
        }
    }

    public static class Physics
    {
        // A pair of colliders, the one that woke first in a.
        class Pair { public Collider a, b; }

        static Dictionary<(int, int), Pair> touching = new Dictionary<(int, int), Pair>();
        static readonly Dictionary<(int, int), Pair> ignored = new Dictionary<(int, int), Pair>();

#pragma warning disable CA2255 // the contract's way to set the engine's hooks
        [ModuleInitializer]
#pragma warning restore CA2255
        internal static void Init()
        {
            Engine.PhysicsStep = Step;
            Engine.OnReset += Reset;
        }

        static void Reset()
        {
            touching = new Dictionary<(int, int), Pair>();
            ignored.Clear();
            Collider.all.Clear();
            Rigidbody.all.Clear();
            Gizmos.color = Color.white;
        }

        static (int, int) Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x, y) : (y, x);
        }

        static bool InMask(Collider c, int layerMask) { return (layerMask & (1 << c.gameObject.layer)) != 0; }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            Volume sphere = Volume.Sphere(position, radius);
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Collider.all.ToArray())
                if (c.Live && InMask(c, layerMask) && Volume.Meet(sphere, c.WorldVolume())) found.Add(c);
            return found.ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude < 0.5f) return false;
            float best = float.PositiveInfinity;
            foreach (Collider c in Collider.all.ToArray())
            {
                if (!c.Live || !InMask(c, layerMask)) continue;
                float d;
                if (!c.WorldVolume().Enter(origin, dir, out d) || d > distance || d >= best) continue;
                best = d;
                hitInfo.hitCollider = c;
                hitInfo.point = origin + dir * d;
            }
            return hitInfo.hitCollider != null;
        }

        // The pair stops touching; as in Unity, if they overlap now the next step sends Exit to both.
        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            if (collider1 == null || collider2 == null || collider1 == collider2) return;
            ignored[Key(collider1, collider2)] = new Pair { a = collider1, b = collider2 };
        }

        // Engine.PhysicsStep: after each FixedUpdate phase.
        static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody rb in Rigidbody.all.ToArray()) rb.Advance(dt);

            List<(int, int)> gone = new List<(int, int)>();
            foreach (var e in ignored) if (e.Value.a == null || e.Value.b == null) gone.Add(e.Key);
            foreach (var k in gone) ignored.Remove(k);

            List<Collider> live = new List<Collider>();
            List<Volume> volumes = new List<Volume>();
            foreach (Collider c in Collider.all.ToArray())
                if (c.Live) { live.Add(c); volumes.Add(c.WorldVolume()); }

            Dictionary<(int, int), Pair> now = new Dictionary<(int, int), Pair>();
            List<Pair> order = new List<Pair>();
            for (int i = 0; i < live.Count; i++)
            {
                Collider a = live[i];
                Rigidbody bodyA = a.Body;
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider b = live[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject) continue;
                    if (bodyA != null && bodyA == b.Body) continue;
                    var key = Key(a, b);
                    if (ignored.ContainsKey(key) || !Volume.Meet(volumes[i], volumes[j])) continue;
                    Pair p;
                    if (!touching.TryGetValue(key, out p)) p = new Pair { a = a, b = b };
                    now[key] = p;
                    order.Add(p);
                }
            }

            // Pairs that ended: Exit only when both are still live (Unity sends none for a collider that was
            // destroyed, deactivated or disabled while inside).
            List<Pair> ended = new List<Pair>();
            foreach (var e in touching)
                if (!now.ContainsKey(e.Key) && e.Value.a.Live && e.Value.b.Live) ended.Add(e.Value);
            Dictionary<(int, int), Pair> before = touching;
            touching = now;

            foreach (Pair p in ended) Notify("OnTriggerExit", p);
            foreach (Pair p in order) Notify(before.ContainsKey(Key(p.a, p.b)) ? "OnTriggerStay" : "OnTriggerEnter", p);
        }

        static void Notify(string message, Pair p)
        {
            Tell(message, p.a, p.b);
            Tell(message, p.b, p.a);
        }

        // To the collider's object, and to its rigidbody's object when that is another one (as in Unity).
        static void Tell(string message, Collider self, Collider other)
        {
            GameObject go = self.gameObject;
            if (go == null) return;
            go.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            Rigidbody body = self.Body;
            if (body != null && body.gameObject != go) body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }
    }
}
