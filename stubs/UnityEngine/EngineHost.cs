// Stand-in for the engine's player loop (UnityEngine): the scene graph, the life cycle of scripts, frames, scene loads.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // Stand-in only: the host builds scenes and runs frames with this.
    public static class EngineHost
    {
        public static float frameTime = 0.02f;

        public static void RegisterScene(string name, Action build)
        {
            Engine.s_Scenes[name] = build;
        }

        public static void Step()
        {
            Engine.Frame(frameTime);
        }

        public static void Run(float seconds)
        {
            double end = Time.s_UnscaledTime + seconds;
            while (Time.s_UnscaledTime + frameTime * 0.5 < end)
                Engine.Frame(frameTime);
        }

        // Destroys everything, prefabs too; time, input and scene start over.
        public static void Reset()
        {
            Engine.Reset();
        }

        public static GameObject[] RootObjects()
        {
            return Engine.Roots();
        }

        // An asset: never active or found, kept across loads. Call it in a scene builder.
        public static GameObject Prefab(GameObject root)
        {
            Engine.MakePrefab(root);
            return root;
        }
    }

    internal static class Engine
    {
        internal static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static string s_SceneName = string.Empty;
        internal static string s_PendingScene;
        internal static bool s_Loading;

        private static List<GameObject> s_Roots = new List<GameObject>();
        private static List<GameObject> s_Prefabs = new List<GameObject>();
        private static List<Component> s_Components = new List<Component>();
        private static List<Component> s_Pending = new List<Component>();
        private static int s_BuildDepth;

        private class DelayedDestroy
        {
            public Object target;
            public double due;
        }

        private class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public bool cancelled;
        }

        private static List<Object> s_DestroyQueue = new List<Object>();
        private static List<DelayedDestroy> s_Delayed = new List<DelayedDestroy>();
        private static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();

        private static Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static GameObject[] Roots()
        {
            List<GameObject> live = new List<GameObject>();
            for (int i = 0; i < s_Roots.Count; i++)
            {
                if (!s_Roots[i].m_Destroyed)
                    live.Add(s_Roots[i]);
            }
            return live.ToArray();
        }

        internal static void Link(Transform t, Transform parent)
        {
            if (ReferenceEquals(parent, null))
            {
                s_Roots.Add(t.m_GameObject);
            }
            else
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
        }

        internal static void Unlink(Transform t)
        {
            if (!ReferenceEquals(t.m_Parent, null))
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
            else if (t.m_GameObject.m_IsPrefab)
            {
                t.m_GameObject.m_IsPrefab = false;
                s_Prefabs.Remove(t.m_GameObject);
            }
            else
            {
                s_Roots.Remove(t.m_GameObject);
            }
        }

        internal static void MakePrefab(GameObject root)
        {
            if (root == null || root.m_IsPrefab)
                return;
            Transform t = root.transform;
            if (!ReferenceEquals(t.m_Parent, null))
                t.SetParent(null, true);
            bool was = root.activeInHierarchy;
            s_Roots.Remove(root);
            root.m_IsPrefab = true;
            s_Prefabs.Add(root);
            if (was)
                HierarchyActiveChanged(root, false);
        }

        internal static Object FindObjectOfType(Type type)
        {
            GameObject[] roots = Roots();
            for (int i = 0; i < roots.Length; i++)
            {
                Component found = FindIn(roots[i], type);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static Component FindIn(GameObject go, Type type)
        {
            if (!go.m_ActiveSelf)
                return null;
            for (int i = 0; i < go.m_Components.Count; i++)
            {
                if (type.IsInstanceOfType(go.m_Components[i]))
                    return go.m_Components[i];
            }
            List<Transform> children = go.transform.m_Children;
            for (int i = 0; i < children.Count; i++)
            {
                Component found = FindIn(children[i].m_GameObject, type);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void Register(Component c)
        {
            if (!(c is Transform))
                s_Components.Add(c);
        }

        // Awake waits until the whole scene or copy is built.
        internal static void BeginBuild()
        {
            s_BuildDepth++;
        }

        internal static void EndBuild()
        {
            s_BuildDepth--;
            if (s_BuildDepth > 0)
                return;
            s_BuildDepth = 0;
            while (s_Pending.Count > 0)
            {
                List<Component> pending = s_Pending;
                s_Pending = new List<Component>();
                for (int i = 0; i < pending.Count; i++)
                {
                    Component c = pending[i];
                    c.m_PendingAwake = false;
                    if (!c.m_Destroyed && !ReferenceEquals(c.m_GameObject, null) && c.m_GameObject.activeInHierarchy)
                        ActivateComponent(c);
                }
            }
        }

        private static bool IsEnabled(Component c)
        {
            Behaviour b = c as Behaviour;
            return ReferenceEquals(b, null) || b.m_Enabled;
        }

        internal static void ActivateComponent(Component c)
        {
            if (c.m_Destroyed || c is Transform)
                return;
            if (!c.m_Awoken)
            {
                if (s_BuildDepth > 0)
                {
                    if (!c.m_PendingAwake)
                    {
                        c.m_PendingAwake = true;
                        s_Pending.Add(c);
                    }
                    return;
                }
                c.m_Awoken = true;
                Call(c, "Awake");
                if (c.m_Destroyed || !c.m_GameObject.activeInHierarchy)
                    return;
            }
            if (IsEnabled(c) && !c.m_EnabledCalled)
            {
                c.m_EnabledCalled = true;
                Call(c, "OnEnable");
            }
        }

        internal static void DeactivateComponent(Component c)
        {
            if (c.m_EnabledCalled)
            {
                c.m_EnabledCalled = false;
                Call(c, "OnDisable");
            }
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            Component[] components = go.m_Components.ToArray();
            for (int i = 0; i < components.Length; i++)
            {
                if (!ReferenceEquals(components[i].m_GameObject, go))
                    continue;
                if (active)
                {
                    if (!go.activeInHierarchy)
                        return;
                    ActivateComponent(components[i]);
                }
                else
                {
                    DeactivateComponent(components[i]);
                }
            }
            Transform[] children = go.transform.m_Children.ToArray();
            for (int i = 0; i < children.Length; i++)
            {
                GameObject child = children[i].m_GameObject;
                if (child.m_ActiveSelf && !child.m_Destroyed && (!active || child.activeInHierarchy))
                    HierarchyActiveChanged(child, active);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> methods;
            if (!s_Methods.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                s_Methods[type] = methods;
            }
            MethodInfo m;
            if (methods.TryGetValue(name, out m))
                return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                MethodInfo[] all = t.GetMethods(flags);
                for (int i = 0; i < all.Length; i++)
                {
                    if (all[i].Name == name && all[i].GetParameters().Length == 0 && !all[i].IsGenericMethodDefinition)
                    {
                        m = all[i];
                        break;
                    }
                }
            }
            methods[name] = m;
            return m;
        }

        // An exception is logged and the frame goes on.
        internal static void Run(MethodInfo m, object target, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException != null ? e.InnerException : e);
            }
        }

        internal static void Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m != null)
                Run(m, c, null);
        }

        // True if any script had the method.
        internal static bool SendMessageTo(GameObject go, string name, object value)
        {
            bool received = false;
            Component[] components = go.m_Components.ToArray();
            for (int i = 0; i < components.Length; i++)
            {
                Component c = components[i];
                if (!(c is MonoBehaviour) || c.m_Destroyed)
                    continue;
                MethodInfo m = FindMessage(c.GetType(), name, value);
                if (m == null)
                    continue;
                received = true;
                Run(m, c, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            return received;
        }

        private static MethodInfo FindMessage(Type type, string name, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo[] all = t.GetMethods(flags);
                MethodInfo none = null;
                for (int i = 0; i < all.Length; i++)
                {
                    if (all[i].Name != name || all[i].IsGenericMethodDefinition)
                        continue;
                    ParameterInfo[] ps = all[i].GetParameters();
                    if (ps.Length == 1)
                    {
                        Type p = ps[0].ParameterType;
                        if (value == null ? !p.IsValueType : p.IsInstanceOfType(value))
                            return all[i];
                    }
                    else if (ps.Length == 0)
                    {
                        none = all[i];
                    }
                }
                if (none != null)
                    return none;
            }
            return null;
        }

        private static void RunStarts()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                Component[] all = s_Components.ToArray();
                for (int i = 0; i < all.Length; i++)
                {
                    Component c = all[i];
                    if (c.m_Destroyed || c.m_Started || !c.m_EnabledCalled)
                        continue;
                    c.m_Started = true;
                    any = true;
                    Call(c, "Start");
                }
                if (!any)
                    return;
            }
        }

        private static void CallAll(string name)
        {
            Component[] all = s_Components.ToArray();
            for (int i = 0; i < all.Length; i++)
            {
                Component c = all[i];
                if (c.m_Destroyed || !c.m_Started || !c.m_EnabledCalled)
                    continue;
                MethodInfo m = FindMethod(c.GetType(), name);
                if (m != null)
                    Run(m, c, null);
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time)
        {
            InvokeEntry e = new InvokeEntry();
            e.target = target;
            e.method = method;
            e.due = Time.s_Time + time;
            s_Invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            for (int i = 0; i < s_Invokes.Count; i++)
            {
                InvokeEntry e = s_Invokes[i];
                if (ReferenceEquals(e.target, target) && e.method == method)
                    e.cancelled = true;
            }
            s_Invokes.RemoveAll(IsCancelled);
        }

        private static bool IsCancelled(InvokeEntry e)
        {
            return e.cancelled || e.target.m_Destroyed;
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            for (int i = 0; i < s_Invokes.Count; i++)
            {
                InvokeEntry e = s_Invokes[i];
                if (!e.cancelled && ReferenceEquals(e.target, target) && e.method == method)
                    return true;
            }
            return false;
        }

        // Earliest first, in game time.
        private static void RunInvokes()
        {
            List<InvokeEntry> due = new List<InvokeEntry>();
            for (int i = 0; i < s_Invokes.Count; i++)
            {
                if (s_Invokes[i].due <= Time.s_Time + 1e-5)
                    due.Add(s_Invokes[i]);
            }
            due.Sort(CompareDue);
            for (int i = 0; i < due.Count; i++)
            {
                InvokeEntry e = due[i];
                if (e.cancelled || e.target.m_Destroyed)
                    continue;
                e.cancelled = true;
                MethodInfo m = FindMethod(e.target.GetType(), e.method);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                else
                    Run(m, e.target, null);
            }
            s_Invokes.RemoveAll(IsCancelled);
        }

        private static int CompareDue(InvokeEntry a, InvokeEntry b)
        {
            return a.due.CompareTo(b.due);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            if (t <= 0f)
            {
                s_DestroyQueue.Add(obj);
                return;
            }
            DelayedDestroy d = new DelayedDestroy();
            d.target = obj;
            d.due = Time.s_Time + t;
            s_Delayed.Add(d);
        }

        private static void ProcessDestroys()
        {
            for (int i = s_Delayed.Count - 1; i >= 0; i--)
            {
                if (s_Delayed[i].due <= Time.s_Time + 1e-5 || s_Delayed[i].target.m_Destroyed)
                {
                    if (!s_Delayed[i].target.m_Destroyed)
                        s_DestroyQueue.Add(s_Delayed[i].target);
                    s_Delayed.RemoveAt(i);
                }
            }
            for (int guard = 0; guard < 100 && s_DestroyQueue.Count > 0; guard++)
            {
                Object[] queue = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                for (int i = 0; i < queue.Length; i++)
                    DestroyNow(queue[i]);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (!ReferenceEquals(go, null))
            {
                DestroyGameObject(go);
            }
            else if (!ReferenceEquals(c, null))
            {
                DeactivateComponent(c);
                if (c.m_Awoken && !c.m_DestroyCalled)
                {
                    c.m_DestroyCalled = true;
                    Call(c, "OnDestroy");
                }
                if (!ReferenceEquals(c.m_GameObject, null))
                    c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            if (go.activeInHierarchy)
                HierarchyActiveChanged(go, false);
            for (int i = 0; i < all.Count; i++)
            {
                Component[] components = all[i].m_Components.ToArray();
                for (int k = 0; k < components.Length; k++)
                {
                    Component c = components[k];
                    DeactivateComponent(c);
                    if (c.m_Awoken && !c.m_DestroyCalled && !c.m_Destroyed)
                    {
                        c.m_DestroyCalled = true;
                        Call(c, "OnDestroy");
                    }
                }
            }
            if (go.m_Destroyed)
                return;
            Unlink(go.transform);
            for (int i = 0; i < all.Count; i++)
            {
                GameObject g = all[i];
                g.m_Destroyed = true;
                for (int k = 0; k < g.m_Components.Count; k++)
                    g.m_Components[k].m_Destroyed = true;
            }
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            List<Transform> children = go.transform.m_Children;
            for (int i = 0; i < children.Count; i++)
                Collect(children[i].m_GameObject, all);
        }

        internal static void LoadScene(string name)
        {
            if (!s_Scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            s_PendingScene = name;
        }

        private static void LoadPendingScene()
        {
            string name = s_PendingScene;
            s_PendingScene = null;
            s_Loading = true;
            try
            {
                GameObject[] roots = Roots();
                for (int i = 0; i < roots.Length; i++)
                {
                    if (!roots[i].m_DontDestroy)
                        DestroyNow(roots[i]);
                }
                s_SceneName = name;
                BeginBuild();
                try
                {
                    s_Scenes[name]();
                }
                finally
                {
                    EndBuild();
                }
            }
            finally
            {
                s_Loading = false;
            }
        }

        internal static void Frame(float frameTime)
        {
            Time.s_UnscaledDeltaTime = frameTime;
            Time.s_UnscaledTime += frameTime;
            // deltaTime is frameTime times timeScale with no upper bound, so a long frame runs
            // every FixedUpdate step it owes; the engine clamps deltaTime to
            // Time.maximumDeltaTime, which also limits those steps.
            Time.s_DeltaTime = frameTime * Time.s_TimeScale;
            Time.s_Time += Time.s_DeltaTime;
            Input.BeginFrame();

            RunStarts();
            while (Time.s_FixedTime + Time.s_FixedDeltaTime <= Time.s_Time + 1e-5)
            {
                Time.s_FixedTime += Time.s_FixedDeltaTime;
                Time.s_InFixedStep = true;
                try
                {
                    CallAll("FixedUpdate");
                    Physics.FixedStep();
                }
                finally
                {
                    Time.s_InFixedStep = false;
                }
            }
            RunStarts();
            CallAll("Update");
            RunInvokes();
            CallAll("LateUpdate");

            ProcessDestroys();
            if (s_PendingScene != null)
            {
                LoadPendingScene();
                ProcessDestroys();
            }
            s_Components.RemoveAll(IsDestroyed);
        }

        private static bool IsDestroyed(Component c)
        {
            return c.m_Destroyed;
        }

        internal static void Reset()
        {
            s_BuildDepth = 0;
            s_Pending.Clear();
            for (int guard = 0; guard < 10 && (s_Roots.Count > 0 || s_Prefabs.Count > 0); guard++)
            {
                GameObject[] roots = s_Roots.ToArray();
                for (int i = 0; i < roots.Length; i++)
                    DestroyNow(roots[i]);
                GameObject[] prefabs = s_Prefabs.ToArray();
                for (int i = 0; i < prefabs.Length; i++)
                    DestroyNow(prefabs[i]);
            }
            s_Roots.Clear();
            s_Prefabs.Clear();
            s_Components.Clear();
            s_DestroyQueue.Clear();
            s_Delayed.Clear();
            s_Invokes.Clear();
            s_SceneName = string.Empty;
            s_PendingScene = null;
            s_Loading = false;
            Time.Reset();
            Input.Clear();
            Physics.Clear();
        }
    }
}
