/*
 * Sets up one page button per page, cloning the first button when more are needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageSelect : MonoBehaviour {

    public LevelSelect levelSelect;

    public PageButton[] pageButtons;

    public void Init(LevelSelect levelSelect,int pageCount)
    {
        this.levelSelect = levelSelect;
        // Buttons are created and initialized only when fewer exist than pages; when there are
        // enough, Init only stores the LevelSelect.
        if(pageButtons.Length < pageCount)
        {
            System.Array.Resize<PageButton>(ref pageButtons,pageCount);
            for(int i=0;i<pageCount;i++)
            {
                if(i > 0 && pageButtons[i] == null)
                {
                    // Clones of button 0 are placed under this object.
                    pageButtons[i] = Instantiate(pageButtons[0],transform).GetComponent<PageButton>();
                }
                pageButtons[i].Init(levelSelect,i);
                Debug.Log("PageSelect Init i = " + i);
            }
        }
    }

    public void ShowPage(int i)
    {
        
    }
}
