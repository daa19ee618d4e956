/*
 * Provides a persistent singleton component whose Log method prefixes messages with GUILOG- and
 * writes them to the Unity console. The instance property creates its GameObject on first use.
 * Awake keeps it across scene loads and builds a white label style whose line height sets maxLine.
 */
using UnityEngine;
using System.Collections;

namespace XQPlugins
{
    public class GUILog : MonoBehaviour
    {
        string _text = "Log:";
        int index;
        int maxLine = 30;
        GUIStyle labelStyle;
        Color labelColor = new Color(1,1,1);
        int labelSize = 20;
        //存放需要显示的gui字符
        ArrayList _ArrayList = new ArrayList();
        //单实例引用
        private static GUILog _instance;
        public static GUILog instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("GUILog").AddComponent<GUILog>();
                }
                return _instance;
            }
        }
        void Awake()
        {
            DontDestroyOnLoad(this);
            labelStyle = new GUIStyle();
            labelStyle.normal.background = null;
            labelStyle.normal.textColor = labelColor;
            labelStyle.fontSize = labelSize;
            // Counts the label lines that fit the screen height, truncated to an int; for example,
            // a 1080-pixel screen and 24-pixel lines give 45.
            maxLine = (int)(Screen.height / labelStyle.lineHeight);
        }
        public void Log(string str)
        {
            Debug.Log("GUILOG-"+str);
        }
    }
}
