/*
 * Labels one page button with a 1-based number and makes its click show that page.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageButton : MonoBehaviour {
    public Text numberText;

    public int _pageNumber;

    public LevelSelect _levelSelect;
    
    public void Init(LevelSelect levelselect,int pageNumber)
    {
        _levelSelect = levelselect;
        _pageNumber = pageNumber;
        // Page 0 shows "1".
        numberText.text = string.Empty + (_pageNumber + 1);

        AddClick();
    }
    
    public void AddClick()
    {
        // The listener is added without removing old ones, so each Init call adds another click
        // handler.
        GetComponent<Button>().onClick.AddListener(()=>{
            _levelSelect.showPage(_pageNumber);
        });
    }
}
