/*
 * Draws one level button and wires its click from the level's state. Init hides every icon, then
 * UpdateLevelButton shows either stars with a click that loads the level, or a lock or ad icon.
 * When an ad is available, clicking a locked level plays it, and on success the level is unlocked
 * in GameSave, saved, and the whole level-select screen refreshes. RefreshUI reruns Init from
 * saved data.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnLock : MonoBehaviour {
    public Text levelText;
    public Image[] starSprite;
    public Image LockSprite;
    public Image ReliveSprite;
    private int m_levelNumber;

    private LevelState m_state;
	private int m_starNumber;
    // Use this for initialization
    public  void Init (LevelState state,int levelNumber,int starNumber)
    {
        m_state = state;
		m_starNumber = starNumber;

        // Everything is hidden first so a rerun of Init on the same item leaves no icons from an
        // earlier state.
        for(int i=0;i<starSprite.Length;i++)
        {
            starSprite[i].gameObject.SetActive(false);
        }
        LockSprite.gameObject.SetActive(false);
        ReliveSprite.gameObject.SetActive(false);

        m_levelNumber = levelNumber;
        levelText.text = string.Empty + levelNumber;
        
        UpdateLevelButton();
    }
    public void UpdateLevelButton()
    {
        if(m_state == LevelState.Locked)
        {
            // A locked level offers an ad unlock only when an ad is ready; otherwise it just shows
            // the lock.
            if(XQPlugins.XQVedio.instance.haveAD())
            {
                ReliveSprite.gameObject.SetActive(true);
                AddLocakedItemToUnLockVedio();
            }
            else
            {
                LockSprite.gameObject.SetActive(true);
            }
        }
        else
        {
            // Shows the first m_starNumber stars, so the grade must not exceed starSprite.Length.
            for(int i = 0;i < m_starNumber;i ++)
            {
                starSprite[i].gameObject.SetActive(true);
            }
            AddUnLockedItemClick();
        }
    }

    private void AddUnLockedItemClick()
    {
        Button button = GetComponent<Button>();
        // Listeners are cleared first so repeated Init calls never stack click handlers.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(()=>{
            LevelSelect.LoadLevel(m_levelNumber);
        });
    }

    private void AddLocakedItemToUnLockVedio()
    {
        Button button = GetComponent<Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(()=>{
            // UnLockLevel runs only through the ad's success callback; no failure callback is
            // passed.
            XQPlugins.VedioSuccessFunDelegate successFun = new XQPlugins.VedioSuccessFunDelegate(UnLockLevel);
            XQPlugins.XQVedio.instance.playAD(successFun,null,XQPlugins.XQVedio.VedioType.unlockLevel);
        });
    }

    private void UnLockLevel()
    {
        // Level numbers are 1-based, hence the minus one.
        GameSave.GetInstance()._levelInfo.UnLoackLevelByIndex(m_levelNumber-1);
        GameSave.GetInstance().SaveLevelInfo();
        LevelSelect.Instance.RefreshUI();
    }

    public void RefreshUI()
    {
        // Reads fresh state from GameSave, so an unlock shows up on the next refresh.
        LevelData levelData = GameSave.GetInstance()._levelInfo.levelDatas[m_levelNumber-1];
        Init(levelData.levelState,levelData.levelNumber,levelData.startGrade);
    }
}
