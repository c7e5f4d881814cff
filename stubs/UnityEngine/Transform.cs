// Part of the plain stand-in for the Unity engine: the Transform hierarchy (local and world
// position / rotation / scale, child order, SetParent keeping the world pose, Rotate, RotateAround)
// and RectTransform, which holds the UI layout values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 lp = Vector3.zero, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value.Normalized(); }
        public Vector3 localScale { get => ls; set => ls = value; }

        public Transform parent
        {
            get => parentT;
            set => SetParent(value);
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetAsFirstSibling()
        {
            // In this stub a root transform stays where it is, while Unity moves it to the front
            // of the scene's root objects.
            if (parentT is null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(0, this);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p is null || p.destroyed) p = null;
            if (ReferenceEquals(p, parentT)) return;
            for (var a = p; !(a is null); a = a.parentT) if (ReferenceEquals(a, this)) return;
            Vector3 wp = position, wsc = lossyScale; Quaternion wr = rotation;
            World.ChangeActivation(go, () =>
            {
                parentT?.children.Remove(this);
                parentT = p;
                p?.children.Add(this);
                if (worldPositionStays)
                {
                    position = wp;
                    rotation = wr;
                    if (p is null) ls = wsc;
                    else
                    {
                        var ps = p.lossyScale;
                        ls = new Vector3(Div(wsc.x, ps.x), Div(wsc.y, ps.y), Div(wsc.z, ps.z));
                    }
                }
            });
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 position
        {
            get => parentT is null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT is null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT is null ? lr : (parentT.rotation * lr).Normalized();
            set => lr = parentT is null ? value.Normalized() : (Quaternion.Inverse(parentT.rotation) * value).Normalized();
        }
        /// <summary>
        /// This stub multiplies scales axis by axis down the parents. That matches Unity only when
        /// no rotation lies between a non-uniformly scaled parent and this transform; Unity derives
        /// lossyScale from the whole world matrix, so such rotations mix the axes.
        /// </summary>
        public Vector3 lossyScale => parentT is null ? ls : Vector3.Scale(parentT.lossyScale, ls);

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = lr * Vector3.Scale(ls, p) + lp;
            return parentT is null ? v : parentT.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = parentT is null ? p : parentT.InverseTransformPoint(p);
            v = Quaternion.Inverse(lr) * (v - lp);
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }
        public Vector3 InverseTransformVector(Vector3 d)
        {
            var v = parentT is null ? d : parentT.InverseTransformVector(d);
            v = Quaternion.Inverse(lr) * v;
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }

        public void Rotate(Vector3 eulers) => lr = (lr * Quaternion.Euler(eulers)).Normalized();
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 axis, float angle) => lr = (lr * Quaternion.AngleAxis(angle, axis)).Normalized();
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 size = new Vector2(100, 100), piv = new Vector2(0.5f, 0.5f);
        internal RectTransform() { }

        // Anchors are taken as centred on the parent: anchoredPosition is the local x/y.
        public Vector2 anchoredPosition
        {
            get => new Vector2(lp.x, lp.y);
            set => lp = new Vector3(value.x, value.y, lp.z);
        }
        public Vector2 sizeDelta { get => size; set => size = value; }
        public Vector2 pivot { get => piv; set => piv = value; }
        public Vector2 offsetMin
        {
            get => anchoredPosition - new Vector2(size.x * piv.x, size.y * piv.y);
            set
            {
                var max = offsetMax;
                size = max - value;
                anchoredPosition = value + new Vector2(size.x * piv.x, size.y * piv.y);
            }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + new Vector2(size.x * (1 - piv.x), size.y * (1 - piv.y));
            set
            {
                var min = offsetMin;
                size = value - min;
                anchoredPosition = min + new Vector2(size.x * piv.x, size.y * piv.y);
            }
        }
        public Rect rect => new Rect(-piv.x * size.x, -piv.y * size.y, size.x, size.y);
    }
}
