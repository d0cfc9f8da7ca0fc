// A plain stand-in for Unity's scene management: the build settings name each scene with what builds it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public class Scene
{
    public string name;
    internal readonly List<GameObject> objects = new();

    public GameObject[] GetRootGameObjects() => objects.ToArray();
}

public static class SceneManager
{
    public static Dictionary<string, Action> buildSettings = new();
    static Scene activeScene = new Scene();

    public static Scene GetActiveScene() => activeScene;

    /// <summary>
    /// Empties the scene and builds the named one in its place; a name not in the build settings changes nothing.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        if (!buildSettings.TryGetValue(sceneName, out Action build))
        {
            Debug.Log($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
            return;
        }
        activeScene = new Scene { name = sceneName };
        build();
    }
}
