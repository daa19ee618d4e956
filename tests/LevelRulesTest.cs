/*
 * Checks the rules the level's behaviours rest on: PlayerInput's clamps and reset, when a parking
 * hold becomes a pass and how a fail stops it, how play time maps to a saved star grade, and how a
 * held control follows one finger and lets go when controls turn off. The scene tests start level
 * 1 and drive the host with command lines.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the level's jobs rest on.
/// </summary>
public class LevelRulesTest : GameTest
{
    static GameSceneManager Game { get { return GameSceneManager.GetInstance(); } }

    [Fact]
    public void PlayerInputClampsItsInputsAndResetLeavesALightBrakeInForward()
    {
        // Throttle and brake clamp to 0..1 and steer to -1..1, so 1.4, 2 and 1.5 all read back as
        // 1.
        PlayerInput input = new PlayerInput();
        input.ThrottleInput = 1.4f;
        input.BrakeInput = 2;
        input.SteerInput = 1.5f;
        Assert.Equal(1f, input.ThrottleInput);
        Assert.Equal(1f, input.BrakeInput);
        Assert.Equal(1f, input.SteerInput);
        input.ThrottleInput = -0.2f;
        input.BrakeInput = -1;
        input.SteerInput = -3;
        Assert.Equal(0f, input.ThrottleInput);
        Assert.Equal(0f, input.BrakeInput);
        Assert.Equal(-1f, input.SteerInput);
        input.ThrottleInput = 0.4f;
        input.SteerInput = -0.5f;
        input.TargetGear = AutoMaticState.Back;
        input.Reset();
        Assert.Equal(0f, input.ThrottleInput);
        Assert.Equal(0.05f, input.BrakeInput);
        Assert.Equal(0f, input.SteerInput);
        Assert.Equal(AutoMaticState.Forword, input.TargetGear);
    }

    [Fact]
    public void PassHoldCountsFromTheFirstCallAndAFailStopsItAndHappensOnce()
    {
        StartLevel(1);
        // 0.6 s on the centre plus 0.5 s after Finish make 1.1 s, over the one-second hold, so the
        // count must run on from the first contact rather than restart at Finish.
        Do("contact Bay/center", "wait 0.6", "contact Finish", "wait 0.5");
        Assert.Equal(GameSceneState.Pass, Game.gameState);

        Do("click GameSceneManager/PassWindow/Restart", "wait 0.2", "contact Bay/center", "contact Wall", "wait 0.1", "click GameSceneManager/ReliveWindow/Relive");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        // The relive completes only on this callback; staying at Playing through the 1.2 s wait
        // shows the fail stopped the earlier bay hold.
        XQPlugins.XQVedio.instance.callback_Success();
        Do("wait 1.2");
        Assert.Equal(GameSceneState.Playing, Game.gameState);

        // The window waits the animal's full 0.5 + 0.6 s, so the wall touched just after starts no
        // second fail.
        Do("contact Animal", "contact Wall", "wait 0.5");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        Assert.False(Shown("GameSceneManager/ReliveWindow"));
        Do("wait 0.6");
        Assert.True(Shown("GameSceneManager/ReliveWindow"));
    }

    [Fact]
    public void StarsFollowThePlayTimeAndTheLevelKeepsItsBestGrade()
    {
        StartLevel(1);
        // Seconds waited before parking and the grade expected: 120 gives 1, 118 and 60 give 2, 58
        // gives 3, and the final 120 keeps 3 as the best grade.
        int[] waits = { 120, 118, 60, 58, 120 };
        int[] grades = { 1, 2, 2, 3, 3 };
        for (int i = 0; i < waits.Length; i++)
        {
            if (i > 0)
            {
                Do("click GameSceneManager/PassWindow/Restart", "wait 0.2");
            }
            Do("wait " + waits[i], "contact Bay/center", "wait 1.1");
            Assert.Equal(GameSceneState.Pass, Game.gameState);
            // Dropping the loaded save makes the grade come from what the pass wrote.
            NewSave();
            Assert.Equal(grades[i], GameSave.GetInstance()._levelInfo.levelDatas[0].startGrade);
        }
    }

    [Fact]
    public void AHeldControlFollowsOnlyItsFingerAndLetsGoWhenTurnedOff()
    {
        StartLevel(1);
        PlayerInput input = PlayerControlConfig.playerInput;
        Do("down 1 500 300 PlayerControllers(Clone)/MyCarWheel", "move 1 550 300");
        Assert.Equal(0.5f, input.SteerInput);
        // A second finger dragging the wheel left leaves the steer at 0.5, as the wheel follows
        // only finger 1.
        Do("down 2 500 300 PlayerControllers(Clone)/MyCarWheel", "move 2 300 300", "up 2");
        Assert.Equal(0.5f, input.SteerInput);
        Do("up 1");
        Assert.Equal(0f, input.SteerInput);

        Do("down 3 900 300 PlayerControllers(Clone)/MyCarPadel", "move 3 900 200", "down 4 700 100 PlayerControllers(Clone)/MyCarBrake");
        Assert.Equal(0.5f, input.ThrottleInput);
        Assert.Equal(1f, input.BrakeInput);
        PlayerCarController.GetInstance().SetControlEnable(false);
        Assert.Equal(0f, input.ThrottleInput);
        Assert.Equal(0f, input.BrakeInput);
        Do("up 3", "up 4", "down 3 900 300 PlayerControllers(Clone)/MyCarPadel", "move 3 900 100");
        Assert.Equal(0f, input.ThrottleInput);
        Assert.False(Find("PlayerControllers(Clone)/MyCarPadel").GetComponent<MyPadelDrag>().isDraged);
    }
}
