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

        // The default font is 13 points; a line is about 1.15 times the font size.
        public float lineHeight
        {
            get { return (float)Math.Round((fontSize > 0 ? fontSize : 13) * 1.15); }
        }
    }
}
