// Stand-in for the engine's Camera (UnityEngine): its settings and a plain perspective mapping; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private float m_FarClipPlane = 1000f;
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private int m_CullingMask = -1;
        [NonSerialized] private bool m_CustomProjection;
        [NonSerialized] private Matrix4x4 m_Projection;

        public float nearClipPlane
        {
            get { return m_NearClipPlane; }
            set { m_NearClipPlane = value; }
        }

        public int cullingMask
        {
            get { return m_CullingMask; }
            set { m_CullingMask = value; }
        }

        public float aspect
        {
            get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_CustomProjection)
                    return m_Projection;
                return Perspective(m_FieldOfView, aspect, m_NearClipPlane, m_FarClipPlane);
            }
            set
            {
                m_Projection = value;
                m_CustomProjection = true;
            }
        }

        // Viewport (0..1, 0..1) at distance z in front of the camera, to world space.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(m_FieldOfView * 0.5 * Math.PI / 180.0);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x * 2f - 1f) * halfWidth, (position.y * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        private static Matrix4x4 Perspective(float fov, float aspect, float near, float far)
        {
            float f = 1f / (float)Math.Tan(fov * 0.5 * Math.PI / 180.0);
            Matrix4x4 m = new Matrix4x4();
            m.m00 = f / aspect;
            m.m11 = f;
            m.m22 = (far + near) / (near - far);
            m.m23 = 2f * far * near / (near - far);
            m.m32 = -1f;
            return m;
        }
    }
}
