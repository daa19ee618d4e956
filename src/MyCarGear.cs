using UnityEngine;

/// <summary>
/// 档位
/// Dragging up selects forward, dragging down selects reverse. The gear stays when let go.
/// </summary>
public class MyCarGear : MyCarControl
{
    public int gearFingerIndex
    {
        get
        {
            return fingerIndex;
        }
    }

    protected override void OnMove(Vector2 move)
    {
        if (move.y > 0)
        {
            PlayerControlConfig.playerInput.TargetGear = AutoMaticState.Forword;
        }
        else if (move.y < 0)
        {
            PlayerControlConfig.playerInput.TargetGear = AutoMaticState.Back;
        }
    }
}
