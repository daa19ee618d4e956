// Stand-in for the engine's GUIStyle and GUIStyleState (UnityEngine): plain style values; nothing is drawn.
using System;

namespace UnityEngine
{
    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = new Color(0f, 0f, 0f, 1f);
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;

        // Default font 13 points.
        public float lineHeight
        {
            get { return (float)Math.Round((fontSize > 0 ? fontSize : 13) * 1.15); }
        }
    }
}
