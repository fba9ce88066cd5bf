/*
 * Raises the main-menu event, then loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeButton : MonoBehaviour {

public void LoadMainMenuScene()
    {
        EventManager.TriggerEvent("onLoadMainMenu");
        SceneManager.LoadScene(0);
        }

}
