/*
 * Checks the hunt scene on a head-shot level: a head shot slows time, then clears the level and
 * restores time, while a body shot ends the game.
 */
using UnityEngine;
using Xunit;

public class HuntTests : SceneTest
{
    [Fact]
    public void HeadShotOnAHeadShotLevelClearsItAfterTheSlowMotion()
    {
        Build("hunt", "head");
        // The empty line plays one frame, so every Awake and Start has run before the shot.
        Run("", "shoot Head");
        Assert.True(Time.timeScale < 0.05f);
        Run("600");
        Assert.True(Shows("label \"Head Shot\""));
        Assert.True(GamePlayScript.levelClear);
        Assert.False(GamePlayScript.gameOver);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BodyShotOnAHeadShotLevelIsGameOver()
    {
        Build("hunt", "head");
        Run("", "shoot Body", "600");
        Assert.True(Shows("label \"Body Shot\""));
        Assert.True(GamePlayScript.gameOver);
        Assert.False(GamePlayScript.levelClear);
    }
}
