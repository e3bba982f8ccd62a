// Stand-in for the Unity engine: the frame loop, time, input, saved settings and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

// Runs the scene that the start program or a test built in code, one frame a call.
public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<(double due, Object target, string method)> timers = new List<(double, Object, string)>();
    internal static double now;
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    public static void Clear()
    {
        objects.Clear();
        timers.Clear();
        touching.Clear();
        now = 0;
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
        Time.maximumDeltaTime = 1 / 3f;
        AudioListener.volume = 1;
        AudioListener.pause = false;
        SceneManager.requested = null;
        GUI.drawn.Clear();
    }

    public static void Frame()
    {
        now += Time.deltaTime;
        foreach (var b in Behaviours().Where(b => !b.awake))
        {
            b.awake = true;
            Call(b, "Awake");
        }
        foreach (var b in Behaviours().Where(b => b.enabled && !b.started))
        {
            b.started = true;
            Call(b, "Start");
        }
        // Only Awake, Start, Update, LateUpdate and OnGUI are called; unlike Unity there is no
        // FixedUpdate and no fixed physics step, as each Rigidbody moves once a frame by
        // deltaTime.
        Run("Update");
        foreach (var r in Live().Select(o => o.GetComponent<Rigidbody>()).Where(r => r))
            r.Move();
        Run("LateUpdate");
        Collide();
        foreach (var t in timers.Where(t => t.due <= now + 1e-6).ToList())
        {
            timers.Remove(t);
            if (t.method == null)
                Object.Destroy(t.target);
            else if (t.target)
                Call(t.target, t.method);
        }
        GUI.drawn.Clear();
        GUI.color = Color.white;
        // OnGUI runs once a frame here, where Unity calls it at least twice, for the layout and
        // repaint events.
        Run("OnGUI");
        GUI.click = null;
    }

    public static List<GameObject> Live() => objects.Where(o => o.activeInHierarchy).ToList();
    static List<MonoBehaviour> Behaviours() => Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static void Run(string method)
    {
        foreach (var b in Behaviours())
            if (b && b.enabled && b.gameObject.activeInHierarchy)
                Call(b, method);
    }

    // Sends OnTriggerEnter or OnCollisionEnter to both objects when two spheres start to overlap.
    static void Collide()
    {
        var colliders = Live().SelectMany(o => o.components.OfType<Collider>()).ToList();
        var overlaps = new HashSet<(Collider, Collider)>();
        foreach (var a in colliders)
            foreach (var b in colliders.Where(b => b != a && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius))
            {
                overlaps.Add((a, b));
                if (touching.Contains((a, b)) || !a || !b)
                    continue;
                // Unlike Unity, these go out whether or not either object has a Rigidbody, and no
                // Stay or Exit message is ever sent.
                if (a.isTrigger || b.isTrigger)
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                else
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
            }
        touching = overlaps;
    }

    internal static void Call(object target, string method, params object[] args)
    {
        var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null && m.GetParameters().Length == args.Length)
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}

public static class Time
{
    public static float timeScale = 1, fixedDeltaTime = 0.02f, maximumDeltaTime = 1 / 3f;
    // Every frame lasts 1/60 s.
    public static float deltaTime => timeScale / 60;
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1280 by 720 here, where Unity reports the real screen size.
    /// </summary>
    public static int width = 1280, height = 720, sleepTimeout;
}

public static class SleepTimeout
{
    public const int NeverSleep = -1;
}

// The start program sets the keys held, the keys pressed this frame and the touches.
public static class Input
{
    public static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
    public static Touch[] touches = new Touch[0];
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    public static bool anyKeyDown => pressed.Count > 0 || touches.Any(t => t.phase == TouchPhase.Began);
    public static int touchCount => touches.Length;
}

public struct Touch
{
    public Vector2 position;
    public TouchPhase phase;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

/// <summary>
/// Values live only in memory, unlike Unity, which saves them to disk.
/// </summary>
public static class PlayerPrefs
{
    // The saved values, which the start program prints at the end.
    public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
    static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
    public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
    public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
    public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
    public static void SetFloat(string key, float value) => values[key] = value;
    public static void SetString(string key, string value) => values[key] = value;
    public static void DeleteAll() => values.Clear();
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static int loadedLevel => SceneManager.activeIndex;
    public static string loadedLevelName => SceneManager.activeName;
    public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
}

public class AsyncOperation
{
}
