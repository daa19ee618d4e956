using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 操控按钮
/// One finger holds the control from pointer down to pointer up; turned off, it lets go.
/// </summary>
public abstract class MyCarControl : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// True while a finger holds the control.
    /// </summary>
    public bool isDraged;

    /// <summary>
    /// The pointerId of the holding finger; -1 when none. FollowCamera ignores this finger.
    /// </summary>
    protected int fingerIndex = -1;

    protected Vector2 pressPosition;

    private bool isEnable = true;

    public bool IsEnable
    {
        get
        {
            return isEnable;
        }

        set
        {
            isEnable = value;
            if (!isEnable)
            {
                Release();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!isEnable || isDraged)
        {
            return;
        }

        isDraged = true;
        fingerIndex = eventData.pointerId;
        pressPosition = eventData.position;
        OnPress();
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!isEnable || !isDraged || eventData.pointerId != fingerIndex)
        {
            return;
        }

        OnMove(eventData.position - pressPosition);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isEnable || eventData.pointerId != fingerIndex)
        {
            return;
        }

        Release();
    }

    void Release()
    {
        isDraged = false;
        fingerIndex = -1;
        OnRelease();
    }

    protected virtual void OnPress()
    {
    }

    /// <summary>
    /// move is the finger's way from the press point, in screen pixels with y up.
    /// </summary>
    protected virtual void OnMove(Vector2 move)
    {
    }

    protected virtual void OnRelease()
    {
    }
}
