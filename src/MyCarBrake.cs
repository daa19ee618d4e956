using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 刹车: full brake while held.
/// </summary>
public class MyCarBrake : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// True while a finger holds the brake.
    /// </summary>
    public bool isDraged;

    /// <summary>
    /// The pointerId of the holding finger; -1 when none.
    /// </summary>
    public int brakeFingerIndex = -1;

    private bool isEnable = true;

    /// <summary>
    /// Turning it off lets go of the brake.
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
        brakeFingerIndex = eventData.pointerId;
        PlayerControlConfig.playerInput.BrakeInput = 1;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The brake is on or off; moving the finger changes nothing.
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isEnable || eventData.pointerId != brakeFingerIndex)
        {
            return;
        }

        Release();
    }

    void Release()
    {
        isDraged = false;
        brakeFingerIndex = -1;
        PlayerControlConfig.playerInput.BrakeInput = 0;
    }
}
