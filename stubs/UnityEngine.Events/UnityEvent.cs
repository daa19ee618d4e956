// Stand-in for the engine's UnityEvent and UnityAction (UnityEngine.Events): script listeners and the inspector's.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    /// <summary>
    /// Only the parameterless UnityAction and UnityEvent exist here; the engine also has generic
    /// forms taking up to four arguments.
    /// </summary>
    public delegate void UnityAction();

    // A listener as the inspector saves it, with an optional bool argument.
    [Serializable]
    public class PersistentCall
    {
        [SerializeField] private Object m_Target;
        [SerializeField] private string m_MethodName;
        /// <summary>
        /// Only a bool argument can be kept, whereas the engine's persistent calls can also pass
        /// int, float, string and object arguments.
        /// </summary>
        [SerializeField] private bool m_HasArgument;
        [SerializeField] private bool m_BoolArgument;

        public PersistentCall(Object target, string methodName, bool hasArgument, bool boolArgument)
        {
            m_Target = target;
            m_MethodName = methodName;
            m_HasArgument = hasArgument;
            m_BoolArgument = boolArgument;
        }

        public void Invoke()
        {
            if (m_Target == null || string.IsNullOrEmpty(m_MethodName))
                return;
            Type[] types = m_HasArgument ? new Type[] { typeof(bool) } : Type.EmptyTypes;
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = m_Target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(m_MethodName, flags | BindingFlags.DeclaredOnly, null, types, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(m_Target, m_HasArgument ? new object[] { m_BoolArgument } : null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
            Debug.LogError("UnityEvent: no method " + m_MethodName + " on " + m_Target.name);
        }
    }

    [Serializable]
    public class UnityEvent
    {
        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] private List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        // The inspector's listeners stay.
        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        // Stand-in only: an inspector listener.
        public void AddPersistentListener(Object target, string method)
        {
            m_PersistentCalls.Add(new PersistentCall(target, method, false, false));
        }

        public void AddPersistentListener(Object target, string method, bool argument)
        {
            m_PersistentCalls.Add(new PersistentCall(target, method, true, argument));
        }

        // The inspector's listeners first.
        public void Invoke()
        {
            PersistentCall[] persistent = m_PersistentCalls == null ? new PersistentCall[0] : m_PersistentCalls.ToArray();
            for (int i = 0; i < persistent.Length; i++)
                persistent[i].Invoke();
            UnityAction[] calls = m_Calls.ToArray();
            for (int i = 0; i < calls.Length; i++)
                calls[i]();
        }
    }
}
