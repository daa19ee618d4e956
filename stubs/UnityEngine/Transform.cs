// Stand-in for the engine's Transform, RectTransform and Rect (UnityEngine): the object hierarchy and its poses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Scale is always one here: nothing sets it.
    public class Transform : Component
    {
        [NonSerialized] internal Vector3 m_LocalPosition = Vector3.zero;
        [NonSerialized] internal Quaternion m_LocalRotation = Quaternion.identity;
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> m_Children = new List<Transform>();

        protected Transform()
        {
        }

        // Setting it keeps the world pose.
        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_Parent))
                return;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool was = m_GameObject.activeInHierarchy;
            Engine.Unlink(this);
            Engine.Link(this, p);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            bool now = m_GameObject.activeInHierarchy;
            if (was != now)
                Engine.HierarchyActiveChanged(m_GameObject, now);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (!ReferenceEquals(t.m_Parent, null))
                    t = t.m_Parent;
                return t;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            // Unity reports an index out of range as a UnityException with this message; this stub
            // throws ArgumentOutOfRangeException instead.
            if (index < 0 || index >= m_Children.Count)
                throw new ArgumentOutOfRangeException("index", "Transform child out of bounds");
            return m_Children[index];
        }

        // A child by name or by path "a/b"; inactive children are found too.
        public Transform Find(string n)
        {
            if (n == null)
                return null;
            string[] parts = n.Split('/');
            Transform t = this;
            for (int i = 0; i < parts.Length && !ReferenceEquals(t, null); i++)
            {
                if (parts[i].Length == 0)
                    continue;
                Transform next = null;
                for (int k = 0; k < t.m_Children.Count; k++)
                {
                    if (t.m_Children[k].name == parts[i])
                    {
                        next = t.m_Children[k];
                        break;
                    }
                }
                t = next;
            }
            return t;
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value.Normalized(); }
        }

        public Vector3 position
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.ToWorld(m_LocalPosition); }
            set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.ToLocal(value); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set
            {
                Quaternion q = value.Normalized();
                m_LocalRotation = ReferenceEquals(m_Parent, null) ? q : (Quaternion.Inverse(m_Parent.rotation) * q).Normalized();
            }
        }

        // Degrees, each 0..360.
        public Vector3 eulerAngles
        {
            // Only a getter exists here, while Unity's Transform.eulerAngles can also be set.
            get { return rotation.eulerAngles; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        private Vector3 ToWorld(Vector3 p)
        {
            Vector3 r = m_LocalRotation * p + m_LocalPosition;
            return ReferenceEquals(m_Parent, null) ? r : m_Parent.ToWorld(r);
        }

        private Vector3 ToLocal(Vector3 p)
        {
            Vector3 l = ReferenceEquals(m_Parent, null) ? p : m_Parent.ToLocal(p);
            return Quaternion.Inverse(m_LocalRotation) * (l - m_LocalPosition);
        }
    }

    public sealed class RectTransform : Transform
    {
        [NonSerialized] private Vector2 m_SizeDelta = Vector2.zero;

        internal RectTransform()
        {
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        // Around the pivot, at the centre here.
        public Rect rect
        {
            get { return new Rect(-m_SizeDelta.x * 0.5f, -m_SizeDelta.y * 0.5f, m_SizeDelta.x, m_SizeDelta.y); }
        }
    }

    public struct Rect
    {
        private float m_XMin;
        private float m_YMin;
        private float m_Width;
        private float m_Height;

        public Rect(float x, float y, float width, float height)
        {
            m_XMin = x;
            m_YMin = y;
            m_Width = width;
            m_Height = height;
        }

        public float xMin { get { return m_XMin; } }
        public float yMin { get { return m_YMin; } }
        public float xMax { get { return m_XMin + m_Width; } }
        public float yMax { get { return m_YMin + m_Height; } }
        public Vector2 min { get { return new Vector2(xMin, yMin); } }
        public Vector2 max { get { return new Vector2(xMax, yMax); } }
    }
}
