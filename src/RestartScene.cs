/*
 * Reloads the currently loaded scene by its index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartScene:MonoBehaviour
{
    public void RestartThisScene()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
