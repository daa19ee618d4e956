// Stand-in for the engine's Input, Touch and TouchPhase (UnityEngine): mouse buttons and touches that the host presses.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity also defines a Canceled phase, which this stub lacks, so no touch here is ever
    /// reported as canceled.
    /// </summary>
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3
    }

    /// <summary>
    /// Only finger id, position and phase are kept; Unity's Touch also carries values such as
    /// deltaPosition and tapCount, which this stub does not have.
    /// </summary>
    public struct Touch
    {
        private int m_FingerId;
        private Vector2 m_Position;
        private TouchPhase m_Phase;

        public int fingerId { get { return m_FingerId; } set { m_FingerId = value; } }
        public Vector2 position { get { return m_Position; } set { m_Position = value; } }
        public TouchPhase phase { get { return m_Phase; } set { m_Phase = value; } }
    }

    // A frame sees what the host did before the frame began.
    public static class Input
    {
        private class RawTouch
        {
            public Vector2 position;
            public bool ended;
        }

        private static List<int> s_RawOrder = new List<int>();
        private static Dictionary<int, RawTouch> s_Raw = new Dictionary<int, RawTouch>();
        private static Dictionary<int, Vector2> s_Reported = new Dictionary<int, Vector2>();
        private static List<Touch> s_Touches = new List<Touch>();

        private static bool[] s_RawHeld = new bool[3];
        private static bool[] s_RawPressed = new bool[3];
        private static bool[] s_Down = new bool[3];

        public static int touchCount
        {
            get { return s_Touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Buttons above 2 always give false in this stub, while Unity's input also reports
            // further mouse buttons.
            return button >= 0 && button < 3 && s_Down[button];
        }

        // Stand-in only: presses or releases a mouse button (0 left, 1 right, 2 middle).
        public static void SetMouseButton(int button, bool down)
        {
            if (button < 0 || button >= 3 || s_RawHeld[button] == down)
                return;
            s_RawHeld[button] = down;
            if (down)
                s_RawPressed[button] = true;
        }

        // Stand-in only: puts a finger on the screen or moves it there.
        public static void SetTouch(int fingerId, Vector2 position)
        {
            RawTouch raw;
            if (!s_Raw.TryGetValue(fingerId, out raw))
            {
                raw = new RawTouch();
                s_Raw[fingerId] = raw;
                s_RawOrder.Add(fingerId);
            }
            raw.position = position;
            raw.ended = false;
        }

        // Stand-in only: lifts a finger.
        public static void EndTouch(int fingerId)
        {
            RawTouch raw;
            if (s_Raw.TryGetValue(fingerId, out raw))
                raw.ended = true;
        }

        internal static void BeginFrame()
        {
            s_Touches.Clear();
            int[] order = s_RawOrder.ToArray();
            for (int i = 0; i < order.Length; i++)
            {
                int id = order[i];
                RawTouch raw = s_Raw[id];
                Vector2 last;
                Touch t = new Touch();
                t.fingerId = id;
                t.position = raw.position;
                if (!s_Reported.TryGetValue(id, out last))
                    t.phase = TouchPhase.Began;
                else if (raw.ended)
                    t.phase = TouchPhase.Ended;
                else if (raw.position.x != last.x || raw.position.y != last.y)
                    t.phase = TouchPhase.Moved;
                else
                    t.phase = TouchPhase.Stationary;
                s_Touches.Add(t);
                if (t.phase == TouchPhase.Ended)
                {
                    s_Raw.Remove(id);
                    s_RawOrder.Remove(id);
                    s_Reported.Remove(id);
                }
                else
                {
                    s_Reported[id] = raw.position;
                }
            }
            for (int b = 0; b < 3; b++)
            {
                s_Down[b] = s_RawPressed[b];
                s_RawPressed[b] = false;
            }
        }

        internal static void Clear()
        {
            s_RawOrder.Clear();
            s_Raw.Clear();
            s_Reported.Clear();
            s_Touches.Clear();
            for (int b = 0; b < 3; b++)
            {
                s_RawHeld[b] = false;
                s_RawPressed[b] = false;
                s_Down[b] = false;
            }
        }
    }
}
