// Stand-in for the Unity engine's 2D physics, no more than the game needs: a raycast straight down
// against edge colliders, and trigger colliders told when their point goes under an edge's line.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Vector2 normal;
    }

    public class Collider2D : Behaviour
    {
        internal static List<Collider2D> m_all = new List<Collider2D>();
        public bool isTrigger;
        bool m_isUnder;

        internal bool isLive
        {
            get { return enabled && gameObject.activeInHierarchy && gameObject.isInScene; }
        }

        /// <summary>
        /// After each frame's updates: a trigger whose point has gone under an edge collider's line
        /// gets OnTriggerEnter2D(edge) once on entering.
        /// </summary>
        internal static void checkTriggers()
        {
            m_all.RemoveAll(c => !c.gameObject.isInScene);
            foreach (Collider2D c in m_all.ToArray())
            {
                if (!c.isTrigger)
                {
                    continue;
                }
                EdgeCollider2D edge = c.isLive ? Physics2D.edgeAbove(c.transform.position) : null;
                if (edge != null && !c.m_isUnder)
                {
                    c.gameObject.send("OnTriggerEnter2D", edge);
                }
                c.m_isUnder = edge != null;
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        /// <summary>
        /// The line's height and normal at x, in world space; false where the line does not reach x.
        /// </summary>
        internal bool lineAt(float x, out float y, out Vector2 normal)
        {
            for (int i = 1; i < points.Length; i++)
            {
                Vector3 a = transform.toWorld(points[i - 1]);
                Vector3 b = transform.toWorld(points[i]);
                if (a.x != b.x && (x - a.x) * (x - b.x) <= 0)
                {
                    y = a.y + (b.y - a.y) * (x - a.x) / (b.x - a.x);
                    float length = Mathf.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y));
                    normal = new Vector2(-(b.y - a.y) / length, (b.x - a.x) / length);
                    if (normal.y < 0)
                    {
                        normal = new Vector2(-normal.x, -normal.y);
                    }
                    return true;
                }
            }
            y = 0;
            normal = new Vector2(0, 1);
            return false;
        }
    }

    public static class Physics2D
    {
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            // Colliders here meet only edge colliders, never each other: there is nothing to ignore.
        }

        /// <summary>
        /// Casts straight down from origin, the only direction the game casts in: the nearest edge
        /// collider's line below it, or a hit with no collider.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (Collider2D c in Collider2D.m_all)
            {
                float y;
                Vector2 normal;
                if (c is EdgeCollider2D edge && edge.isLive && edge.lineAt(origin.x, out y, out normal)
                    && y <= origin.y && (hit.collider == null || y > hit.point.y))
                {
                    hit.collider = edge;
                    hit.point = new Vector2(origin.x, y);
                    hit.normal = normal;
                }
            }
            return hit;
        }

        internal static EdgeCollider2D edgeAbove(Vector3 point)
        {
            foreach (Collider2D c in Collider2D.m_all)
            {
                float y;
                Vector2 normal;
                if (c is EdgeCollider2D edge && edge.isLive && edge.lineAt(point.x, out y, out normal) && point.y < y)
                {
                    return edge;
                }
            }
            return null;
        }
    }
}
