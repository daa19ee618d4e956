using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 油门踏板: throttle is the downward drag from the press point over the control's height.
/// </summary>
public class MyPadelDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// True while a finger holds the pedal.
    /// </summary>
    public bool isDraged;

    /// <summary>
    /// The pointerId of the holding finger; -1 when none.
    /// </summary>
    public int padelFingerIndex = -1;

    private bool isEnable = true;
    private Vector2 pressPosition;

    /// <summary>
    /// Turning it off lets go of the pedal, so the throttle goes back to 0.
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
        padelFingerIndex = eventData.pointerId;
        pressPosition = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!isEnable || !isDraged || eventData.pointerId != padelFingerIndex)
        {
            return;
        }

        // Screen y grows upward, so pressing the pedal down is press minus current. The setter
        // clamps to 0..1.
        float height = GetComponent<RectTransform>().sizeDelta.y;
        PlayerControlConfig.playerInput.ThrottleInput = (pressPosition.y - eventData.position.y) / height;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isEnable || eventData.pointerId != padelFingerIndex)
        {
            return;
        }

        Release();
    }

    void Release()
    {
        isDraged = false;
        padelFingerIndex = -1;
        PlayerControlConfig.playerInput.ThrottleInput = 0;
    }
}
