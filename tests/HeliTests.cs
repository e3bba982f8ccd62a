/*
 * Drives the helicopter scene, built at level 3 or 10, through the commands passed to Run. It then
 * checks pause state, time scale, saved PlayerPrefs, drawn GUI and the scene requested for
 * loading. Each test calls Build before Run.
 */
using UnityEngine;
using Xunit;

public class HeliTests : SceneTest
{
    /// <summary>
    /// Looked up by name on each use, so it finds the player of the current build.
    /// </summary>
    GameObject Player => GameObject.Find("Player");

    [Fact]
    public void EscapePausesAndResumesAndMenuLoadsTheMainMenu()
    {
        Build("heli", "3");
        // The first Escape pauses: time stops, audio pauses, the menu shows, and the controller
        // and radar turn off. The second Escape undoes all of it.
        Run("Escape");
        Assert.Equal(0, Time.timeScale);
        // GameObject.Find returns only active objects, so its result tells whether PauseMenu is
        // shown.
        Assert.True(Pause.paused && AudioListener.pause && GameObject.Find("PauseMenu"));
        Assert.False(Player.GetComponent<HeliController>().enabled || Player.GetComponent<RadarSystem>().enabled);
        Assert.True(Shows("label \"GAME PAUSED\""));

        Run("Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Pause.paused || AudioListener.pause || GameObject.Find("PauseMenu"));
        Assert.True(Player.GetComponent<HeliController>().enabled && Player.GetComponent<RadarSystem>().enabled);

        // Pausing again and clicking at (600, 480) requests HeliMainMenu, with time scale already
        // back at 1.
        Run("Escape", "click 600 480");
        Assert.Equal("HeliMainMenu", Requested);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TapOnThePauseButtonTogglesWhenTheTouchEnds()
    {
        Build("heli", "3");
        Run("");
        // A touch that has only begun leaves the game running, while each full tap at (100, 670)
        // flips the pause.
        Input.touches = new[] { new Touch { position = new Vector2(100, 670), phase = TouchPhase.Began } };
        Engine.Frame();
        Assert.False(Pause.paused);
        Run("tap 100 670");
        Assert.True(Pause.paused);
        Run("tap 100 670");
        Assert.False(Pause.paused);
    }

    [Fact]
    public void RestartLoadsTheSameLevel()
    {
        Build("heli", "3");
        Run("Escape", "click 600 378");
        // Restart requests the level number that was given to Build.
        Assert.Equal("3", Requested);
    }

    [Fact]
    public void SoundFalseMutes()
    {
        Build("heli", "3");
        // Set after building but before the first frame, the FALSE setting mutes the listener.
        PlayerPrefs.SetString("Sound", "FALSE");
        Run("");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void GameOverShowsTheOverlayAndStopsThePlayer()
    {
        Build("heli", "3");
        Run("W 60", "send GameOver");
        Assert.True(Shows("label \"GAME OVER\"") && Pause.Gameover);
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.False(Player.GetComponent<HeliController>().enabled || Player.GetComponent<RadarSystem>().enabled);
        Assert.False(Player.GetComponent<Animation>().isPlaying);
        // After game over, 60 more frames of forward input leave the player where it stopped.
        var position = Player.transform.position;
        Run("W 60");
        Assert.Equal(position, Player.transform.position);
    }

    [Fact]
    public void FlyingThroughBothLandingPointsCompletesTheMission()
    {
        Build("heli", "3");
        // With landing points at z 60 and 140, the first 300 frames of forward input reach only
        // the first, which hides the patients. The next 300 frames reach the second and complete
        // the mission.
        Run("W 300");
        Assert.False(GameObject.Find("Patients"));
        Assert.False(Pause.MissionComplete);
        Run("W 300");
        Assert.True(Shows("label \"MISSION COMPLETE\"") && Shows("button \"NEXT\" (368, 234, 512, 72)"));
        Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel4"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));

        // After completion a game over is ignored. A click at (600, 270) falls inside the NEXT
        // button, which spans x 368 to 880 and y 234 to 306, and requests level 4.
        Run("send GameOver");
        Assert.False(Pause.Gameover);
        Run("click 600 270");
        Assert.Equal("4", Requested);
    }

    [Fact]
    public void MissionCompleteDoesNothingWhilePaused()
    {
        Build("heli", "3");
        // Sent while paused, mission complete sets no flag and unlocks nothing.
        Run("Escape", "send Missioncomplete");
        Assert.False(Pause.MissionComplete);
        Assert.Equal("", PlayerPrefs.GetString("UnlockedLevel4"));
    }

    [Fact]
    public void LastLevelShowsGameCompleteWithoutNext()
    {
        // The last level shows GAME COMPLETE with no NEXT button, yet still unlocks level 11.
        Build("heli", "10");
        Run("", "send Missioncomplete");
        Assert.True(Shows("label \"GAME COMPLETE\""));
        Assert.DoesNotContain(GUI.drawn, c => c.Contains("NEXT"));
        Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel11"));
    }

    [Fact]
    public void CKeyCyclesBehindCockpitAndHighViews()
    {
        Build("heli", "3");
        var camera = Find("Main Camera");
        // C cycles three views: the cockpit first, then the camera at about height 10, then at
        // about height 2 with no cockpit.
        Run("C");
        Assert.True(GameObject.Find("CockpitTexture") && GameObject.Find("SpeedNeedle"));
        Run("C 300");
        Assert.False(GameObject.Find("CockpitTexture") || GameObject.Find("SpeedNeedle"));
        Assert.InRange(camera.position.y, 9.9f, 10.1f);
        Run("C 300");
        Assert.False(GameObject.Find("CockpitTexture"));
        Assert.InRange(camera.position.y, 1.9f, 2.1f);
    }

    [Fact]
    public void BehindDistanceFollowsTheSpeedWithin14And17()
    {
        Build("heli", "3");
        var camera = Find("Main Camera");
        // At rest the camera trails the player by 14 along z, and after 600 frames of forward
        // input it trails by 17.
        Run("300");
        Assert.InRange(Player.transform.position.z - camera.position.z, 13.9f, 14.1f);
        Run("W 600");
        Assert.InRange(Player.transform.position.z - camera.position.z, 16.9f, 17.1f);
    }

    [Fact]
    public void ChangestateTurnsToTheOrbitView()
    {
        Build("heli", "3");
        // changestate puts the camera at x −10 and z +10 from the player, level with it.
        Run("", "send changestate 300");
        var offset = Find("Main Camera").position - Player.transform.position;
        Assert.InRange(offset.x, -10.1f, -9.9f);
        Assert.InRange(offset.z, 9.9f, 10.1f);
        Assert.Equal(0, offset.y);
    }
}
