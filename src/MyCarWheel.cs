using UnityEngine;

/// <summary>
/// 方向盘
/// Steer is the horizontal drag from the press point over half the control's width.
/// </summary>
public class MyCarWheel : MyCarControl
{
    public int wheelIndex
    {
        get
        {
            return fingerIndex;
        }
    }

    protected override void OnMove(Vector2 move)
    {
        // The setter clamps to -1..1, so dragging past the edge keeps full lock.
        PlayerControlConfig.playerInput.SteerInput = move.x / (GetComponent<RectTransform>().sizeDelta.x / 2);
    }

    protected override void OnRelease()
    {
        PlayerControlConfig.playerInput.SteerInput = 0;
    }
}
