using UnityEngine;

/// <summary>
/// 油门踏板
/// Throttle is the downward drag from the press point over the control's height.
/// </summary>
public class MyPadelDrag : MyCarControl
{
    public int padelFingerIndex
    {
        get
        {
            return fingerIndex;
        }
    }

    protected override void OnMove(Vector2 move)
    {
        PlayerControlConfig.playerInput.ThrottleInput = -move.y / GetComponent<RectTransform>().sizeDelta.y;
    }

    protected override void OnRelease()
    {
        PlayerControlConfig.playerInput.ThrottleInput = 0;
    }
}
