/*
 * MenuBase gathers the menu's object paths and small readers shared by both menu test classes, and
 * MenuTest walks the main menu through splash, music setting, car chooser, video-ad purchases and
 * unlocks, level pages and the back key. Tests drive the game with Do commands, find objects by
 * path, and read saved state from the GameSave singleton, calling NewSave before reading back
 * values that should survive.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XQPlugins;
using Xunit;

/// <summary>
/// The menu's paths and what the tests read off it.
/// </summary>
public abstract class MenuBase : GameTest
{
    /// <summary>
    /// Every path below sits under the main scene's canvas; C keeps its trailing slash so window
    /// names append directly.
    /// </summary>
    protected const string C = "Canvas-MainScene/";
    protected const string Main = C + "Window-Main";
    protected const string Setting = C + "Window-Setting";
    protected const string Chooser = C + "Window-ChooseCar";
    protected const string Levels = C + "Window-LevelSelect";

    protected static GameSave Save() { return GameSave.GetInstance(); }

    /// <summary>
    /// Chooser stats are drawn as Scrollbar sizes, so a Speed of 0.6 reads back as a bar 0.6 full.
    /// </summary>
    protected static float Bar(string name) { return Find(Chooser + "/Image/" + name).GetComponent<Scrollbar>().size; }

    protected static LevelPage[] Pages() { return Find(Levels + "/LevelPanel").GetComponent<LevelPanel>().levelPages; }

    /// <summary>
    /// Waits out the splash, then Start opens the chooser and its play button opens level select.
    /// </summary>
    protected void ToLevelSelect() { Do("wait 2.5", "click " + Main + "/Start", "click " + Chooser + "/Image/play"); }

    /// <summary>The level panel's x once it has settled.</summary>
    protected float PanelX()
    {
        // The wait lets a page snap or slide finish so x is read at rest.
        Do("wait 1");
        return Find(Levels + "/LevelPanel").transform.localPosition.x;
    }

    /// <summary>
    /// Redirects Console.Out to a buffer while action runs and returns what was written; the
    /// finally puts the old writer back even if action throws.
    /// </summary>
    protected static string Log(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(old); }
        return log.ToString();
    }
}

public class MenuTest : MenuBase
{
    [Fact]
    public void SplashSwapsLogosSetsLanguageAndAfterTwoSecondsOpensTheMainWindowThroughLoading()
    {
        Assert.True(Shown("SystemInit/MISATRALogo"));
        Assert.False(Shown("SystemInit/DefaultLogo"));
        Assert.Equal("EN", Localization.language);
        Assert.True(Shown("XQSystem"));
        // Non-default values set here let the later checks show that the trip through loading
        // resets levelIndex to -1 and still opens the main window rather than level select.
        GameUIManager.showSceneUI = ShowSceneUI.LevelSelect;
        LoadingManager.levelIndex = 4;
        // At 1.9 seconds the splash must still be up; the two-second switch falls inside the
        // polling loop below.
        Do("wait 1.9");
        Assert.Equal("SplashScene", Application.loadedLevelName);
        string scenes = "";
        // Polls in 0.02 s steps, at most 20 times, recording each scene name so the order
        // LoadingScene then MainScene can be checked.
        for (int i = 0; i < 20 && Application.loadedLevelName != "MainScene"; i++)
        {
            Do("wait 0.02");
            scenes += Application.loadedLevelName + " ";
        }
        Assert.EndsWith("LoadingScene MainScene ", scenes);
        Do("wait 0.1");
        Assert.Equal(-1, LoadingManager.levelIndex);
        Assert.True(Shown(Main));
        Assert.False(Shown(Chooser) || Shown(Levels) || Shown(Setting));

        // Chinese saved, then reloaded under a new host, is expected to set the language code to
        // CN.
        Save()._gameInfo._language = CountryLanguage.Chinese;
        Save().SaveGameInfo();
        NewSave();
        host = new Host();
        Assert.Equal("CN", Localization.language);
    }

    [Fact]
    public void MusicOffFromSettingsStaysOffAcrossSceneLoadAndRestartUntilOn()
    {
        Do("wait 2.5");
        Assert.True(MusicControl.instance._MusicSource.isPlaying);
        Assert.Equal("MainMusic", MusicControl.instance._MusicSource.clip.name);
        Do("click " + Main + "/Setting");
        Assert.True(Shown(Setting));
        Do("click " + Setting + "/Close");
        Assert.False(Shown(Setting));
        Do("click " + Main + "/Setting", "click " + Setting + "/Off");
        Assert.False(MusicControl.instance._MusicSource.isPlaying);
        // After a fresh save load and new host the music stays off, so the setting is taken from
        // the save rather than the running session.
        NewSave();
        host = new Host();
        Do("wait 2.5");
        Assert.False(MusicControl.instance._MusicSource.isPlaying);
        SceneManager.LoadScene("MainScene");
        Do("wait 0.5", "click " + Main + "/Setting");
        Assert.False(MusicControl.instance._MusicSource.isPlaying);
        // The green channel marks the active choice: the selected Off is 1 and the unselected On
        // is 0.5.
        Assert.Equal(1f, Find(Setting + "/Off").GetComponent<Text>().color.g);
        Assert.Equal(0.5f, Find(Setting + "/On").GetComponent<Text>().color.g);
        Do("click " + Setting + "/On");
        Assert.True(MusicControl.instance._MusicSource.isPlaying);
    }

    [Fact]
    public void ChooserCyclesTheThreeCarsBothWaysSavingEachAndShowingItsStats()
    {
        Do("wait 2.5", "click " + Main + "/Start");
        Assert.True(Shown("CarManagerToChoose/SUV"));
        // The first car is the SUV, with Speed, Power and Handling of 0.6, 0.6 and 0.7.
        Assert.Equal(new float[] { 0.6f, 0.6f, 0.7f }, new float[] { Bar("Speed"), Bar("Power"), Bar("Handling") });
        Do("click " + Chooser + "/Next");
        Assert.Equal(UseCar.Pickup, Save()._gameInfo.useCar);
        Assert.True(Shown("CarManagerToChoose/Pickup") && !Shown("CarManagerToChoose/SUV"));
        Assert.Equal(new float[] { 0.7f, 0.5f, 0.8f }, new float[] { Bar("Speed"), Bar("Power"), Bar("Handling") });
        Do("click " + Chooser + "/Next");
        Assert.Equal(UseCar.Hummer, Save()._gameInfo.useCar);
        Assert.Equal(new float[] { 0.5f, 0.7f, 0.6f }, new float[] { Bar("Speed"), Bar("Power"), Bar("Handling") });
        Assert.True(Shown(Chooser + "/Image/play"));
        Assert.False(Shown(Chooser + "/Image/buy") || Shown(Chooser + "/Image/Lock"));
        // Two Lost clicks step back from Hummer through Pickup to SUV, and one more wraps round to
        // Hummer.
        Do("click " + Chooser + "/Lost", "click " + Chooser + "/Lost");
        Assert.Equal(UseCar.SUV, Save()._gameInfo.useCar);
        Do("click " + Chooser + "/Lost");
        Assert.True(Shown("CarManagerToChoose/Hummer"));
        // Reloading the save still gives Hummer, so each chooser step is written out.
        NewSave();
        Assert.Equal(UseCar.Hummer, Save()._gameInfo.useCar);
    }

    [Fact]
    public void OnlyTheVideoAdsSuccessBuysTheShownCarSavesItAndRefreshesThePanel()
    {
        Do("wait 2.5", "click " + Main + "/Start", "click " + Chooser + "/Next", "click " + Chooser + "/Next");
        EventSystem events = Find("EventSystem").GetComponent<EventSystem>();
        events.enabled = false;
        // BuyListener alone buys nothing; only the video success callback sets isBuied.
        Find(Chooser + "/Image").SendMessage("BuyListener");
        Assert.False(Save()._carInfo.Hummer.isBuied);
        // Zeroing Speed makes the 0.5 read afterwards show the panel was redrawn for the Hummer.
        Find(Chooser + "/Image/Speed").GetComponent<Scrollbar>().size = 0;
        XQVedio.instance.callback_Success();
        Assert.True(Save()._carInfo.Hummer.isBuied);
        Assert.Equal(0.5f, Bar("Speed"));
        Assert.True(events.enabled);
        NewSave();
        Assert.True(Save()._carInfo.Hummer.isBuied);
    }

    [Fact]
    public void LevelSelectShowsSixteenLevelsOnTwoPagesTurnsPagesAndOpensLevelOne()
    {
        ToLevelSelect();
        LevelPage[] pages = Pages();
        Assert.Equal(2, pages.Length);
        for (int i = 0; i < 16; i++)
        {
            // i / 8 picks the page and i % 8 the slot, so i = 8 (level 9) is page 1, slot 0; only
            // level 1 is expected unlocked.
            Assert.Equal(8, pages[i / 8].currentPageShowLevels.Length);
            LevelUnLock item = pages[i / 8].currentPageShowLevels[i % 8].unLockedItem;
            Assert.Same(pages[i / 8].transform, item.transform.parent);
            Assert.Equal((i + 1).ToString(), item.levelText.text);
            Assert.Equal(i > 0, item.LockSprite.gameObject.activeSelf);
        }
        Assert.Equal(0, PanelX(), 0);
        Do("click " + Levels + "/Next");
        Assert.Equal(-800, PanelX(), 0);
        Do("click " + Levels + "/Last");
        Assert.Equal(0, PanelX(), 0);
        // The cloned page button is page 2 and the original button is page 1.
        Assert.Equal("2", Find(Levels + "/PageSelect/PageButton(Clone)/Text").GetComponent<Text>().text);
        Do("click " + Levels + "/PageSelect/PageButton(Clone)");
        Assert.Equal(-800, PanelX(), 0);
        Do("click " + Levels + "/PageSelect/PageButton");
        Assert.Equal(0, PanelX(), 0);
        // Dragging from 500 to 200 moves 300, past a quarter of the 800-wide page, so the panel
        // moves to the second page.
        Do("down 1 500 300 " + Levels + "/LevelPanel", "move 1 200 300", "wait 1", "up 1");
        Assert.Equal(-800, PanelX(), 0);
        // Level 1 is unlocked, so its click loads through LoadingScene before the level scene
        // appears.
        Do("click " + Levels + "/LevelPanel/LevelPage/LevelItem");
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Do("wait 0.1");
        Assert.Equal("Level_Test01", Application.loadedLevelName);
    }

    [Fact]
    public void VideoSuccessUnlocksTheLockedLevelSavesItAndRedrawsItsPage()
    {
        ToLevelSelect();
        // Page 1, slot 0 is level nine, stored at levelDatas index 8.
        LevelUnLock nine = Pages()[1].currentPageShowLevels[0].unLockedItem;
        nine.gameObject.SendMessage("AddLocakedItemToUnLockVedio");
        // Clicking the locked item only starts the unlock; its state stays Locked until the video
        // succeeds.
        nine.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(LevelState.Locked, Save()._levelInfo.levelDatas[8].levelState);
        XQVedio.instance.callback_Success();
        Assert.False(nine.LockSprite.gameObject.activeSelf);
        NewSave();
        Assert.Equal(LevelState.UnLock, Save()._levelInfo.levelDatas[8].levelState);
        // Only the watched level is unlocked; level ten stays Locked.
        Assert.Equal(LevelState.Locked, Save()._levelInfo.levelDatas[9].levelState);
        // Now unlocked, the same click sends the game to Level_Test09.
        nine.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Level_Test09", LoadingManager.currentSceneName);
    }

    [Fact]
    public void BackKeyClosesSettingsLeavesChooserForMainAndLevelSelectForChooser()
    {
        // The back key steps one window back each time: Setting to Main, Chooser to Main, level
        // select to Chooser.
        Do("wait 2.5", "click " + Main + "/Setting", "back");
        Assert.True(Shown(Main) && !Shown(Setting));
        Do("click " + Main + "/Start", "back");
        Assert.True(Shown(Main) && !Shown(Chooser));
        Do("click " + Main + "/Start", "click " + Chooser + "/Image/play", "back");
        Assert.True(Shown(Chooser) && !Shown(Levels));
        Do("back");
        // From the main window the back key asks to quit, seen as Sys_QuitAPP in the captured log,
        // and Main stays shown.
        Assert.Contains("Sys_QuitAPP", Log(delegate { Do("back"); }));
        Assert.True(Shown(Main));
    }
}
