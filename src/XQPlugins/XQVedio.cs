/*
 * Wraps a rewarded video ad as a persistent singleton. playAD stores success and fail callbacks.
 * If initAD has not succeeded, it shows a toast and runs the fail callback at once; otherwise it
 * asks Java to play a video, passing the VedioType as an int. callback_Success and callback_Fail
 * run whichever callbacks are stored.
 */
using UnityEngine;

namespace XQPlugins
{
    public class XQVedio : MonoBehaviour
    {
        bool init = false;
        private static XQVedio _instance = null;

        public static XQVedio instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("XQVedio").AddComponent<XQVedio>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        public void initAD()
        {
            if (!init && AndroidHandle.Call<bool>("AD_initVedio"))
            {
                init = true;
            }
        }

     

        public bool haveAD()
        {
            if (!init) return false;
            return AndroidHandle.Call<bool>("AD_haveVedio");
        }
        VedioFailFuncDelegate nFailFunc;
        VedioSuccessFunDelegate nSuccessFunc;
        public void playAD(VedioSuccessFunDelegate successFunc, VedioFailFuncDelegate failFunc,VedioType type)
        {
            // Both callbacks are stored before the init check so the immediate callback_Fail path
            // can use them; each later call replaces both.
            nSuccessFunc = successFunc;
            nFailFunc = failFunc;
            if (!init)
            {
                XQPopUpRate.instance.showToast("视频还没有准备好,请稍后再试");
                callback_Fail();
                return;
            }
            // The enum's ordinal is sent: unlockLevel is 0, unlockCar is 1 and relive is 2.
            AndroidHandle.Call("AD_playVedio", new object[] { (int)type });
        }

        public enum VedioType
        {
            unlockLevel,
            unlockCar,
            relive
        }

        public void callback_Fail()
        {
            if (nFailFunc!=null)
                nFailFunc();
        }

        public void callback_Success()
        {
            if (nSuccessFunc != null)
                nSuccessFunc();
        }
    }
}
