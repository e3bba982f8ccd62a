// Stand-in for the Unity engine: resources, the immediate-mode GUI, sound, cameras, materials and animation.
// Nothing is rendered or heard: the GUI records each call of the frame and a played clip prints its name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class Resources
{
    // A texture of that name when Resources/<path>.png lies beside the program.
    public static Object Load(string path, Type type) =>
        File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
}

public static class GUI
{
    public static Color color = Color.white;
    // The click of this frame, a GUI point from the top left; set by the start program.
    public static Vector2? click;
    // What the last frame's OnGUI calls showed.
    public static List<string> drawn = new List<string>();

    static void Add(string call) => drawn.Add(color.a == 1 ? call : call + $" alpha {color.a:0.00}");
    public static void Label(Rect position, string text, GUIStyle style = null) => Add($"label \"{text}\"");
    public static void DrawTexture(Rect position, Texture image) => Add("texture " + (image ? image.name : "none"));

    public static bool Button(Rect position, string text, GUIStyle style)
    {
        Add($"button \"{text}\" {position}");
        return click.HasValue && position.Contains(click.Value);
    }
}

public class GUIStyle
{
    public int fontSize;
    public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
}

public class GUIStyleState
{
    public Texture2D background;
}

public class Texture : Object
{
}

public class Texture2D : Texture
{
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => PlayClipAtPoint(clip, Vector3.zero);
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("play " + (clip ? clip.name : "none"));
}

public static class AudioListener
{
    public static float volume = 1;
    public static bool pause;
}

public class Camera : Behaviour
{
}

public class Renderer : Component
{
    Material shared;
    public Material material => shared ??= new Material();
}

public class Material : Object
{
    public Color color = Color.white;
    Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
    public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
}

public class Animation : Behaviour
{
    public bool isPlaying = true;
    public void Stop() => isPlaying = false;
}
