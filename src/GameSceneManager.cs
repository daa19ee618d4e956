using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using XQPlugins;

/// <summary>
/// 关卡场景管理
/// Pass, fail, relive and pause of one level scene. Buttons call the public On... methods.
/// </summary>
public class GameSceneManager : MonoBehaviour
{
    public GameObject hudWindow;
    public GameObject passWindow;
    public GameObject reliveWindow;
    public GameObject pauseWindow;

    /// <summary>
    /// Names the cause of the failure in the relive window.
    /// </summary>
    public Text reliveText;

    public bool isFail;

    public GameSceneState gameState = GameSceneState.Playing;

    private float startTime;
    private ReliveShowCause failCause = ReliveShowCause.FAILURE;

    private static GameSceneManager _instance;

    public static GameSceneManager GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
        // Every level starts with the shared input released.
        PlayerControlConfig.playerInput.Reset();
        // Game time, so paused time is not counted.
        startTime = Time.time;
    }

    #region 过关

    /// <summary>
    /// The car must stay parked for one second; a second call while waiting changes nothing.
    /// </summary>
    public void LevelPass()
    {
        if (IsInvoking("PassLevel"))
        {
            return;
        }
        Invoke("PassLevel", 1);
    }

    public void CancleLevelPass()
    {
        CancelInvoke("PassLevel");
    }

    void PassLevel()
    {
        if (gameState != GameSceneState.Playing)
        {
            return;
        }

        gameState = GameSceneState.Pass;
        PlayerCarController.GetInstance().SetControlEnable(false);

        // Up to 60 seconds gives 3 stars, up to 120 gives 2, else 1.
        float playTime = Time.time - startTime;
        int star = 1;
        if (playTime <= 60)
        {
            star = 3;
        }
        else if (playTime <= 120)
        {
            star = 2;
        }

        LevelInfo levelInfo = GameSave.GetInstance()._levelInfo;
        int index = LoadingManager.levelIndex;
        if (index >= 0 && index < levelInfo.levelDatas.Length)
        {
            // A level keeps its best grade.
            if (star > levelInfo.levelDatas[index].startGrade)
            {
                levelInfo.levelDatas[index].startGrade = star;
            }
            if (index + 1 < levelInfo.levelDatas.Length)
            {
                levelInfo.UnLoackLevelByIndex(index + 1);
            }
        }
        GameSave.GetInstance().SaveLevelInfo();

        CallPlatform.GetInstance().FinishLevel(LoadingManager.currentSceneName);
        SoundControl.instance.PlaySound(SoundEnum.Pass);

        ShowWindow(passWindow);
    }
    #endregion

    #region 失败与复活

    public void LevelFail(ReliveShowCause cause)
    {
        LevelFail(0, cause);
    }

    /// <summary>
    /// The relive window shows after seconds, so an effect or animation can play first.
    /// </summary>
    public void LevelFail(float seconds, ReliveShowCause cause)
    {
        if (gameState != GameSceneState.Playing)
        {
            return;
        }

        isFail = true;
        gameState = GameSceneState.Fail;
        failCause = cause;
        PlayerCarController.GetInstance().SetControlEnable(false);
        CancleLevelPass();

        CallPlatform.GetInstance().FailLevel(LoadingManager.currentSceneName);
        SoundControl.instance.PlaySound(SoundEnum.Fail);

        Invoke("ShowReliveUI", seconds);
    }

    void ShowReliveUI()
    {
        if (reliveText)
        {
            reliveText.text = failCause.ToString();
        }
        ShowWindow(reliveWindow);
    }

    //复活按钮
    public void OnReliveClick()
    {
        // Without an ad nothing changes; the ad plug-in shows its toast.
        VedioSuccessFunDelegate successFun = new VedioSuccessFunDelegate(ReliveSuccess);
        XQVedio.instance.playAD(successFun, null, XQVedio.VedioType.relive);
    }

    void ReliveSuccess()
    {
        // The car is made again at the start.
        PlayerInit.GetInstance().ReCreateCar(PlayerInit.GetInstance().PlayerCarPos);

        isFail = false;
        gameState = GameSceneState.Playing;
        PlayerCarController.GetInstance().SetControlEnable(true);

        ShowWindow(hudWindow);
    }
    #endregion

    #region 暂停

    //暂停按钮与返回键
    public void ShowPauseUI()
    {
        if (gameState != GameSceneState.Playing)
        {
            return;
        }
        gameState = GameSceneState.Pause;
        Time.timeScale = 0;
        ShowWindow(pauseWindow);
    }

    public void OnResumeClick()
    {
        Time.timeScale = 1;
        gameState = GameSceneState.Playing;
        ShowWindow(hudWindow);
    }
    #endregion

    #region 场景跳转

    public void OnRestartClick()
    {
        Time.timeScale = 1;
        // levelIndex is 0-based, LoadLevel takes the 1-based number.
        LevelSelect.LoadLevel(LoadingManager.levelIndex + 1);
    }

    public void OnNextClick()
    {
        // After the last level there is no next one, so go back to the level select.
        if (LoadingManager.levelIndex + 1 >= LevelInfo.levelCount)
        {
            OnMenuClick();
            return;
        }

        Time.timeScale = 1;
        LevelSelect.LoadLevel(LoadingManager.levelIndex + 2);
    }

    public void OnMenuClick()
    {
        Time.timeScale = 1;

        LoadingManager.levelIndex = -1;
        LoadingManager.currentSceneName = "MainScene";
        GameUIManager.showSceneUI = ShowSceneUI.LevelSelect;

        SceneManager.LoadScene("LoadingScene");
    }
    #endregion

    //视角按钮
    public void OnViewClick()
    {
        GameController.Instance.ChangeView();
    }

    /// <summary>
    /// One window at a time: the HUD during play, or one of the pop-ups.
    /// </summary>
    void ShowWindow(GameObject window)
    {
        SetWindowActive(hudWindow, window == hudWindow);
        SetWindowActive(passWindow, window == passWindow);
        SetWindowActive(reliveWindow, window == reliveWindow);
        SetWindowActive(pauseWindow, window == pauseWindow);
    }

    void SetWindowActive(GameObject window, bool b)
    {
        if (window)
        {
            window.SetActive(b);
        }
    }
}
