/*
 * Keeps this object alive across scene loads from Awake onward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DDOL : MonoBehaviour {
    void Awake () {
        DontDestroyOnLoad (gameObject);
    }
}
