// Stand-in for the engine's physics types (UnityEngine): LayerMask, Physics, RaycastHit, Collider, BoxCollider, Collision, Rigidbody; no geometry, no solver.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct LayerMask
    {
        private int m_Mask;

        private static string[] s_Names;

        public static implicit operator int(LayerMask mask)
        {
            return mask.m_Mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask = new LayerMask();
            mask.m_Mask = intVal;
            return mask;
        }

        // The layers of ProjectSettings/TagManager.asset; -1 if unknown.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
                return -1;
            string[] names = LayerNames();
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == layerName)
                    return i;
            }
            return -1;
        }

        private static string[] LayerNames()
        {
            if (s_Names != null)
                return s_Names;
            string[] names = new string[32];
            string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset");
            if (File.Exists(path))
            {
                bool inLayers = false;
                int index = 0;
                string[] lines = File.ReadAllLines(path);
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i];
                    string trimmed = line.Trim();
                    if (!inLayers)
                    {
                        inLayers = trimmed == "layers:";
                        continue;
                    }
                    if (!trimmed.StartsWith("-"))
                    {
                        if (trimmed.Length > 0)
                            break;
                        continue;
                    }
                    string layer = trimmed.Substring(1).Trim();
                    if (index < 32 && layer.Length > 0)
                        names[index] = layer;
                    index++;
                }
            }
            s_Names = names;
            return names;
        }
    }

    // Nothing is ever hit here.
    public struct RaycastHit
    {
        public Vector3 point
        {
            get { return Vector3.zero; }
        }
    }

    public static class Physics
    {
        private class Pair
        {
            public Collider a;
            public Collider b;
            public bool trigger;
        }

        private static List<Pair> s_Touching = new List<Pair>();

        /// <summary>
        /// Always false with an empty hit here, unlike Unity, which reports the first collider on
        /// the line within the mask.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        // Stand-in only: the colliders of a and its children start or stop touching those of b.
        public static void Contact(GameObject a, GameObject b, bool touching)
        {
            Collider[] ca = a.GetComponentsInChildren<Collider>();
            Collider[] cb = b.GetComponentsInChildren<Collider>();
            for (int i = 0; i < ca.Length; i++)
            {
                for (int k = 0; k < cb.Length; k++)
                {
                    if (ReferenceEquals(ca[i], cb[k]))
                        continue;
                    int index = IndexOf(ca[i], cb[k]);
                    if (touching && index < 0)
                    {
                        // No rigidbody is required here, unlike Unity, which sends contact
                        // messages only when one of the two sides has one.
                        if (!ca[i].enabled || !cb[k].enabled)
                            continue;
                        Pair p = new Pair();
                        p.a = ca[i];
                        p.b = cb[k];
                        p.trigger = ca[i].isTrigger || cb[k].isTrigger;
                        s_Touching.Add(p);
                        Notify(p, p.trigger ? "OnTriggerEnter" : "OnCollisionEnter");
                    }
                    else if (!touching && index >= 0)
                    {
                        Pair p = s_Touching[index];
                        s_Touching.RemoveAt(index);
                        if (Alive(p))
                            Notify(p, p.trigger ? "OnTriggerExit" : "OnCollisionExit");
                    }
                }
            }
        }

        private static int IndexOf(Collider a, Collider b)
        {
            for (int i = 0; i < s_Touching.Count; i++)
            {
                Pair p = s_Touching[i];
                if ((ReferenceEquals(p.a, a) && ReferenceEquals(p.b, b)) || (ReferenceEquals(p.a, b) && ReferenceEquals(p.b, a)))
                    return i;
            }
            return -1;
        }

        private static bool Alive(Pair p)
        {
            return !p.a.m_Destroyed && !p.b.m_Destroyed && p.a.enabled && p.b.enabled
                && p.a.gameObject.activeInHierarchy && p.b.gameObject.activeInHierarchy;
        }

        private static void Notify(Pair p, string message)
        {
            Send(p.a, p.b, message, p.trigger);
            if (Alive(p))
                Send(p.b, p.a, message, p.trigger);
        }

        // Also to the rigidbody's object, if another one.
        private static void Send(Collider self, Collider other, string message, bool trigger)
        {
            object argument = trigger ? (object)other : new Collision(other);
            Rigidbody body = self.attachedRigidbody;
            GameObject first = self.gameObject;
            Deliver(first, message, argument);
            if (body != null && !ReferenceEquals(body.gameObject, first))
                Deliver(body.gameObject, message, argument);
        }

        private static void Deliver(GameObject go, string message, object argument)
        {
            if (go != null && go.activeInHierarchy)
                Engine.SendMessageTo(go, message, argument);
        }

        internal static void FixedStep()
        {
            Pair[] pairs = s_Touching.ToArray();
            for (int i = 0; i < pairs.Length; i++)
            {
                Pair p = pairs[i];
                if (p.a.m_Destroyed || p.b.m_Destroyed)
                {
                    s_Touching.Remove(p);
                    continue;
                }
                // Only triggers get a stay message here. Unity also sends OnCollisionStay to
                // touching colliders on each physics step.
                if (p.trigger && Alive(p))
                    Notify(p, "OnTriggerStay");
            }
        }

        internal static void Clear()
        {
            s_Touching.Clear();
        }
    }

    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        // The rigidbody on this object or the nearest parent.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !ReferenceEquals(t, null); t = t.m_Parent)
                {
                    Rigidbody body = t.m_GameObject.GetComponent<Rigidbody>();
                    if (body != null)
                        return body;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
    }

    // The other side, as seen by the receiver.
    public class Collision
    {
        private Collider m_Collider;
        private Rigidbody m_Rigidbody;

        internal Collision(Collider other)
        {
            m_Collider = other;
            m_Rigidbody = other.attachedRigidbody;
        }

        public GameObject gameObject
        {
            get { return m_Rigidbody != null ? m_Rigidbody.gameObject : m_Collider.gameObject; }
        }
    }

    public class Rigidbody : Component
    {
        [SerializeField] private float m_Mass = 1f;
        [SerializeField] private float m_Drag;
        [SerializeField] private float m_AngularDrag = 0.05f;

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = value; }
        }

        public float drag
        {
            get { return m_Drag; }
            set { m_Drag = value; }
        }

        public float angularDrag
        {
            get { return m_AngularDrag; }
            set { m_AngularDrag = value; }
        }

        // Nothing moves the body here.
        public void AddForce(Vector3 force)
        {
        }
    }
}
