/*
 * Checks the race scene: holding W for 540 frames clears all three checkpoints and the level,
 * while standing still loses about three seconds after the rival nears its last checkpoint,
 * disabling the chase camera and freezing the rival.
 */
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    [Fact]
    public void ClearingEveryCheckpointFirstClearsTheLevel()
    {
        Build("race");
        Run("W 540");
        Assert.Equal(3, CheckPoints.counterCheckPoints);
        Assert.True(GameManager.LevelCleared);
        Assert.False(GameManager.GameOver);
    }

    [Fact]
    public void StayingStillLosesThreeSecondsAfterTheRivalsLastCheckpoint()
    {
        Build("race");
        var rival = Find("Rival");
        for (int i = 0; i < 1200 && Vector3.Distance(rival.position, Find("CheckPoint3").position) >= 6; i++)
            Run("");
        // At 1/60 s a frame, 175 frames is 2.92 s and 185 is 3.08 s, so these two runs bracket the
        // three seconds.
        Run("175");
        Assert.False(GameManager.GameOver);
        Run("10");
        Assert.True(GameManager.GameOver);
        Assert.False(GameManager.LevelCleared);
        Assert.False(GameObject.Find("Main Camera").GetComponent<SmoothFollowBB>().enabled);
        var position = rival.position;
        Run("60");
        Assert.Equal(position, rival.position);
    }
}
