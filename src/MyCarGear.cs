using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 档位: dragging up selects forward, dragging down selects reverse. The gear stays when let go.
/// </summary>
public class MyCarGear : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// True while a finger holds the lever.
    /// </summary>
    public bool isDraged;

    /// <summary>
    /// The pointerId of the holding finger; -1 when none.
    /// </summary>
    public int gearFingerIndex = -1;

    private bool isEnable = true;
    private Vector2 pressPosition;

    /// <summary>
    /// Turning it off lets go of the lever.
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
        gearFingerIndex = eventData.pointerId;
        pressPosition = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!isEnable || !isDraged || eventData.pointerId != gearFingerIndex)
        {
            return;
        }

        // Screen y grows upward.
        float deltaY = eventData.position.y - pressPosition.y;
        if (deltaY > 0)
        {
            PlayerControlConfig.playerInput.TargetGear = AutoMaticState.Forword;
        }
        else if (deltaY < 0)
        {
            PlayerControlConfig.playerInput.TargetGear = AutoMaticState.Back;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isEnable || eventData.pointerId != gearFingerIndex)
        {
            return;
        }

        Release();
    }

    void Release()
    {
        isDraged = false;
        gearFingerIndex = -1;
    }
}
