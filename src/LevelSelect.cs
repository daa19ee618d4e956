/*
 * Holds saved progress for each level and builds the paged level-select screen from it.
 * LevelSelect.Awake computes the page count, reads level data from GameSave, and passes it down.
 * LevelPanel splits the data into pages of up to pageMaxCount levels, and each LevelPage sets up
 * one LevelItem per level. RefreshUI travels the same chain down to each item so it redraws from
 * saved data. Paging calls pass through LevelPanel to the DragPanel on the same object, and
 * LoadLevel builds a scene name from a level number and opens the loading scene.
 */
using UnityEngine;
using  UnityEngine.UI;
using UnityEngine.SceneManagement;

public enum LevelState
{
    Locked,//锁定
    UnLock,//解锁
}
///进入关卡数据
[System.Serializable]
public class LevelData
{
    public LevelState levelState = LevelState.Locked; 
    public int startGrade = 0;
    public int levelNumber = 1;

    public override string ToString()
    {
        // Gives state and grade, for example "UnLock,3".
        return levelState + "," + startGrade;
    }
}
[System.Serializable]
public class LevelInfo
{
    public int currentLevelIndex = 0;
    public LevelData[] levelDatas;
    /// <summary>
    /// With 16 levels and 8 per page, the screen has two pages.
    /// </summary>
    public const int levelCount = 16;

    public const int pageMaxCount = 8;

    /// <summary>
    /// Only the first level starts unlocked; every level starts with a grade of 0, and levelNumber
    /// is the array index plus one.
    /// </summary>
    public LevelInfo()
    {
        levelDatas = new LevelData[levelCount];
        //初始化为第1关
        levelDatas[0] = new LevelData();
        levelDatas[0].levelNumber = 1;
        levelDatas[0].levelState = LevelState.UnLock;
        levelDatas[0].startGrade = 0;

        for (int i = 1; i < levelDatas.Length; i++)
        {
            levelDatas[i] = new LevelData();
            levelDatas[i].levelNumber = i + 1;
            levelDatas[i].levelState = LevelState.Locked;
            levelDatas[i].startGrade = 0;
        }
    }
    //解锁某个关卡
    public void UnLoackLevelByIndex(int levelIndex)
    {
        // Takes a zero-based index, so level number n is index n - 1.
        levelDatas[levelIndex].levelState = LevelState.UnLock;
    }
}
///进入关卡ui显示
public class LevelItem : MonoBehaviour {
    //已解锁图片
    public LevelUnLock unLockedItem;
    //已锁定的图片
    public LevelLocked LockedItem;
    private LevelSelect _levelSelect;
    public int levelIndex;

    public void Init(LevelSelect levelSelect,int levelNumber,int starCount,LevelState state)
    {
        _levelSelect = levelSelect;
        // levelIndex receives the 1-based level number, not an array index.
        levelIndex = levelNumber;

        unLockedItem.Init(state,levelNumber,starCount);
    }

    public void RefreshUI()
    {
        unLockedItem.RefreshUI();
    }
}

public class LevelPage : MonoBehaviour {

    private LevelSelect _levelSelect;

    public LevelItem[] currentPageShowLevels;
    
    public void Init(LevelSelect levelSelect,LevelData[] levelDatas)
    {
        _levelSelect = levelSelect;

        // Growing the array keeps the items already assigned; new slots are null until filled
        // below.
        if(currentPageShowLevels.Length < levelDatas.Length)
        {
            System.Array.Resize<LevelItem>(ref currentPageShowLevels,levelDatas.Length);
        }

        for(int i=0;i<levelDatas.Length;i++)
        {
            // Empty slots are filled with clones of item 0, so item 0 must be assigned beforehand.
            if(i > 0 && currentPageShowLevels[i] == null)
            {
                currentPageShowLevels[i] = Instantiate(currentPageShowLevels[0].gameObject,transform).GetComponent<LevelItem>();
            }
            currentPageShowLevels[i].Init(_levelSelect,levelDatas[i].levelNumber,levelDatas[i].startGrade,levelDatas[i].levelState);
        }
    }
    public void RefreshUI()
    {
        for(int i=0;i<currentPageShowLevels.Length;i++)
        {
            currentPageShowLevels[i].RefreshUI();
        }
    }
}


public class LevelPanel : MonoBehaviour {

    private LevelSelect _levelSelect;
    public LevelPage[] levelPages;

    private DragPanel dragPanel;

    /// <summary>
    /// Requires a DragPanel on the same object and a first page assigned in levelPages; further
    /// pages are cloned from it.
    /// </summary>
    public void Init(LevelSelect levelSelect, int pageCount,LevelData[] levelDatas)
    {
        _levelSelect = levelSelect;
        dragPanel = GetComponent<DragPanel>();
        dragPanel.SetPageCount(pageCount);
        System.Array.Resize<LevelPage>(ref levelPages,pageCount);

        for(int i=0;i<pageCount;i++)
        {
            if(i > 0)
            {
                levelPages[i] = Instantiate(levelPages[0] ,transform).GetComponent<LevelPage>();
            }

            LevelData[] tempLevelDatas;
            // Full pages take pageMaxCount entries; the last page takes what is left, for example
            // 2 entries if there were 10 levels.
            if(levelDatas.Length - i * LevelInfo.pageMaxCount >= LevelInfo.pageMaxCount)
            {
                tempLevelDatas = new LevelData[LevelInfo.pageMaxCount];
                System.Array.Copy(levelDatas,i * LevelInfo.pageMaxCount,tempLevelDatas,0,LevelInfo.pageMaxCount);
            }
            else
            {
                tempLevelDatas = new LevelData[levelDatas.Length - i * LevelInfo.pageMaxCount];
                System.Array.Copy(levelDatas,i * LevelInfo.pageMaxCount,tempLevelDatas,0,levelDatas.Length - i * LevelInfo.pageMaxCount);
            }
            levelPages[i].Init(_levelSelect,tempLevelDatas);
        }
    }
    public void RefreshUI()
    {
        for(int i=0;i<levelPages.Length;i++)
        {
            levelPages[i].RefreshUI();
        }
    }
    public void ShowPage(int i)
    {
        dragPanel.ShowPage(i);
    }
    public void ShowLastPage()
    {
        dragPanel.LastPage();
    }
    public void ShowNextPage()
    {
        dragPanel.NextPage();
    }
}

///进入关卡管理
public class LevelSelect : MonoBehaviour {
     public LevelPanel levelPanel;
    public PageSelect pageSelect;

    private int pageCount = 2;  

    private static LevelSelect instance = null;
    public static LevelSelect Instance
    {
        get 
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        // Float division makes the count round up: 16 / 8.0 gives 2, and 17 levels would give 3.
        pageCount = Mathf.CeilToInt(LevelInfo.levelCount / (float)LevelInfo.pageMaxCount);

        LevelData[] levelDatas = GameSave.GetInstance()._levelInfo.levelDatas;
        
        levelPanel.Init(this,pageCount,levelDatas);
        pageSelect.Init(this,pageCount);
    }
    
    public void RefreshUI()
    {
        levelPanel.RefreshUI();
    }
    public void showPage(int i)
    {
        levelPanel.ShowPage(i);
    }
    public void ShowLastPage()
    {
        levelPanel.ShowLastPage();
    }
    public void ShowNextPage()
    {
        levelPanel.ShowNextPage();
    }
    
    /// <summary>
    /// Takes a 1-based level number and pads it to two digits: 3 gives "Level_Test03", 12 gives
    /// "Level_Test12".
    /// </summary>
    public static void LoadLevel(int i)
    {
        string levelName = "Level_Test";
        if(i < 10)
        {
            levelName += "0" + i; 
        }
        else
        {
            levelName += i + "";
        }

        LoadingManager.currentSceneName = levelName;
        // LoadingManager receives a zero-based index next to the scene name.
        LoadingManager.levelIndex = (i-1);

        // The platform hears about the level start before the loading scene is opened.
        CallPlatform.GetInstance().StartLevel(LoadingManager.currentSceneName);

        SceneManager.LoadScene("LoadingScene");
    }
}
