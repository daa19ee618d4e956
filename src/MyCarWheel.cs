using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 方向盘: steer is the horizontal drag from the press point over half the control's width.
/// </summary>
public class MyCarWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// True while a finger holds the wheel.
    /// </summary>
    public bool isDraged;

    /// <summary>
    /// The pointerId of the holding finger; -1 when none. FollowCamera ignores this finger.
    /// </summary>
    public int wheelIndex = -1;

    private bool isEnable = true;
    private Vector2 pressPosition;

    /// <summary>
    /// Turning it off lets go of the wheel, so the steer goes back to 0.
    /// </summary>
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
        wheelIndex = eventData.pointerId;
        pressPosition = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!isEnable || !isDraged || eventData.pointerId != wheelIndex)
        {
            return;
        }

        // The setter clamps to -1..1, so dragging past the edge keeps full lock.
        float halfWidth = GetComponent<RectTransform>().sizeDelta.x / 2;
        PlayerControlConfig.playerInput.SteerInput = (eventData.position.x - pressPosition.x) / halfWidth;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isEnable || eventData.pointerId != wheelIndex)
        {
            return;
        }

        Release();
    }

    void Release()
    {
        isDraged = false;
        wheelIndex = -1;
        PlayerControlConfig.playerInput.SteerInput = 0;
    }
}
