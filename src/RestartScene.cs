/*
 * Reloads the active scene by name whenever an object named CHARACTER collides with this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartScene : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "CHARACTER")
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
