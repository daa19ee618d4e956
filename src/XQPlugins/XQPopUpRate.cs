/*
 * Persistent singleton that shows a short message through the Java method Other_showToast, and
 * only when running on Android.
 */
using UnityEngine;

namespace XQPlugins
{
    public class XQPopUpRate: MonoBehaviour
    {

        private int _RateCount = 0;
        private static XQPopUpRate _instance;
        public static XQPopUpRate instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("XQPopUpRate").AddComponent<XQPopUpRate>();
                }
                return _instance;
            }
        }

        void Awake()
        {
            // AddComponent in the property runs Awake at once, so both a scene-placed copy and a
            // created one set _instance and survive scene loads.
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }


        public void showToast(string message)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidHandle.Call("Other_showToast", new object[] { message });
            }
        }
    }
}
