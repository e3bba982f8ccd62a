/*
 * Drives the tank and showroom scenes through the shared SceneTest helpers and checks what they
 * show: the finish sequence's fade and delayed scene request, that the C key leaves the tank's
 * cockpit and camera height alone, and the showroom's car turn, glow scroll and tint.
 */
using UnityEngine;
using Xunit;

public class TankAndShowroomTests : SceneTest
{
    [Fact]
    public void ReachingTheFinishFadesOutAndLoadsTheAnimationASecondLater()
    {
        Build("tank");
        // At most 300 runs, so a Finish object that never goes away still ends the loop, and the
        // fade check then fails.
        for (int i = 0; i < 300 && GameObject.Find("Finish"); i++)
            Run("");
        Assert.Contains("fade open True", status());
        Run("58");
        Assert.Null(Requested);
        // Near-full alpha while Requested is still null shows the fade finishes before any load is
        // asked for.
        Assert.True(Shows("texture fade alpha 0.98"));
        Run("2");
        Assert.Equal("animation", Requested);
    }

    [Fact]
    public void CKeyChangesNothingForTheTank()
    {
        Build("tank");
        Run("C", "C 60");
        Assert.False(GameObject.Find("CockpitTexture"));
        Assert.InRange(Find("Main Camera").position.y, 4, 5);
    }

    [Fact]
    public void ShowroomTurnsTheCarScrollsTheGlowAndTintsTheTest()
    {
        Build("showroom");
        Run("60");
        Assert.InRange(Find("Car").localEulerAngles.y, 5.9f, 6.1f);
        var offset = GameObject.Find("Glow").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        // Ranges rather than equality absorb float rounding, and both offset axes are expected to
        // reach 0.1.
        Assert.InRange(offset.x, 0.099f, 0.101f);
        Assert.InRange(offset.y, 0.099f, 0.101f);
        Assert.Equal(new Color(1, 1, 1, 0.3f), GameObject.Find("Test").GetComponent<Renderer>().material.color);
    }
}
