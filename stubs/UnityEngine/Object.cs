// Stand-in for the engine's Object (UnityEngine): names, engine-style null, Instantiate, Destroy, DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] private string m_Name = string.Empty;
        [NonSerialized] internal bool m_Destroyed;

        public string name
        {
            get
            {
                Component c = this as Component;
                if (c != null && !ReferenceEquals(c.m_GameObject, null))
                    return c.m_GameObject.m_Name;
                return m_Name;
            }
            set
            {
                Component c = this as Component;
                if (c != null && !ReferenceEquals(c.m_GameObject, null))
                    c.m_GameObject.m_Name = value;
                else
                    m_Name = value;
            }
        }

        // A destroyed object equals null.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.m_Destroyed;
            bool yNull = ReferenceEquals(y, null) || y.m_Destroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.m_Destroyed;
        }

        public override string ToString()
        {
            if (m_Destroyed)
                return "null";
            return name + " (" + GetType().FullName + ")";
        }

        public static Object Instantiate(Object original)
        {
            return Copier.Instantiate(original, null, Vector3.zero, Quaternion.identity, false);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Copier.Instantiate(original, parent, Vector3.zero, Quaternion.identity, false);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Copier.Instantiate(original, null, position, rotation, true);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null))
                return;
            Engine.QueueDestroy(obj, t);
        }

        // Keeps the object's root.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component c = target as Component;
            if (ReferenceEquals(go, null) && c != null)
                go = c.gameObject;
            if (go == null)
                return;
            go.transform.root.gameObject.m_DontDestroy = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.FindObjectOfType(type);
        }
    }

    // New objects with their field initialisers, then the saved fields.
    internal static class Copier
    {
        internal static Object Instantiate(Object original, Transform parent, Vector3 position, Quaternion rotation, bool hasPose)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceComponent != null)
                source = sourceComponent.gameObject;
            if (ReferenceEquals(source, null))
                return CopyAsset(original);

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            List<Component> copies = new List<Component>();
            Engine.BeginBuild();
            GameObject copy;
            try
            {
                Transform st = source.transform;
                Vector3 worldPosition = st.position;
                Quaternion worldRotation = st.rotation;
                copy = CopyTree(source, map, sources, copies);
                copy.name = source.name + "(Clone)";
                for (int i = 0; i < sources.Count; i++)
                    CopyFields(sources[i], copies[i], map, 0);

                Transform t = copy.transform;
                Engine.Link(t, parent);
                if (hasPose)
                {
                    t.position = position;
                    t.rotation = rotation;
                }
                else if (parent == null)
                {
                    t.position = worldPosition;
                    t.rotation = worldRotation;
                }
                for (int i = 0; i < copies.Count; i++)
                    Engine.Register(copies[i]);
                if (copy.activeInHierarchy)
                    Engine.HierarchyActiveChanged(copy, true);
            }
            finally
            {
                Engine.EndBuild();
            }
            if (sourceComponent != null)
                return map[sourceComponent];
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<Component> sources, List<Component> copies)
        {
            Transform st = source.transform;
            GameObject copy = new GameObject(source.name, st.GetType(), false);
            copy.m_Layer = source.m_Layer;
            copy.m_ActiveSelf = source.m_ActiveSelf;
            Transform ct = copy.transform;
            ct.m_LocalPosition = st.m_LocalPosition;
            ct.m_LocalRotation = st.m_LocalRotation;
            RectTransform srt = st as RectTransform;
            if (srt != null)
                ((RectTransform)ct).sizeDelta = srt.sizeDelta;
            map[source] = copy;
            map[st] = ct;

            for (int i = 0; i < source.m_Components.Count; i++)
            {
                Component c = source.m_Components[i];
                if (c is Transform || c.m_Destroyed)
                    continue;
                Component n = (Component)CreateInstance(c.GetType());
                n.m_GameObject = copy;
                copy.m_Components.Add(n);
                Behaviour b = c as Behaviour;
                if (b != null)
                    ((Behaviour)n).m_Enabled = b.m_Enabled;
                map[c] = n;
                sources.Add(c);
                copies.Add(n);
            }
            for (int i = 0; i < st.m_Children.Count; i++)
            {
                GameObject child = CopyTree(st.m_Children[i].gameObject, map, sources, copies);
                child.transform.m_Parent = ct;
                ct.m_Children.Add(child.transform);
            }
            return copy;
        }

        private static Object CopyAsset(Object original)
        {
            Object copy = (Object)CreateInstance(original.GetType());
            CopyFields(original, copy, new Dictionary<Object, Object>(), 0);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal static object CreateInstance(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
                return ctor.Invoke(null);
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        private static bool IsEngineBase(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);
        }

        // The saved fields: public or [SerializeField], not readonly, const or [NonSerialized].
        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = source.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                FieldInfo[] fields = t.GetFields(flags);
                for (int i = 0; i < fields.Length; i++)
                {
                    FieldInfo f = fields[i];
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                        continue;
                    if (!IsSerializable(f.FieldType))
                        continue;
                    f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType, map, depth));
                }
            }
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        private static Type ElementType(Type t)
        {
            return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsArray || IsList(t))
            {
                if (t.IsArray && t.GetArrayRank() != 1)
                    return false;
                Type e = ElementType(t);
                return !e.IsArray && !IsList(e) && IsSerializable(e);
            }
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType)
                return !t.IsPointer;
            if (typeof(Object).IsAssignableFrom(t))
                return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t == typeof(object))
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
        }

        // References inside the copied hierarchy point at the copies.
        private static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object o = value as Object;
                Object mapped;
                if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
                    return mapped;
                return value;
            }
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                Array source = value as Array;
                Array result = Array.CreateInstance(e, source == null ? 0 : source.Length);
                for (int i = 0; source != null && i < source.Length; i++)
                    result.SetValue(CopyValue(source.GetValue(i), e, map, depth), i);
                return result;
            }
            if (IsList(type))
            {
                Type e = ElementType(type);
                IList list = (IList)Activator.CreateInstance(type);
                IList source = value as IList;
                for (int i = 0; source != null && i < source.Count; i++)
                    list.Add(CopyValue(source[i], e, map, depth));
                return list;
            }
            if (value == null || type.IsValueType || type == typeof(string))
                return value;
            object copy = CreateInstance(value.GetType());
            CopyFields(value, copy, map, depth + 1);
            return copy;
        }
    }
}
