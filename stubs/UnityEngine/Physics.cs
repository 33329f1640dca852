// Stand-in for the Unity engine (not Unity itself): ray casts against sphere and box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>The nearest hit at a distance of 0 or more among active colliders; a ray from inside a collider hits its far side.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>())
            {
                float t = c.Hit(origin, d);
                if (t < 0 || t > maxDistance || (found && t >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
                found = true;
            }
            return found;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public abstract class Collider : Component
    {
        /// <summary>Distance along the unit direction d to the surface, or -1 for none.</summary>
        internal abstract float Hit(Vector3 origin, Vector3 d);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float Hit(Vector3 origin, Vector3 d)
        {
            Vector3 l = origin - transform.position;
            float b = Vector3.Dot(l, d), disc = b * b - Vector3.Dot(l, l) + radius * radius;
            if (disc < 0) return -1;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0 ? t : -b + (float)Math.Sqrt(disc);
        }
    }

    /// <summary>A box along the world axes.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override float Hit(Vector3 origin, Vector3 d)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float min = transform.position[i] - size[i] / 2, max = transform.position[i] + size[i] / 2;
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (origin[i] < min || origin[i] > max) return -1;
                    continue;
                }
                float t1 = (min - origin[i]) / d[i], t2 = (max - origin[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > far ? -1 : near >= 0 ? near : far;
        }
    }
}
