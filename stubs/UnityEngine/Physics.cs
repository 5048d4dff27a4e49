// Stand-in for the Unity engine's physics: rigidbodies moved by their velocity each fixed
// step, box colliders, trigger overlaps and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        [NonSerialized] internal Vector3? target;

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 position) { target = position; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Min => transform.position - size * 0.5f;
        internal Vector3 Max => transform.position + size * 0.5f;

        internal bool Holds(Vector3 p) => p.x >= Min.x && p.x <= Max.x && p.y >= Min.y && p.y <= Max.y && p.z >= Min.z && p.z <= Max.z;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        static List<BoxCollider> Colliders() => Host.objects
            .Where(o => o && o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<BoxCollider>())
            .Where(c => c.enabled).ToList();

        /// <summary>Moves the rigidbodies, then sends OnTriggerEnter to both sides of each new overlap.</summary>
        internal static void Step()
        {
            foreach (Rigidbody rb in Host.objects.Where(o => o && o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                // Bodies here move only by velocity or a pending MovePosition, with no gravity and
                // no push-back from other colliders, unlike Unity's Rigidbody.
                rb.position = rb.target ?? rb.position + rb.velocity * Host.Step;
                rb.target = null;
            }
            List<BoxCollider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    BoxCollider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)) continue;
                    if (a.Max.x < b.Min.x || b.Max.x < a.Min.x || a.Max.y < b.Min.y || b.Max.y < a.Min.y || a.Max.z < b.Min.z || b.Max.z < a.Min.z) continue;
                    now.Add((a, b));
                    if (overlaps.Contains((a, b))) continue;
                    // Only entry is reported: this stub sends neither OnTriggerStay nor
                    // OnTriggerExit, which Unity sends while an overlap lasts and when it ends.
                    Trigger(a, b);
                    Trigger(b, a);
                }
            }
            overlaps = now;
        }

        static void Trigger(Collider self, Collider other)
        {
            if (!self || !other) return;
            foreach (Behaviour b in self.gameObject.components.OfType<Behaviour>().Where(b => b.awoken).ToList()) Host.Send(b, "OnTriggerEnter", other);
        }

        /// <summary>The nearest collider along the ray, skipping one that holds the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (BoxCollider c in Colliders())
            {
                if (c.Holds(origin)) continue;
                float near = 0, far = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] min = { c.Min.x, c.Min.y, c.Min.z }, max = { c.Max.x, c.Max.y, c.Max.z };
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    if (d[k] == 0)
                    {
                        if (o[k] < min[k] || o[k] > max[k]) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (min[k] - o[k]) / d[k], t2 = (max[k] - o[k]) / d[k];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }
    }
}
