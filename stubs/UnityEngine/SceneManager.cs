// Stand-in for the Unity engine: holds the loaded scene and the load that a script asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static int activeIndex;
    public static string activeName = "";
    // The start program acts on it, as the engine would load that scene.
    public static string requested;

    public static void LoadScene(int index) => requested = index.ToString();
    public static void LoadScene(string name) => requested = name;

    public static AsyncOperation LoadSceneAsync(string name)
    {
        LoadScene(name);
        return new AsyncOperation();
    }
}
