/*
 * Turns horizontal drags on a UI panel into paged scrolling and eases the panel toward a target
 * position every frame. Pointer handlers and the page methods never move the panel; they only
 * write wantOriginalPosition, and Update lerps localPosition toward it. On press the target is
 * pinned to the current position. Each drag then sets the target to the press-time position plus
 * the pointer offset. On release, the horizontal drag distance decides whether currentIndex moves
 * one page, and the target snaps to that page. SetPageCount should run before paging so the index
 * clamp uses the real page count.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragPanel : MonoBehaviour, IPointerDownHandler,IPointerUpHandler ,IDragHandler {
    
    /// <summary>
    /// Pointer position at press time in the parent's local space; each OnDrag offset is measured
    /// from it.
    /// </summary>
    private Vector2 originalLocalPointerPosition;
    private Vector3 originalPanelLocalPosition;
    /// <summary>
    /// Target local position that Update eases toward; every gesture handler and page method writes
    /// only this.
    /// </summary>
    private Vector3 wantOriginalPosition;

    private RectTransform panelRectTransform;
    private RectTransform parentRectTransform;

    public DragScreenDirection dragDirection;
    /// <summary>
    /// Zero-based page index; page i rests at x = -size.x * i.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Starts at 1, so NextPage stays on page 0 until SetPageCount is called.
    /// </summary>
    private int pageCount = 1;

    private bool isDragDown;
    private FingerDirection fingerDrect;

    /// <summary>
    /// Captured once in Awake; size.x is used as the width of one page.
    /// </summary>
    private Vector2 size;

    public void SetPageCount(int i)
    {
        pageCount = i;
    }

    void Awake()
    {
        panelRectTransform = GetComponent<RectTransform>();
        parentRectTransform = panelRectTransform.parent as RectTransform;
        size = panelRectTransform.sizeDelta;
    }
    void Update()
    {
        if(!panelRectTransform.localPosition.Equals(wantOriginalPosition))
        {
            // The factor deltaTime * 10 closes a share of the remaining gap each frame, about one
            // sixth at 60 fps, so the motion slows as it nears the target.
            panelRectTransform.localPosition = Vector3.Lerp(panelRectTransform.localPosition,wantOriginalPosition,Time.deltaTime * 10);
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Drags only count between OnPointerDown and OnPointerUp.
        if (panelRectTransform == null || parentRectTransform == null || !isDragDown)
        {
            return;
        }
        
        Vector2 localPointerPosition;

        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
            parentRectTransform, eventData.position, eventData.pressEventCamera , out localPointerPosition))
        {
            // Offset of the finger since the press, used to move the panel and to pick the finger
            // direction.
            Vector3 differVec = localPointerPosition -  originalLocalPointerPosition;
            Vector3 pos;
            if(dragDirection == DragScreenDirection.Horizontal)
            {
                pos = new Vector3(differVec.x,0,0);
                if(differVec.x > 0)
                {
                    fingerDrect = FingerDirection.Right;
                }
                else 
                {
                    fingerDrect = FingerDirection.Left;
                }
            }
            else if(dragDirection == DragScreenDirection.Vertical)
            {
                pos = new Vector3(0,differVec.y,0);
                if(differVec.y > 0)
                {
                    fingerDrect = FingerDirection.Up;
                }
                else 
                {
                    fingerDrect = FingerDirection.Down  ;
                }
            }
            else
            {
                // Any other direction value moves freely on both axes.
                pos = new Vector3(differVec.x,differVec.y,0f);
            }
            
            // Offsets are added to the press-time panel position rather than the current one, so
            // the panel tracks the finger exactly.
            wantOriginalPosition = originalPanelLocalPosition + pos;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        isDragDown = true;
        originalPanelLocalPosition = panelRectTransform.localPosition;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            parentRectTransform, eventData.position, eventData.pressEventCamera, out originalLocalPointerPosition);

        // Pins the target to where the panel is now, so any easing still running stops and the
        // panel stays under the finger.
        Rectify();
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isDragDown = false;
        ResetWantposition();
    }

    private void Rectify()
    {
        wantOriginalPosition = panelRectTransform.localPosition;
    }

    /// <summary>
    /// Decides the resting page after release from how far the panel sits from its current page;
    /// only the Horizontal mode sets a new target here.
    /// </summary>
    private void ResetWantposition()
    {
        Vector3 actualPos = panelRectTransform.localPosition;
        Vector3 pos = Vector3.zero;
        if(dragDirection == DragScreenDirection.Horizontal)
        {
            // Offset from the current page's rest point; for example with width 800 on page 1
            // (rest -800) and panel at -500, pos.x is 300.
            pos.x = actualPos.x + currentIndex * size.x;
            if(fingerDrect == FingerDirection.Left)
            {
                // A swipe must pass a quarter of a page width; at width 800, moving left past -200
                // advances one page, and a shorter swipe falls back to the same page.
                if(pos.x < -(size.x * 0.25f))
                {
                    currentIndex++;
                    if(currentIndex >= pageCount)
                        currentIndex = pageCount - 1;

                }
            }
            else if(fingerDrect == FingerDirection.Right)
            {
                if(pos.x > (size.x * 0.25f ))
                {
                    currentIndex--;
                    if(currentIndex < 0 )
                        currentIndex = 0;
                }
            }

            // The target snaps to the chosen page, keeping the current y and z.
            wantOriginalPosition = new Vector3((-size.x * currentIndex),panelRectTransform.localPosition.y,panelRectTransform.localPosition.z);
        }
    }

    private void RefreshPagePosition()
    {
        wantOriginalPosition = new Vector3((-size.x * currentIndex),panelRectTransform.localPosition.y,panelRectTransform.localPosition.z);
    }

    void ClampToWindow()
    {
        // Keeps the panel's rect inside the parent's rect by clamping x and y between the offsets
        // at which their minimum and maximum corners meet.
        Vector3 pos = panelRectTransform.localPosition;
        //最小位置
        Vector3 minPosition = parentRectTransform.rect.min - panelRectTransform.rect.min;
        //最大位置
        Vector3 maxPosition = parentRectTransform.rect.max - panelRectTransform.rect.max;

        pos.x = Mathf.Clamp(panelRectTransform.localPosition.x , minPosition.x,maxPosition.x);
        pos.y = Mathf.Clamp(panelRectTransform.localPosition.y , minPosition.y,maxPosition.y);

        panelRectTransform.localPosition = pos;
    }

    public void ShowPage(int i)
    {
        // Takes i as given, unlike LastPage and NextPage, which clamp to the range 0 to pageCount
        // - 1.
        currentIndex = i;
        RefreshPagePosition();
    }

    public void LastPage()
    {
        currentIndex--;
        if(currentIndex < 0)
        {
            currentIndex = 0;
        }
        RefreshPagePosition();
    }
    public void NextPage()
    {
        currentIndex ++;
        if(currentIndex >= pageCount)
        {
            currentIndex = pageCount - 1;
        }
        RefreshPagePosition();
    }
}
