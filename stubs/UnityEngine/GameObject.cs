// Stand-in for the engine's GameObject (UnityEngine): components, active state, layer, Find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal int m_Layer;
        internal bool m_DontDestroy;
        internal bool m_IsPrefab;

        public GameObject(string name) : this(name, typeof(Transform), true)
        {
        }

        internal GameObject(string name, Type transformType, bool register)
        {
            this.name = name;
            Transform t = (Transform)Copier.CreateInstance(transformType);
            t.m_GameObject = this;
            m_Components.Add(t);
            if (register)
                Engine.Link(t, null);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public int layer
        {
            get { return m_Layer; }
            // Any layer number is stored here, whereas Unity accepts only layers 0 to 31 and logs
            // an error for others.
            set { m_Layer = value; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        // Active itself and all its parents (a prefab never is).
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed)
                    return false;
                for (Transform t = transform; !ReferenceEquals(t, null); t = t.m_Parent)
                {
                    GameObject go = t.m_GameObject;
                    if (!go.m_ActiveSelf)
                        return false;
                    if (ReferenceEquals(t.m_Parent, null) && go.m_IsPrefab)
                        return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now)
                Engine.HierarchyActiveChanged(this, now);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
                return transform;
            if (componentType == typeof(RectTransform))
                return ToRectTransform();
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType);
                return null;
            }
            // The component is created alone: unlike Unity, which also adds the components named
            // by a RequireComponent attribute on the type, this stub adds nothing else.
            Component c = (Component)Copier.CreateInstance(componentType);
            c.m_GameObject = this;
            m_Components.Add(c);
            Engine.Register(c);
            if (activeInHierarchy)
                Engine.ActivateComponent(c);
            return c;
        }

        // As for UI objects, the Transform is replaced.
        private RectTransform ToRectTransform()
        {
            Transform old = transform;
            RectTransform rt = old as RectTransform;
            if (rt != null)
                return rt;
            rt = new RectTransform();
            rt.m_GameObject = this;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_Parent = old.m_Parent;
            rt.m_Children = old.m_Children;
            for (int i = 0; i < rt.m_Children.Count; i++)
                rt.m_Children[i].m_Parent = rt;
            if (!ReferenceEquals(old.m_Parent, null))
            {
                List<Transform> siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = rt;
            }
            m_Components[0] = rt;
            old.m_Children = new List<Transform>();
            old.m_Destroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (m_Components[i] is T)
                    return (T)(object)m_Components[i];
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (m_Components[i] is T)
                    found.Add((T)(object)m_Components[i]);
            }
            return found.ToArray();
        }

        // This object first, then its active children depth first.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy)
                Collect<T>(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            for (int i = 0; i < go.m_Components.Count; i++)
            {
                if (go.m_Components[i] is T)
                    found.Add((T)(object)go.m_Components[i]);
            }
            List<Transform> children = go.transform.m_Children;
            for (int i = 0; i < children.Count; i++)
            {
                GameObject child = children[i].m_GameObject;
                if (child.m_ActiveSelf)
                    Collect<T>(child, found);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        // Private methods too; not on inactive objects.
        public void SendMessage(string methodName, object value)
        {
            if (activeInHierarchy && !Engine.SendMessageTo(this, methodName, value))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // "A/B" from a root, else from any object; a plain name anywhere. Active objects only.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            string[] parts = name.Split('/');
            GameObject[] roots = Engine.Roots();
            if (parts.Length > 1)
            {
                for (int i = 0; i < roots.Length; i++)
                {
                    GameObject found = FindPath(roots[i], parts, 0);
                    if (found != null)
                        return found;
                }
            }
            for (int i = 0; i < roots.Length; i++)
            {
                GameObject found = FindAnywhere(roots[i], parts);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static GameObject FindPath(GameObject go, string[] parts, int index)
        {
            if (!go.m_ActiveSelf || go.name != parts[index])
                return null;
            if (index == parts.Length - 1)
                return go;
            List<Transform> children = go.transform.m_Children;
            for (int i = 0; i < children.Count; i++)
            {
                GameObject found = FindPath(children[i].m_GameObject, parts, index + 1);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static GameObject FindAnywhere(GameObject go, string[] parts)
        {
            if (!go.m_ActiveSelf)
                return null;
            GameObject found = FindPath(go, parts, 0);
            if (found != null)
                return found;
            List<Transform> children = go.transform.m_Children;
            for (int i = 0; i < children.Count; i++)
            {
                found = FindAnywhere(children[i].m_GameObject, parts);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
