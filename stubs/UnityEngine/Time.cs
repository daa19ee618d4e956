// Stand-in for the engine's Time (UnityEngine): game time, frame time and the time scale; the host's frames advance it.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_FixedTime;
        internal static double s_UnscaledTime;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_TimeScale = 1f;
        internal const float s_FixedDeltaTime = 0.02f;
        internal static bool s_InFixedStep;

        // Of this frame, or of this fixed step inside FixedUpdate.
        public static float time
        {
            get { return (float)(s_InFixedStep ? s_FixedTime : s_Time); }
        }

        // The fixed step inside FixedUpdate.
        public static float deltaTime
        {
            get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_UnscaledDeltaTime; }
        }

        // 0 stops game time, fixed steps and Invoke.
        public static float timeScale
        {
            get { return s_TimeScale; }
            set
            {
                if (value < 0f || value > 100f)
                {
                    Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100.");
                    return;
                }
                s_TimeScale = value;
            }
        }

        internal static void Reset()
        {
            s_Time = 0;
            s_FixedTime = 0;
            s_UnscaledTime = 0;
            s_DeltaTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_TimeScale = 1f;
            s_InFixedStep = false;
        }
    }
}
