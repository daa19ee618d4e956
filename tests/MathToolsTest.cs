/*
 * Pins down MathTools.ClampAngle: angles outside a full turn come back by 360, and values still
 * outside the range land on a limit.
 */
using Xunit;

public class MathToolsTest
{
    [Fact]
    public void ClampAngleWrapsByWholeTurnsAndSnapsToTheNearerLimit()
    {
        Assert.Equal(-160f, MathTools.ClampAngle(200, -180, 180));
        Assert.Equal(170f, MathTools.ClampAngle(-190, -180, 180));
        Assert.Equal(30f, MathTools.ClampAngle(30, -30, 30));
        Assert.Equal(30f, MathTools.ClampAngle(100, -30, 30));
        // 250 is -110 after one turn, 80 from -30 and 140 from 30, so -30 is expected.
        Assert.Equal(-30f, MathTools.ClampAngle(250, -30, 30));
        Assert.Equal(20f, MathTools.ClampAngle(20, 5, 85));
    }
}
