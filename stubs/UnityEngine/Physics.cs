// Stand-in for the Unity engine: box colliders as axis-aligned boxes, triggers, raycasts and a pinhole camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box stays axis-aligned and centred on the transform, ignoring rotation, scale and a
        /// collider center, all of which Unity applies.
        /// </summary>
        internal Vector3 min => transform.position - size * 0.5f;
        internal Vector3 max => transform.position + size * 0.5f;

        internal bool Overlaps(BoxCollider other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y
                && min.z < other.max.z && other.min.z < max.z;
        }

        // the distance along the ray to the box, or -1
        internal float Distance(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (MathF.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        // the nearest collider on the ray that is not a trigger
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (var box in Object.FindObjectsOfType<BoxCollider>().Where(c => !c.isTrigger))
            {
                // A ray that starts inside a box hits it at distance 0 here, whereas Unity's
                // raycast misses colliders it starts inside.
                float distance = box.Distance(ray);
                if (distance >= 0 && distance < hit.distance)
                {
                    hit = new RaycastHit { collider = box, distance = distance };
                }
            }
            return hit.collider != null;
        }

        // OnTriggerEnter and OnTriggerExit to both objects when a box and a trigger start or stop overlapping
        internal static void Step()
        {
            var boxes = Object.FindObjectsOfType<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    // Any box that meets a trigger fires here, whereas Unity also needs a
                    // Rigidbody on one of them.
                    if (boxes[i].isTrigger != boxes[j].isTrigger && boxes[i].Overlaps(boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach (var (a, b) in now.Except(touching))
            {
                _Send(a, b, "OnTriggerEnter");
            }
            foreach (var (a, b) in touching.Except(now).Where(p => p.Item1 && p.Item2))
            {
                _Send(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        static void _Send(BoxCollider a, BoxCollider b, string message)
        {
            foreach (var script in a.gameObject.components.OfType<MonoBehaviour>())
            {
                script.Send(message, b);
            }
            foreach (var script in b.gameObject.components.OfType<MonoBehaviour>())
            {
                script.Send(message, a);
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed, whereas Unity reports the actual screen or window.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        float _Scale => MathF.Tan(fieldOfView * MathF.PI / 360) / (Screen.height / 2f);

        public Ray ScreenPointToRay(Vector3 point)
        {
            Quaternion r = transform.rotation;
            Vector3 direction = r.forward + r.right * ((point.x - Screen.width / 2f) * _Scale) + r.up * ((point.y - Screen.height / 2f) * _Scale);
            return new Ray(transform.position, direction * (1 / direction.magnitude));
        }

        // x and y in pixels from the bottom left, z the depth in front of the camera
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Vector3 d = position - transform.position;
            float z = Vector3.Dot(d, r.forward);
            return new Vector3(Vector3.Dot(d, r.right) / z / _Scale + Screen.width / 2f, Vector3.Dot(d, r.up) / z / _Scale + Screen.height / 2f, z);
        }
    }
}
