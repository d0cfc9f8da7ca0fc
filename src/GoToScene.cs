/*
 * Loads the scene named by the caller, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour
{
    public void GotoSceneNamed(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
