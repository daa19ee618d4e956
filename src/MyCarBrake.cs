/// <summary>
/// 刹车
/// Full brake while held.
/// </summary>
public class MyCarBrake : MyCarControl
{
    public int brakeFingerIndex
    {
        get
        {
            return fingerIndex;
        }
    }

    protected override void OnPress()
    {
        // Reached only when the control is enabled and not already held.
        PlayerControlConfig.playerInput.BrakeInput = 1;
    }

    protected override void OnRelease()
    {
        // Also runs whenever IsEnable is set false, held or not.
        PlayerControlConfig.playerInput.BrakeInput = 0;
    }
}
