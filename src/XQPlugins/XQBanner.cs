/*
 * Manages a banner ad through AndroidHandle as a persistent singleton. initAD asks the Java side
 * to initialise and, on success, shows the banner at once. Update then re-shows it every 120
 * seconds of RealTime. showAD and hideAD do nothing until initialisation has succeeded.
 */
using UnityEngine;

namespace XQPlugins
{
    public class XQBanner : MonoBehaviour
    {
        bool init = false;
        private static XQBanner _instance = null;
        public static XQBanner instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("XQBanner").AddComponent<XQBanner>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        public void initAD()
        {
            // init is checked first, so after one success the Java init call is not made again.
            if (!init && AndroidHandle.Call<bool>("AD_initBanner"))
            {
                init = true;
                showAD();
            }
        }

        public void showAD()
        {
            Debug.Log("showAD");
            if (!init) return;
            AndroidHandle.Call("AD_showBanner");
        }

        public void hideAD()
        {
            Debug.Log("hideAD");
            if (!init) return;
            AndroidHandle.Call("AD_hideBanner");
        }

        float RefreshTime = 0;
        void Update()
        {
            if (!init) return;
            RefreshTime += RealTime.deltaTime;
            // The timer is reset to zero rather than reduced by 120, so any overshoot past 120 is
            // dropped.
            if (RefreshTime >= 120)
            {
                RefreshTime = 0;
                showAD();
            }
        }
    }
}
