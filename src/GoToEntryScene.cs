/*
 * At Awake, logs the active scene's name and loads build-index scene 0 unless that scene is
 * MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToEntryScene : MonoBehaviour {
    void Awake () {
        Debug.Log (SceneManager.GetActiveScene ().name);
        if (SceneManager.GetActiveScene ().name != "MainMenu") {
            SceneManager.LoadScene (0);
        }
    }
}
