// Stand-in for Unity's 2D physics queries: OverlapPoint and Raycast over the active circle and
// polygon colliders, in world space. As in Unity's default settings, a ray that starts inside a
// collider hits it at its origin; the nearest hit wins.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 point) { return false; }

        /// <summary>The distance along the ray to the first crossing of the outline, or -1.</summary>
        internal virtual float Cast(Vector2 origin, Vector2 direction, float distance) { return -1; }
    }

    /// <summary>
    /// Circles in this stub are centred on the transform's position and have no offset, unlike
    /// Unity's CircleCollider2D, whose offset moves the centre away from the transform.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get
            {
                var s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        internal override bool Contains(Vector2 point)
        {
            float r = WorldRadius;
            return (point - (Vector2)transform.position).sqrMagnitude <= r * r;
        }

        internal override float Cast(Vector2 origin, Vector2 direction, float distance)
        {
            var m = origin - (Vector2)transform.position;
            float r = WorldRadius;
            float b = Vector2.Dot(m, direction);
            float c = m.sqrMagnitude - r * r;
            float disc = b * b - c;
            if (disc < 0) return -1;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0 && t <= distance ? t : -1;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public List<Vector2[]> paths = new List<Vector2[]>();

        public int pathCount { get { return paths.Count; } }

        public Vector2[] GetPath(int index) { return (Vector2[])paths[index].Clone(); }

        public void SetPath(int index, Vector2[] points)
        {
            while (paths.Count <= index) paths.Add(new Vector2[0]);
            paths[index] = (Vector2[])points.Clone();
        }

        private IEnumerable<Vector2[]> WorldPaths()
        {
            foreach (var path in paths)
                yield return Array.ConvertAll(path, p => (Vector2)transform.TransformPoint(p));
        }

        internal override bool Contains(Vector2 point)
        {
            bool inside = false;
            foreach (var path in WorldPaths())
            {
                for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
                {
                    if ((path[i].y > point.y) != (path[j].y > point.y) &&
                        point.x < (path[j].x - path[i].x) * (point.y - path[i].y) / (path[j].y - path[i].y) + path[i].x)
                        inside = !inside;
                }
            }
            return inside;
        }

        internal override float Cast(Vector2 origin, Vector2 direction, float distance)
        {
            float best = -1;
            foreach (var path in WorldPaths())
            {
                for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
                {
                    var edge = path[i] - path[j];
                    float denom = direction.x * edge.y - direction.y * edge.x;
                    if (Math.Abs(denom) < 1e-9f) continue;
                    var d = path[j] - origin;
                    float t = (d.x * edge.y - d.y * edge.x) / denom;
                    float u = (d.x * direction.y - d.y * direction.x) / denom;
                    if (t >= 0 && t <= distance && u >= 0 && u <= 1 && (best < 0 || t < best)) best = t;
                }
            }
            return best;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;

        public Transform transform { get { return collider != null ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        private static IEnumerable<Collider2D> Active(int layerMask)
        {
            foreach (var c in Scene.colliders.ToArray())
                if (!c.destroyed && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                    yield return c;
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            foreach (var c in Active(layerMask))
                if (c.Contains(point)) return c;
            return null;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            direction = direction.normalized;
            foreach (var c in Active(layerMask))
            {
                float t = c.Contains(origin) ? 0 : c.Cast(origin, direction, distance);
                if (t >= 0 && (hit.collider == null || t < hit.distance))
                {
                    hit.collider = c;
                    hit.distance = t;
                    hit.point = origin + direction * t;
                }
            }
            return hit;
        }
    }
}
