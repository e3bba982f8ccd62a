/*
 * Checks the title and loading scenes through SceneTest's Build and Run helpers, reading results
 * from drawn GUI text, status strings, logged output, PlayerPrefs and the Requested scene name.
 * The title test samples the label's alpha on every run and then sends keys. The loading tests set
 * or read the Gun and MissionObjective preferences to see which gun is offered, kept or saved and
 * which level is requested next.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleAndLoadingTests : SceneTest
{
    [Fact]
    public void TitleLabelFadesBackAtBothEndsAndAKeyLoadsLevelOneAfterTheClick()
    {
        Build("title");
        var alphas = new List<float>();
        for (int i = 0; i < 250; i++)
        {
            Run("");
            var label = GUI.drawn.Single(c => c.StartsWith("label \"TAP TO CONTINUE\""));
            // A label drawn without an alpha suffix counts as fully opaque, so every run adds
            // exactly one sample.
            alphas.Add(label.Contains("alpha") ? float.Parse(label.Split("alpha ")[1]) : 1);
        }
        // low is the first fully transparent sample and high the first opaque one after it; if
        // alpha reached 0 at sample 40 and 1 at sample 120, sample 125 must be below sample 120.
        int low = alphas.FindIndex(a => a <= 0), high = alphas.FindIndex(low, a => a >= 1);
        // All samples are joined into the failure message so a broken fade curve can be read
        // directly.
        Assert.True(low > 0 && high > low && alphas[high + 5] < alphas[high], string.Join(" ", alphas));
        Assert.Null(Requested);

        // The scene waits for the click to play out; another key meanwhile neither clicks nor loads again.
        Run("Space");
        Assert.Null(Requested);
        Run("Space", "29");
        // Exactly one line starting with play click proves the second Space did not click again.
        Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("play click"));
        Assert.Equal("1", Requested);
    }

    [Fact]
    public void ChooseSavesTheOfferedGunAndLoadsTheNextLevelThreeSecondsLater()
    {
        Build("loading", "12");
        Run("");
        Assert.Contains("gun shown 1", status());
        Run("click 600 576", "178");
        Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
        Assert.Null(Requested);
        Run("4");
        Assert.Equal("13", Requested);
    }

    [Theory]
    [InlineData("9", 1, -1)]
    [InlineData("15", 2, -1)]
    [InlineData("17", 1, 2)]
    [InlineData("17", 2, -1)]
    [InlineData("16", 0, -1)]
    [InlineData("8", 0, -1)]
    public void GunOfferDependsOnLevelAndGun(string level, int gun, int offered)
    {
        Build("loading", level);
        PlayerPrefs.SetInt("Gun", gun);
        Run("2");
        // A negative offered value means no gun is shown, and only then is the loading text
        // expected; for example, level 17 with gun 1 offers gun 2 and hides the text.
        Assert.Contains($"gun shown {offered}, loading text {offered < 0}", status());
    }

    [Fact]
    public void ContinueKeepsTheGun()
    {
        Build("loading", "12");
        PlayerPrefs.SetInt("Gun", 5);
        Run("", "click 600 666", "2");
        Assert.Equal(5, PlayerPrefs.GetInt("Gun"));
        Assert.Contains("loading text True", status());
    }

    [Fact]
    public void LevelOneClearsTheMissionObjective()
    {
        Build("loading", "1");
        PlayerPrefs.SetString("MissionObjective", "Rescue");
        Run("");
        // The null default makes this fail if the key were deleted rather than set to an empty
        // string.
        Assert.Equal("", PlayerPrefs.GetString("MissionObjective", null));
    }
}
