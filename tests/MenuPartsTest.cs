/*
 * Exercises smaller menu pieces on a running game through the MenuBase helpers: canvas scaling per
 * screen shape, store callbacks giving input back, quitting, a sample record saved and loaded, ad
 * policy parsing, level loading by number, menu music across a reload and level page dragging.
 * Commands go through Do, objects are found by path through Find, and console output is captured
 * through Log when a result is only visible as a printed line.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XQPlugins;
using Xunit;

public class MenuPartsTest : MenuBase
{
    [Fact]
    public void CanvasMatchesHeightFromThreeToTwoAndWidthOnNarrowerScreens()
    {
        Do("wait 2.5");
        Assert.Equal(1f, Find("Canvas-MainScene").GetComponent<CanvasScaler>().matchWidthOrHeight);
        host = new Host();
        Screen.SetResolution(1024, 768, true);
        // 1024x768 is 4:3, narrower than 3:2, so after the wait the scaler is expected to match
        // width (0) instead of height (1).
        Do("wait 2.5");
        Assert.Equal(0f, Find("Canvas-MainScene").GetComponent<CanvasScaler>().matchWidthOrHeight);
    }

    [Fact]
    public void StoreCallbacksRefreshTheChooserAndGiveInputBack()
    {
        Do("wait 2.5", "click " + Main + "/Start");
        EventSystem events = Find("EventSystem").GetComponent<EventSystem>();
        IOSPurchaseCallBack store = IOSPurchaseCallBack.GetInstance();
        // The Speed bar is zeroed first so that reading 0.6 after the success callback shows the
        // chooser was redrawn.
        Find(Chooser + "/Image/Speed").GetComponent<Scrollbar>().size = 0;
        // Input is switched off before each callback so each assertion shows that callback alone
        // turned the EventSystem back on.
        events.enabled = false;
        store.OnBuySuccessedCallBack("car");
        Assert.Equal(0.6f, Bar("Speed"));
        Assert.True(events.enabled);
        events.enabled = false;
        store.OnBuyFailedCallBack("car");
        Assert.True(events.enabled);
        events.enabled = false;
        store.FinishedBuy("car");
        Assert.True(events.enabled);
    }

    [Fact]
    public void QuitAsksThePlatformToQuit()
    {
        Do("wait 2.5");
        // The quit call shows up as a console line captured by Log while the click runs.
        Assert.Contains("GUILOG-Call:GameQuit", Log(delegate { Do("click " + Main + "/Quit"); }));
    }

    [Fact]
    public void SampleRecordIsWrittenOnLeftClickAndReadBackOnRightClick()
    {
        // A held left button for one short wait writes Test.Rec under dataPath; the right button
        // reads it back and prints its fields.
        new GameObject("ObjToByteTest").AddComponent<ObjToByteTest>();
        Input.SetMouseButton(0, true);
        Do("wait 0.02");
        Input.SetMouseButton(0, false);
        Assert.True(File.Exists(Path.Combine(dataPath, "Test.Rec")));
        Input.SetMouseButton(1, true);
        Assert.Contains("111,222,333,44,True", Log(delegate { Do("wait 0.02"); }));
    }

    [Fact]
    public void PolicyTakesOnlyTheExactDigitsZeroToFour()
    {
        // "03" has the right value but not the exact text, so, like "x" and the out-of-range "5",
        // it is expected to fall to NUM.
        string[] given = { "0", "3", "4", "03", "x", "5" };
        XQSystem.ADPolicy[] expected = { XQSystem.ADPolicy.GG0, XQSystem.ADPolicy.GG3, XQSystem.ADPolicy.GG4,
            XQSystem.ADPolicy.NUM, XQSystem.ADPolicy.NUM, XQSystem.ADPolicy.NUM };
        for (int i = 0; i < given.Length; i++)
        {
            XQSystem.instance.setPolicy(given[i]);
            Assert.Equal(expected[i], XQSystem.instance.Policy);
        }
    }

    [Fact]
    public void LoadLevelPadsTheSceneNumberToTwoDigitsAndKeepsAZeroBasedIndex()
    {
        // 9 and 10 straddle the padding: 9 gives Level_Test09 while 10 gives Level_Test10, and
        // levelIndex is expected one below each number.
        int[] numbers = { 3, 9, 10, 12 };
        string[] names = { "Level_Test03", "Level_Test09", "Level_Test10", "Level_Test12" };
        for (int i = 0; i < numbers.Length; i++)
        {
            LevelSelect.LoadLevel(numbers[i]);
            Assert.Equal(names[i], LoadingManager.currentSceneName);
            Assert.Equal(numbers[i] - 1, LoadingManager.levelIndex);
        }
        // Only the last requested scene is expected to be loaded once the wait passes.
        Do("wait 0.1");
        Assert.Equal("Level_Test12", Application.loadedLevelName);
    }

    [Fact]
    public void BackToTheMenuDoesNotRestartTheTrackAlreadyPlaying()
    {
        Do("wait 2.5");
        AudioSource music = MusicControl.instance._MusicSource;
        // An unusual volume set by hand shows, when found unchanged after the reload, that the
        // playing source was left alone.
        music.volume = 0.9f;
        // With currentSceneName set, loading LoadingScene is expected to continue on to MainScene.
        LoadingManager.currentSceneName = "MainScene";
        SceneManager.LoadScene("LoadingScene");
        Do("wait 0.2");
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.True(music.isPlaying);
        Assert.Equal(0.9f, music.volume);
    }

    [Fact]
    public void DragSnapsToAPageOnlyPastAQuarterWidthAndStaysWithinThePages()
    {
        ToLevelSelect();
        // The first page has nothing to its right, and 150 is under a quarter of the 800-wide
        // page, so both drags leave x at 0.
        Drag(300);
        Assert.Equal(0, PanelX(), 0);
        Drag(-150);
        Assert.Equal(0, PanelX(), 0);
        Do("click " + Levels + "/Next");
        Assert.Equal(-800, PanelX(), 0);
        // The last page has nothing further left, and a 150 drag back is again under the 200
        // quarter, so x stays at -800.
        Drag(-300);
        Assert.Equal(-800, PanelX(), 0);
        Drag(150);
        Assert.Equal(-800, PanelX(), 0);
    }

    void Drag(int dx)
    {
        // Presses at (400,300) on the level panel, moves horizontally by dx, holds for a second so
        // the panel follows, then releases.
        Do("down 1 400 300 " + Levels + "/LevelPanel", "move 1 " + (400 + dx) + " 300", "wait 1", "up 1");
    }
}
