/*
 * Wraps an interstitial ad as a persistent singleton. showAD stores the caller's finish callback,
 * then either runs it at once when initAD has not succeeded or asks the Java side to show the ad.
 * callback_Finish resets Time.timeScale to 1 and then runs the stored callback.
 */
using UnityEngine;

namespace XQPlugins
{
    public class XQInsert : MonoBehaviour
    {
        bool init = false;
        private static XQInsert _instance = null;

        public static XQInsert instance
        {
            get {
                if (_instance == null)
                {
                    _instance = new GameObject("XQInsert").AddComponent<XQInsert>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        public void initAD()
        {
            if (!init && AndroidHandle.Call<bool>("AD_initInsert"))
            {
                init = true;
            }
        }


        /// <summary>
        /// Only the latest callback is kept; a second showAD replaces it, and null means nothing
        /// runs on finish.
        /// </summary>
        InsertFinishFuncDelegate nFinishFunc;
        public void showAD(InsertFinishFuncDelegate finishFunc)
        {
            Debug.Log("showAD");
            nFinishFunc = finishFunc;
            if (!init)
            {
                FinishShown();
                return;
            }
            AndroidHandle.Call("AD_showInsert");
        }

        public void clickAD()
        {
            Debug.Log("点击广告");
        }

        public bool haveAD()
        {
            // Returns false without any Java call until initAD has succeeded.
            if (!init)
                return false;
            return AndroidHandle.Call<bool>("AD_haveInsert");
        }

        void FinishShown()
        {
            if (nFinishFunc != null)
                nFinishFunc();
        }

        public void callback_Finish()
        {
            Time.timeScale = 1;
            FinishShown();
        }
    }
}
