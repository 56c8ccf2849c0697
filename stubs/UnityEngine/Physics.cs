// Stand-in for Unity's engine (UnityEngine): bodies, colliders and ray casts. There is no physics
// engine: nothing moves a body or finds contacts; the host hands contacts in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public class CapsuleCollider : Collider
    {
        public float height = 2f;
        public Vector3 center;
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public struct RaycastHit
    {
        public Vector3 normal;
        public Collider collider;
    }

    public static class Physics
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        /// <summary>
        /// Only records the pair, ordered so that either argument order gives one key. In Unity the
        /// pair also stops contacts between the two layers, and this stub has no physics engine to
        /// apply it.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore)
            {
                ignored.Add(key);
            }
            else
            {
                ignored.Remove(key);
            }
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2)
        {
            return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
        }

        /// <summary>
        /// Casts against the enabled, non-trigger box colliders of active objects, as unrotated
        /// boxes; a box that the ray starts inside is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // Only the normal and the collider are filled in, whereas Unity's hit also carries
            // point and distance. Triggers are skipped here, while Unity's default query settings
            // let a raycast hit them.
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            Vector3 dir = direction.normalized;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled && !b.isTrigger))
            {
                Vector3 scale = box.transform.lossyScale;
                Vector3 centre = box.transform.position + Vector3.Scale(box.center, scale);
                Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
                half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
                float[] o = { origin.x - centre.x, origin.y - centre.y, origin.z - centre.z };
                float[] d = { dir.x, dir.y, dir.z };
                float[] h = { half.x, half.y, half.z };
                float tMin = float.MinValue, tMax = float.MaxValue;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f)
                    {
                        miss = Math.Abs(o[i]) > h[i];
                        continue;
                    }
                    float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                    if (t1 > t2)
                    {
                        float swap = t1;
                        t1 = t2;
                        t2 = swap;
                    }
                    if (t1 > tMin)
                    {
                        tMin = t1;
                        axis = i;
                    }
                    tMax = Math.Min(tMax, t2);
                    miss = tMin > tMax;
                }
                if (miss || axis < 0 || tMin < 0 || tMin > maxDistance || tMin >= best)
                {
                    continue;
                }
                best = tMin;
                float[] n = new float[3];
                n[axis] = d[axis] > 0 ? -1f : 1f;
                hitInfo.normal = new Vector3(n[0], n[1], n[2]);
                hitInfo.collider = box;
            }
            return hitInfo.collider != null;
        }
    }
}
