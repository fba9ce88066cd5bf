/*
 * Raises the in-game event, then reloads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReplayButton : MonoBehaviour {

    public void ReloadInGameScene()
    {

        EventManager.TriggerEvent("onLoadInGame");
        SceneManager.LoadScene(1);
    }
}
