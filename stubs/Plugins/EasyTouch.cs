// Replacement for the EasyTouch plug-in: turns the engine's Input touches into static swipe, touch-up and pinch events.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plug-in's Gesture also carries fields such as the swipe direction and the picked object;
/// this stub fills only these four.
/// </summary>
public class Gesture
{
    public int fingerIndex;
    public Vector2 position;
    public int touchCount;
    public float deltaPinch;
}

public class EasyTouch : MonoBehaviour
{
    public delegate void GestureHandler(Gesture gesture);

    /// <summary>
    /// Only these six events exist here; the plug-in also raises others, such as On_TouchStart and
    /// On_SimpleTap.
    /// </summary>
    public static event GestureHandler On_SwipeStart;
    public static event GestureHandler On_Swipe;
    public static event GestureHandler On_SwipeEnd;
    public static event GestureHandler On_TouchUp;
    public static event GestureHandler On_PinchIn;
    public static event GestureHandler On_PinchOut;

    // Pixels from where the finger went down.
    private const float SwipeTolerance = 5f;

    private class Finger
    {
        public Vector2 start;
        public Vector2 last;
        public bool swiping;
    }

    private Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();
    private float lastPinchDistance = -1f;
    private int pinchFingerA = -1;
    private int pinchFingerB = -1;

    // Fingers on the screen now (not ending this frame).
    public static int GetTouchCount()
    {
        int count = 0;
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase != TouchPhase.Ended)
                count++;
        }
        return count;
    }

    /// <summary>
    /// Only touches from Input are read, so the mouse raises no gestures here, whereas the plug-in
    /// can simulate touches with the mouse.
    /// </summary>
    void Update()
    {
        int touchCount = GetTouchCount();
        List<Vector2> down = new List<Vector2>();
        List<int> downIds = new List<int>();

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            Finger finger;
            if (!fingers.TryGetValue(touch.fingerId, out finger))
            {
                finger = new Finger();
                finger.start = touch.position;
                finger.last = touch.position;
                fingers[touch.fingerId] = finger;
            }

            if (touch.phase == TouchPhase.Ended)
            {
                if (finger.swiping && On_SwipeEnd != null)
                    On_SwipeEnd(MakeGesture(touch.fingerId, touch.position, touchCount, 0f));
                if (On_TouchUp != null)
                    On_TouchUp(MakeGesture(touch.fingerId, touch.position, touchCount, 0f));
                fingers.Remove(touch.fingerId);
                continue;
            }

            down.Add(touch.position);
            downIds.Add(touch.fingerId);
            if (!finger.swiping)
            {
                if (Distance(touch.position, finger.start) >= SwipeTolerance)
                {
                    finger.swiping = true;
                    if (On_SwipeStart != null)
                        On_SwipeStart(MakeGesture(touch.fingerId, touch.position, touchCount, 0f));
                }
            }
            else if (touch.position.x != finger.last.x || touch.position.y != finger.last.y)
            {
                if (On_Swipe != null)
                    On_Swipe(MakeGesture(touch.fingerId, touch.position, touchCount, 0f));
            }
            finger.last = touch.position;
        }

        // Two fingers: the change of their distance is a pinch.
        if (down.Count == 2)
        {
            float distance = Distance(down[0], down[1]);
            if (lastPinchDistance >= 0f && pinchFingerA == downIds[0] && pinchFingerB == downIds[1])
            {
                float change = distance - lastPinchDistance;
                Vector2 middle = new Vector2((down[0].x + down[1].x) * 0.5f, (down[0].y + down[1].y) * 0.5f);
                if (change < 0f && On_PinchIn != null)
                    On_PinchIn(MakeGesture(-1, middle, 2, -change));
                else if (change > 0f && On_PinchOut != null)
                    On_PinchOut(MakeGesture(-1, middle, 2, change));
            }
            lastPinchDistance = distance;
            pinchFingerA = downIds[0];
            pinchFingerB = downIds[1];
        }
        else
        {
            lastPinchDistance = -1f;
        }
    }

    private static float Distance(Vector2 a, Vector2 b)
    {
        float dx = a.x - b.x;
        float dy = a.y - b.y;
        return (float)System.Math.Sqrt(dx * dx + dy * dy);
    }

    private static Gesture MakeGesture(int fingerIndex, Vector2 position, int touchCount, float deltaPinch)
    {
        Gesture gesture = new Gesture();
        gesture.fingerIndex = fingerIndex;
        gesture.position = position;
        gesture.touchCount = touchCount;
        gesture.deltaPinch = deltaPinch;
        return gesture;
    }
}
