// Part of the plain stand-in for the Unity engine: box colliders, Physics.Raycast against them,
// layers by name, and the perspective Camera (ScreenPointToRay / WorldToScreenPoint).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 dir;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get => dir; set => dir = value.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        // Slab test in the box's local space; the ray parameter is kept, so it is the world distance.
        internal override bool Hit(Ray ray, out float distance)
        {
            distance = 0;
            var t = transform;
            var o = t.InverseTransformPoint(ray.origin) - center;
            var d = t.InverseTransformVector(ray.direction);
            double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, hh = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-12)
                {
                    if (oo[i] < -hh[i] || oo[i] > hh[i]) return false;
                    continue;
                }
                double t1 = (-hh[i] - oo[i]) / dd[i], t2 = (hh[i] - oo[i]) / dd[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (tmin < 0) return false; // a ray starting inside a collider does not hit it
            distance = (float)tmin;
            return true;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// This stub takes no layer mask and hits objects on every layer, including "Ignore
        /// Raycast", which Unity's default raycast skips.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            bool found = false;
            float best = float.PositiveInfinity;
            foreach (var g in World.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (var c in g.comps)
                {
                    if (!(c is Collider col) || !col.enabled || c.destroyed) continue;
                    if (col.Hit(ray, out float dist) && dist <= maxDistance && dist < best)
                    {
                        best = dist; found = true;
                        hitInfo = new RaycastHit { collider = col };
                    }
                }
            }
            return found;
        }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };
        static int next = 8;
        public static int NameToLayer(string layerName)
        {
            if (layerName == null) return -1;
            lock (layers)
            {
                // An unknown name gets a fresh layer number here, counting up from 8, while Unity
                // returns -1 for a layer name that is not defined.
                if (!layers.TryGetValue(layerName, out int n)) layers[layerName] = n = next++;
                return n;
            }
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var g in World.objects.ToArray())
                {
                    if (g.destroyed || !g.activeInHierarchy) continue;
                    var cam = g.GetComponent<Camera>();
                    if (cam is null || !cam.enabledField) continue;
                    // This stub picks the camera by the object name "Main Camera" and otherwise
                    // falls back to any enabled camera, while Unity picks only an enabled camera
                    // tagged MainCamera and gives null when there is none.
                    if (g.nameField == "Main Camera") return cam;
                    first ??= cam;
                }
                return first;
            }
        }

        float TanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360.0);
        static float Aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var t = transform;
            float nx = pos.x / Screen.width * 2 - 1, ny = pos.y / Screen.height * 2 - 1;
            var dir = t.forward + t.right * (nx * TanHalf * Aspect) + t.up * (ny * TanHalf);
            return new Ray(t.position, dir);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var t = transform;
            var d = position - t.position;
            float z = Vector3.Dot(d, t.forward);
            if (Math.Abs(z) < 1e-6f) z = 1e-6f;
            float nx = Vector3.Dot(d, t.right) / (z * TanHalf * Aspect), ny = Vector3.Dot(d, t.up) / (z * TanHalf);
            return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, z);
        }
    }
}
