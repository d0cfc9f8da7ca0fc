/*
 * Exits the application and logs a message when QuitGame is called.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{

    public void QuitGame()
    {
        Application.Quit();
        Debug.Log("Application is quitting");
    }
}
