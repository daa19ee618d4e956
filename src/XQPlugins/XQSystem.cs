/*
 * Handles the Android back key and the ad policy. First access to the singleton creates a
 * persistent object and asks Java to run initPolicy. setPolicy maps the received string to an
 * ADPolicy and initialises the matching ad wrappers. onAndroidReturn closes the topmost main-scene
 * menu, quits the app, or pauses a level being played. OnApplicationFocus shows an interstitial
 * when focus returns more than 10 seconds after it was lost.
 */
using UnityEngine;
using System;

namespace XQPlugins
{
    public class XQSystem : MonoBehaviour
    {
        public enum ADPolicy
        {
            GG0,
            GG1,
            GG2,
            GG3,
            GG4,
            NUM
        }
        /// <summary>
        /// Defaults to GG0, the enum's zero value, until setPolicy runs.
        /// </summary>
        public ADPolicy Policy { get; set; }
        private static XQSystem _instance = null;
        public static XQSystem instance
        {
            get {
                if (_instance == null)
                {
                    _instance = new GameObject("XQSystem").AddComponent<XQSystem>();
                    DontDestroyOnLoad(_instance.gameObject);
                    // Runs only when the object is created, so later reads of instance do not
                    // repeat it.
                    AndroidHandle.Call("initPolicy");
                }
                return _instance;
            }
        }

        /// <summary>
        /// MaxValue marks that focus has not been lost yet, so the first focus gain shows no ad.
        /// </summary>
        System.DateTime lastTime = DateTime.MaxValue;
        public void onAndroidReturn()
        {
            if (Application.isLoadingLevel)
                return;
            if (Application.loadedLevelName.Equals("MainScene"))
            {
                if (GameUIManager.instance == null)
                    return;
                // Menus are checked in this order: settings, car choice, level select. The back
                // key quits only when none of them is active.
                if (GameUIManager.instance.windowsSetup.gameObject.activeSelf)
                {
                    GameUIManager.instance.HideSetting();
                }
                else if (GameUIManager.instance._chooseCarUImanager.gameObject.activeSelf)
                {
                    GameUIManager.instance.ShowMainScene();
                }
                else if (GameUIManager.instance._levelSelect.gameObject.activeSelf)
                {
                    GameUIManager.instance.ShowChooseCarScene();
                }
                else
                { 
                    //退出游戏
                    Debug.Log("Sys_QuitAPP");
                    // The interstitial is requested with no finish callback, immediately before
                    // Sys_QuitAPP is called.
                    if (Policy != ADPolicy.GG0)
                        XQInsert.instance.showAD(null);
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        AndroidHandle.Call("Sys_QuitAPP");
                    }
                }
            }
            else if (Application.loadedLevelName.StartsWith("Level"))
            {
                if (GameSceneManager.GetInstance() == null)
                    return;
                if (GameSceneManager.GetInstance().gameState == GameSceneState.Playing)
                {
                    //暂停游戏场景
                    GameSceneManager.GetInstance().ShowPauseUI();
                }
            }
        }

        public void setPolicy(string policy)
        {
            // Any string other than "0" to "4" leaves NUM, which initialises no ads and turns off
            // focus ads; for example, "3" matches at i = 3 and selects GG3.
            Policy = ADPolicy.NUM;
            for(int i=0;i<(int)ADPolicy.NUM;++i)
                if (policy.Equals(i.ToString()))
                {
                    Policy = (ADPolicy)i;
                    break;
                }
            if (Policy == ADPolicy.GG1)
            {
                XQInsert.instance.initAD();
            }
            else if (Policy == ADPolicy.GG2 || Policy == ADPolicy.GG3 || Policy == ADPolicy.GG4)
            {
                XQInsert.instance.initAD();
                XQVedio.instance.initAD();
                if (Policy == ADPolicy.GG4)
                    XQBanner.instance.initAD();
            }
        }

        void OnApplicationPause(bool isPause)
        {
            
        }

        /// <summary>
        /// 主窗口聚焦时候 间隔时间10S以上就弹一次窗口广告 GG1 GG2 GG3 GG4
        /// </summary>
        /// <param name="isFocus"></param>
        void OnApplicationFocus(bool isFocus)
        {
            Debug.Log("OnApplicationFocus "+isFocus);
            if (Policy == ADPolicy.GG0 || Policy == ADPolicy.NUM)
                return;
            if (isFocus)
            {
                System.DateTime curTime = System.DateTime.Now;
                Debug.Log("返回到游戏 lastTime="+lastTime+"  cur = "+curTime);
                // For example, losing focus at 12:00:00 and regaining it at 12:00:15 gives 15 s,
                // more than 10, so an ad shows; exactly 10 s does not.
                if (lastTime != DateTime.MaxValue)
                    if ((curTime - lastTime).TotalSeconds > 10)
                        XQInsert.instance.showAD(null);
            }
            else
            {
                lastTime = System.DateTime.Now;
                Debug.Log("离开游戏 lastTime=" + lastTime);
            }
        }
    }
}
