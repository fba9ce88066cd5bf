/*
 * Raises the in-game event, then loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour {

    public void LoadInGameScene() {
        EventManager.TriggerEvent("onLoadInGame");
        SceneManager.LoadScene(1);
    }
}
