// Stands in for UnityEngine.Transform and UnityEngine.RectTransform. Every transform here is a
// RectTransform. The hierarchy is real (parent, children in sibling order, Find by name or path, foreach over
// children) and so is the maths: world position / rotation / scale are computed from the parent chain as
// Unity does, and SetParent(p) keeps the world pose. A RectTransform's local x/y come from its
// anchoredPosition, anchors and pivot within the parent's rect; there is no layout engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        internal Transform()
        {
        }

        RectTransform Rect => (RectTransform)this;

        // ---- hierarchy ----

        public Transform parent
        {
            get => m_Parent;
            // Unlike Unity, which logs a warning when the parent property is set on a
            // RectTransform, this stub logs nothing. Every transform here is a RectTransform, so
            // Unity would warn on every use of this setter.
            set => SetParent(value, true);
        }

        public int childCount => m_Children.Count;

        public Transform GetChild(int index)
        {
            // Out-of-range indices throw ArgumentOutOfRangeException in this stub, while Unity
            // throws UnityException with the same message.
            if (index < 0 || index >= m_Children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return m_Children[index];
        }

        public void SetParent(Transform p) => SetParent(p, true);

        /// <summary>Moves this under p (null: to the scene root) as its last child. With worldPositionStays
        /// the world position, rotation and scale are kept; otherwise the local values are.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == (object)m_Parent)
                return;
            if ((object)p != null && p.IsChildOf(this))
            {
                Debug.LogError("SetParent: '" + name + "' cannot be a child of itself or of its own child.");
                return;
            }
            GameObject go = m_GameObject;
            bool wasActive = go.activeInHierarchy;
            bool wasKept = go.KeptOnLoad;
            Vector3 worldPos = default(Vector3);
            Quaternion worldRot = default(Quaternion);
            M3 worldRS = default(M3);
            if (worldPositionStays)
            {
                worldPos = position;
                worldRot = rotation;
                worldRS = WorldRS();
            }

            Detach();
            m_Parent = p;
            if ((object)p == null)
            {
                go.m_DontDestroyOnLoad = wasKept;
                SceneObjects.AddRoot(go);
            }
            else
            {
                p.m_Children.Add(this);
            }

            if (worldPositionStays)
            {
                m_LocalRotation = (object)p == null ? worldRot : Quaternion.Normalize(Quaternion.Inverse(p.rotation) * worldRot);
                localPosition = (object)p == null ? worldPos : p.InverseTransformPoint(worldPos);
                m_LocalScale = LocalScaleFor(worldRS);
            }

            bool nowActive = go.activeInHierarchy;
            if (wasActive && !nowActive)
                Lifecycle.Deactivate(go);
            else if (!wasActive && nowActive)
                Lifecycle.Activate(go);
        }

        internal void Detach()
        {
            if ((object)m_Parent != null)
                m_Parent.m_Children.Remove(this);
            else
                SceneObjects.RemoveRoot(m_GameObject);
            m_Parent = null;
        }

        List<Transform> Siblings => (object)m_Parent != null ? m_Parent.m_Children : RootTransforms();

        static List<Transform> RootTransforms()
        {
            var list = new List<Transform>();
            foreach (GameObject go in SceneObjects.RootList)
                list.Add(go.m_Transform);
            return list;
        }

        public int GetSiblingIndex()
        {
            int i = Siblings.IndexOf(this);
            return i < 0 ? 0 : i;
        }

        public void SetSiblingIndex(int index)
        {
            if ((object)m_Parent == null)
            {
                List<GameObject> roots = SceneObjects.RootList;
                if (!roots.Remove(m_GameObject))
                    return;
                roots.Insert(Math.Max(0, Math.Min(index, roots.Count)), m_GameObject);
                return;
            }
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        /// <summary>A direct child by name, or a path of child names separated by '/'; inactive children are
        /// searched too.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                    continue;
                Transform next = null;
                foreach (Transform c in t.m_Children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if ((object)next == null)
                    return null;
                t = next;
            }
            return t;
        }

        /// <summary>True if this is parent or lies below it.</summary>
        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; (object)t != null; t = t.m_Parent)
                if ((object)t == (object)parent)
                    return true;
            return false;
        }

        /// <summary>Iterates the children by index, so destroying or moving one meanwhile is safe.</summary>
        public IEnumerator GetEnumerator() => new ChildEnumerator(this);

        sealed class ChildEnumerator : IEnumerator
        {
            readonly Transform m_Outer;
            int m_Index = -1;

            internal ChildEnumerator(Transform outer) { m_Outer = outer; }

            public object Current => m_Outer.GetChild(m_Index);
            public bool MoveNext() => ++m_Index < m_Outer.childCount;
            public void Reset() => m_Index = -1;
        }

        // ---- local and world pose ----

        public Vector3 localPosition
        {
            get
            {
                RectTransform rt = Rect;
                Vector2 p = rt.AnchorReference() + rt.m_AnchoredPosition;
                return new Vector3(p.x, p.y, rt.m_LocalPositionZ);
            }
            set
            {
                RectTransform rt = Rect;
                rt.m_AnchoredPosition = Vector2.Sub(new Vector2(value.x, value.y), rt.AnchorReference());
                rt.m_LocalPositionZ = value.z;
            }
        }

        public Quaternion localRotation
        {
            get => m_LocalRotation;
            set => m_LocalRotation = Quaternion.Normalize(value);
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        public Vector3 localEulerAngles
        {
            get => m_LocalRotation.eulerAngles;
            set => m_LocalRotation = Quaternion.Euler(value);
        }

        public Vector3 position
        {
            get => (object)m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
            set => localPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get
            {
                Quaternion q = m_LocalRotation;
                for (Transform p = m_Parent; (object)p != null; p = p.m_Parent)
                    q = p.m_LocalRotation * q;
                return q;
            }
            set
            {
                Quaternion q = Quaternion.Normalize(value);
                m_LocalRotation = (object)m_Parent == null ? q : Quaternion.Normalize(Quaternion.Inverse(m_Parent.rotation) * q);
            }
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>The world scale with the world rotation taken out (approximate under skew, as in Unity).</summary>
        internal Vector3 lossyScale => M3.FromQuaternion(Quaternion.Inverse(rotation)).Mul(WorldRS()).Diagonal;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = m_LocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
        }

        /// <summary>Moves along the object's own axes (rotation only, not scale).</summary>
        public void Translate(float x, float y, float z)
        {
            position = position + Quaternion.Rotate(rotation, new Vector3(x, y, z));
        }

        /// <summary>
        /// This method and InverseTransformPoint are internal here, while Unity's TransformPoint
        /// and InverseTransformPoint are public. Game code cannot call them through this stub.
        /// </summary>
        internal Vector3 TransformPoint(Vector3 p)
        {
            for (Transform t = this; (object)t != null; t = t.m_Parent)
                p = t.localPosition + Quaternion.Rotate(t.m_LocalRotation, Vector3.Scale(t.m_LocalScale, p));
            return p;
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if ((object)m_Parent != null)
                p = m_Parent.InverseTransformPoint(p);
            p = Quaternion.Rotate(Quaternion.Inverse(m_LocalRotation), Vector3.Sub(p, localPosition));
            return new Vector3(SafeDiv(p.x, m_LocalScale.x), SafeDiv(p.y, m_LocalScale.y), SafeDiv(p.z, m_LocalScale.z));
        }

        static float SafeDiv(float a, float b) => Math.Abs(b) < 1e-12f ? 0f : a / b;

        internal M3 WorldRS()
        {
            M3 m = M3.RS(m_LocalRotation, m_LocalScale);
            for (Transform p = m_Parent; (object)p != null; p = p.m_Parent)
                m = M3.RS(p.m_LocalRotation, p.m_LocalScale).Mul(m);
            return m;
        }

        /// <summary>The local scale that, under the current parent and local rotation, gives worldRS.</summary>
        Vector3 LocalScaleFor(M3 worldRS)
        {
            M3 local = worldRS;
            if ((object)m_Parent != null)
            {
                if (!m_Parent.WorldRS().TryInverse(out M3 inv))
                {
                    Vector3 ws = M3.FromQuaternion(Quaternion.Inverse(rotation)).Mul(worldRS).Diagonal;
                    Vector3 ps = m_Parent.lossyScale;
                    return new Vector3(SafeDiv(ws.x, ps.x), SafeDiv(ws.y, ps.y), SafeDiv(ws.z, ps.z));
                }
                local = inv.Mul(worldRS);
            }
            return M3.FromQuaternion(Quaternion.Inverse(m_LocalRotation)).Mul(local).Diagonal;
        }
    }

    public sealed class RectTransform : Transform
    {
        [SerializeField] Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField] internal Vector2 m_AnchoredPosition;
        [SerializeField] internal float m_LocalPositionZ;
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100f, 100f);
        [SerializeField] Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        public Vector2 anchorMin { get => m_AnchorMin; set => m_AnchorMin = value; }
        public Vector2 anchorMax { get => m_AnchorMax; set => m_AnchorMax = value; }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
        public Vector2 pivot { get => m_Pivot; set => m_Pivot = value; }

        /// <summary>The pivot's position relative to the anchors' reference point in the parent's rect.</summary>
        public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }

        public Vector3 anchoredPosition3D
        {
            get => new Vector3(m_AnchoredPosition.x, m_AnchoredPosition.y, m_LocalPositionZ);
            set
            {
                m_AnchoredPosition = new Vector2(value.x, value.y);
                m_LocalPositionZ = value.z;
            }
        }

        /// <summary>The lower left corner relative to the lower left anchor.</summary>
        public Vector2 offsetMin
        {
            get => Vector2.Sub(m_AnchoredPosition, Vector2.Scale(m_SizeDelta, m_Pivot));
            set
            {
                Vector2 offset = Vector2.Sub(value, offsetMin);
                m_SizeDelta = Vector2.Sub(m_SizeDelta, offset);
                m_AnchoredPosition += Vector2.Scale(offset, Vector2.Sub(Vector2.one, m_Pivot));
            }
        }

        /// <summary>The upper right corner relative to the upper right anchor.</summary>
        public Vector2 offsetMax
        {
            get => m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.Sub(Vector2.one, m_Pivot));
            set
            {
                Vector2 offset = Vector2.Sub(value, offsetMax);
                m_SizeDelta += offset;
                m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
            }
        }

        /// <summary>In local space: size is sizeDelta plus the anchors' spread over the parent's size; the
        /// pivot sits at the origin.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta + Vector2.Scale(Vector2.Sub(m_AnchorMax, m_AnchorMin), ParentSize);
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        Vector2 ParentSize => (object)m_Parent == null ? Vector2.zero : ((RectTransform)m_Parent).rect.size;

        /// <summary>Where the anchors are in the parent's local space, interpolated by the pivot when they
        /// are apart. A root's reference point is the origin.</summary>
        internal Vector2 AnchorReference()
        {
            if ((object)m_Parent == null)
                return Vector2.zero;
            Rect pr = ((RectTransform)m_Parent).rect;
            Vector2 f = m_AnchorMin + Vector2.Scale(Vector2.Sub(m_AnchorMax, m_AnchorMin), m_Pivot);
            return pr.min + Vector2.Scale(pr.size, f);
        }
    }

    /// <summary>A 3x3 matrix for rotation-and-scale sums (not a Unity type).</summary>
    internal struct M3
    {
        float a, b, c, d, e, f, g, h, i; // rows: (a b c) (d e f) (g h i)

        internal static M3 FromQuaternion(Quaternion q)
        {
            Vector3 cx = Quaternion.Rotate(q, new Vector3(1f, 0f, 0f));
            Vector3 cy = Quaternion.Rotate(q, new Vector3(0f, 1f, 0f));
            Vector3 cz = Quaternion.Rotate(q, new Vector3(0f, 0f, 1f));
            return new M3 { a = cx.x, d = cx.y, g = cx.z, b = cy.x, e = cy.y, h = cy.z, c = cz.x, f = cz.y, i = cz.z };
        }

        internal static M3 RS(Quaternion q, Vector3 s)
        {
            M3 m = FromQuaternion(q);
            m.a *= s.x; m.d *= s.x; m.g *= s.x;
            m.b *= s.y; m.e *= s.y; m.h *= s.y;
            m.c *= s.z; m.f *= s.z; m.i *= s.z;
            return m;
        }

        internal M3 Mul(M3 o) => new M3
        {
            a = a * o.a + b * o.d + c * o.g, b = a * o.b + b * o.e + c * o.h, c = a * o.c + b * o.f + c * o.i,
            d = d * o.a + e * o.d + f * o.g, e = d * o.b + e * o.e + f * o.h, f = d * o.c + e * o.f + f * o.i,
            g = g * o.a + h * o.d + i * o.g, h = g * o.b + h * o.e + i * o.h, i = g * o.c + h * o.f + i * o.i
        };

        internal Vector3 Diagonal => new Vector3(a, e, i);

        internal bool TryInverse(out M3 inv)
        {
            float det = a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);
            if (Math.Abs(det) < 1e-12f)
            {
                inv = default(M3);
                return false;
            }
            float k = 1f / det;
            inv = new M3
            {
                a = (e * i - f * h) * k, b = (c * h - b * i) * k, c = (b * f - c * e) * k,
                d = (f * g - d * i) * k, e = (a * i - c * g) * k, f = (c * d - a * f) * k,
                g = (d * h - e * g) * k, h = (b * g - a * h) * k, i = (a * e - b * d) * k
            };
            return true;
        }
    }
}
