// Stand-in for the Unity engine (UnityEngine): Collider, SphereCollider and BoxCollider. No physics engine:
// a collider is a volume in world space (a sphere, or the axis-aligned box around a rotated box) used by
// Physics for overlaps, rays and trigger events.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        // The awoken colliders of scene objects, in the order they woke (Physics walks this list).
        internal static readonly List<Collider> all = new List<Collider>();

        public bool isTrigger;
        public bool enabled = true;

        internal override void EngineAwake() { if (!all.Contains(this)) all.Add(this); }
        internal override void EngineDestroy() { all.Remove(this); }

        // Takes part in physics: not destroyed, enabled, on an active object.
        internal bool Live { get { return !destroyed && enabled && Engine.IsActive(gameObject); } }

        // The Rigidbody this collider moves with: on its own object or the nearest ancestor (null if none).
        internal Rigidbody Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal abstract Volume WorldVolume();
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override Volume WorldVolume()
        {
            Vector3 s = transform.lossyScale;
            float scale = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return Volume.Sphere(transform.TransformPoint(center), Math.Abs(radius) * scale);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Volume WorldVolume()
        {
            Vector3 s = transform.lossyScale;
            Vector3 ax = transform.TransformDirection(Vector3.right) * Math.Abs(size.x * s.x * 0.5f);
            Vector3 ay = transform.TransformDirection(Vector3.up) * Math.Abs(size.y * s.y * 0.5f);
            Vector3 az = transform.TransformDirection(Vector3.forward) * Math.Abs(size.z * s.z * 0.5f);
            Vector3 extents = new Vector3(
                Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return Volume.Box(transform.TransformPoint(center), extents);
        }
    }

    // A sphere (center, radius) or an axis-aligned box (center, half extents) in world space.
    internal struct Volume
    {
        public bool isSphere;
        public Vector3 center;
        public float radius;
        public Vector3 extents;

        public static Volume Sphere(Vector3 c, float r) { return new Volume { isSphere = true, center = c, radius = r }; }
        public static Volume Box(Vector3 c, Vector3 e) { return new Volume { isSphere = false, center = c, extents = e }; }

        Vector3 Min { get { return center - extents; } }
        Vector3 Max { get { return center + extents; } }

        // The point of this volume nearest to p (p itself when inside).
        Vector3 Closest(Vector3 p)
        {
            if (isSphere)
            {
                Vector3 d = p - center;
                float m = d.magnitude;
                return m <= radius ? p : center + d * (radius / m);
            }
            Vector3 lo = Min, hi = Max;
            return new Vector3(Math.Clamp(p.x, lo.x, hi.x), Math.Clamp(p.y, lo.y, hi.y), Math.Clamp(p.z, lo.z, hi.z));
        }

        public bool Contains(Vector3 p)
        {
            if (isSphere) return (p - center).sqrMagnitude <= radius * radius;
            Vector3 lo = Min, hi = Max;
            return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
        }

        // True when the two volumes touch or overlap.
        public static bool Meet(Volume a, Volume b)
        {
            if (a.isSphere && b.isSphere)
            {
                float r = a.radius + b.radius;
                return (a.center - b.center).sqrMagnitude <= r * r;
            }
            if (a.isSphere) return (b.Closest(a.center) - a.center).sqrMagnitude <= a.radius * a.radius;
            if (b.isSphere) return (a.Closest(b.center) - b.center).sqrMagnitude <= b.radius * b.radius;
            return Math.Abs(a.center.x - b.center.x) <= a.extents.x + b.extents.x
                && Math.Abs(a.center.y - b.center.y) <= a.extents.y + b.extents.y
                && Math.Abs(a.center.z - b.center.z) <= a.extents.z + b.extents.z;
        }

        // Distance along the ray (unit direction) to where it enters this volume. A ray that starts inside
        // does not hit it, as in Unity.
        public bool Enter(Vector3 origin, Vector3 dir, out float distance)
        {
            distance = 0f;
            if (Contains(origin)) return false;
            if (isSphere)
            {
                Vector3 m = origin - center;
                float b = Vector3.Dot(m, dir);
                float disc = b * b - (m.sqrMagnitude - radius * radius);
                if (b > 0f || disc < 0f) return false;
                distance = -b - (float)Math.Sqrt(disc);
                return true;
            }
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 lo = Min, hi = Max;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
                float d = i == 0 ? dir.x : i == 1 ? dir.y : dir.z;
                float l = i == 0 ? lo.x : i == 1 ? lo.y : lo.z;
                float h = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < l || o > h) return false;
                    continue;
                }
                float t1 = (l - o) / d, t2 = (h - o) / d;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                near = Math.Max(near, t1);
                far = Math.Min(far, t2);
                if (near > far || far < 0f) return false;
            }
            distance = Math.Max(near, 0f);
            return true;
        }
    }
}
