using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene with the start program's builders and plays input lines through its steps.
/// Sets back the statics that no Start clears, and keeps what the scene prints.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();
    protected Func<string> status;

    protected SceneTest()
    {
        SmoothFollowBB.tank = SmoothFollowBB.changcamerastate = false;
        SmoothFollowBB.move = 0;
        GameManager.GameOver = GameManager.LevelCleared = false;
        GamePlayScript.levelClear = GamePlayScript.gameOver = false;
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    protected void Build(string scene, string arg = null) => status = Scenes.Build(scene, arg);

    protected void Run(params string[] lines)
    {
        foreach (var line in lines)
            Program.Step(line);
    }

    protected static bool Shows(string call) => GUI.drawn.Contains(call);
    protected static string Requested => SceneManager.requested;
    protected static Transform Find(string name) => GameObject.Find(name).transform;
}
