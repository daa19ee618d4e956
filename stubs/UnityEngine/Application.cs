// Stand-in for the engine's Application, RuntimePlatform, Screen and Debug (UnityEngine): a desktop player writing its log to standard output.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        Android = 11
    }

    public static class Application
    {
        private static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent");

        // A desktop player, never Android.
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.WindowsPlayer; }
        }

        // The folder exists once asked for, as on a device.
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
        }

        // Stand-in only: where persistentDataPath points.
        public static void SetPersistentDataPath(string path)
        {
            s_PersistentDataPath = path;
        }

        public static bool isLoadingLevel
        {
            get { return Engine.s_Loading; }
        }

        public static string loadedLevelName
        {
            get { return Engine.s_SceneName; }
        }
    }

    public static class Screen
    {
        private static int s_Width = 960;
        private static int s_Height = 640;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }

        public static float dpi
        {
            // Fixed at 96 here; the engine reports the device's value, or 0 when it is unknown.
            get { return 96f; }
        }

        /// <summary>
        /// Takes effect at once and ignores fullscreen; the engine switches only when the current
        /// frame is finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message);
        }

        /// <summary>
        /// Written just like Log, with nothing marking it as an error.
        /// </summary>
        public static void LogError(object message)
        {
            Write(message);
        }

        public static void LogException(Exception exception)
        {
            Write(exception.GetType().FullName + ": " + exception.Message + Environment.NewLine + exception.StackTrace);
        }

        // Nothing is drawn.
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        private static void Write(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }
    }
}
