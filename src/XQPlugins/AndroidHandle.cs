/*
 * Wraps the current Unity Android activity in a lazily created singleton and forwards named Java
 * method calls to it through static Call overloads. The constructor fetches currentActivity from
 * UnityPlayer only when running on Android, so on other platforms obj stays null. Each Call logs
 * the method name through GUILog, then invokes the Java method only when on Android and obj is
 * non-null. Otherwise the generic forms return default(ReturnType), such as false for bool, which
 * the ad wrappers read as failed initialisation.
 */
using UnityEngine;

namespace XQPlugins
{
    public class AndroidHandle
    {
        private AndroidJavaObject _AndroidObj;
        private static AndroidHandle _instance;
        /// <summary>
        /// Private, so instances come only from the instance property; off Android, _AndroidObj is
        /// never assigned.
        /// </summary>
        AndroidHandle()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                GUILog.instance.Log("androidClass = "+androidClass);
                _AndroidObj = androidClass.GetStatic<AndroidJavaObject>("currentActivity");
                GUILog.instance.Log("_AndroidObj = " + _AndroidObj);
            }
        }
        public static AndroidHandle instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AndroidHandle();
                }
                return _instance;
            }
        }
        public static void Call(string callMethod)
        {
            GUILog.instance.Log("Call:"+callMethod);
            if (Application.platform == RuntimePlatform.Android && instance.obj != null)
            {
                instance.obj.Call(callMethod);
            }
        }
        public static void Call( string callMethod, params object[] args)
        {
            GUILog.instance.Log("Call:" + callMethod);
            if (Application.platform == RuntimePlatform.Android && instance.obj != null)
            {
                instance.obj.Call(callMethod, args);
            }
        }
        /// <summary>
        /// Used with bool by the ad classes: when not on Android, for example, AD_initBanner yields
        /// false and the banner stays uninitialised.
        /// </summary>
        public static ReturnType Call<ReturnType>(string callMethod)
        {
            GUILog.instance.Log("Call:" + callMethod);
            if (Application.platform == RuntimePlatform.Android && instance.obj != null)
            {
                return instance.obj.Call<ReturnType>(callMethod);
            }
            return default(ReturnType);
        }
        public static ReturnType Call<ReturnType>(string callMethod, params object[] args)
        {
            GUILog.instance.Log("Call:" + callMethod);
            if (Application.platform == RuntimePlatform.Android && instance.obj != null)
            {
                return instance.obj.Call<ReturnType>(callMethod, args);
            }
            return default(ReturnType);
        }
        public AndroidJavaObject obj
        {
            get { return _AndroidObj;}
        }
    }
}
