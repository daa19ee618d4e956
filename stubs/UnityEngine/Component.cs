// Stand-in for the engine's Component and Behaviour (UnityEngine).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Only gameObject, transform and one GetComponent form exist here; the engine's Component also
    /// has tag, CompareTag, SendMessage and more.
    /// </summary>
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_EnabledCalled;
        [NonSerialized] internal bool m_Started;
        [NonSerialized] internal bool m_PendingAwake;
        [NonSerialized] internal bool m_DestroyCalled;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                if (m_Destroyed || !m_Awoken || ReferenceEquals(m_GameObject, null) || !m_GameObject.activeInHierarchy)
                    return;
                if (value)
                    Engine.ActivateComponent(this);
                else
                    Engine.DeactivateComponent(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !m_Destroyed && !ReferenceEquals(m_GameObject, null) && m_GameObject.activeInHierarchy; }
        }
    }
}
