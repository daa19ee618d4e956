/*
 * Switches the main scene between its screens. Start opens the screen named by the static
 * showSceneUI, and each Show method hides the other screens before showing its own. The setting
 * window is toggled by itself, so it opens over whichever screen is visible.
 */
using UnityEngine;

/// <summary>
/// Sits on the MainScene canvas and shows one screen at a time; settings lies over the main screen.
/// </summary>
public class GameUIManager : MonoBehaviour
{
    // The screen to open when MainScene starts.
    public static ShowSceneUI showSceneUI = ShowSceneUI.MainScene;

    public static GameUIManager instance;

    public GameObject windowsMain;
    public GameObject windowsSetup;
    public ChooseCarUIManager _chooseCarUImanager;
    public LevelSelect _levelSelect;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // GameSceneManager.OnMenuClick sets showSceneUI to LevelSelect before leaving a level, so
        // returning to the menu lands on level select.
        if (showSceneUI == ShowSceneUI.LevelSelect)
        {
            ShowLevelSelectScene();
        }
        else
        {
            ShowMainScene();
        }
    }

    public void ShowMainScene()
    {
        // The setting window is closed on every screen change, so it never stays open over the new
        // screen.
        windowsSetup.SetActive(false);
        _chooseCarUImanager.HideChooseCarUI();
        _levelSelect.gameObject.SetActive(false);
        windowsMain.SetActive(true);
    }

    public void ShowChooseCarScene()
    {
        windowsMain.SetActive(false);
        windowsSetup.SetActive(false);
        _levelSelect.gameObject.SetActive(false);
        _chooseCarUImanager.ShowChooseCarUI();
    }

    public void ShowLevelSelectScene()
    {
        windowsMain.SetActive(false);
        windowsSetup.SetActive(false);
        _chooseCarUImanager.HideChooseCarUI();
        _levelSelect.gameObject.SetActive(true);
    }

    public void ShowSetting()
    {
        windowsSetup.SetActive(true);
    }

    public void HideSetting()
    {
        windowsSetup.SetActive(false);
    }
}
