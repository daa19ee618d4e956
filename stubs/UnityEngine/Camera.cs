// Stand-in for the engine's Camera (UnityEngine): its settings and a plain perspective mapping; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private int m_CullingMask = -1;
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
            get { return m_Projection; }
            set { m_Projection = value; }
        }

        // Viewport (0..1, 0..1) at distance z in front of the camera, to world space.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(m_FieldOfView * 0.5 * Math.PI / 180.0);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x * 2f - 1f) * halfWidth, (position.y * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
