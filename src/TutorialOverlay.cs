/*
 * Freezes game time when the screen fade-in event arrives. On the first tap, it restores normal
 * time and destroys the overlay.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutorialOverlay : MonoBehaviour {

    private UnityAction onScreenFadeIn;
    private bool preGame = true;

    void Awake()
    {
        onScreenFadeIn = new UnityAction(Pause);
    }

    void OnEnable()
    {
        EventManager.StartListening("onScreenFadeIn", onScreenFadeIn);
    }

    void OnDisable()
    {
        EventManager.StopListening("onScreenFadeIn", onScreenFadeIn);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            preGame = false;
            // Setting the scale back to 1 undoes Pause. The tap still registers while time is
            // frozen because Update runs every frame regardless of timeScale.
            Time.timeScale = 1;
            DestroyObject(gameObject);
        }
    }

    private void Pause()
    {
        Time.timeScale = 0;
    }
}
