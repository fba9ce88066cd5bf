using UnityEngine;

public class Platform : MonoBehaviour {

    public PlatformMovement PlatformMovement;

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {

    }

    /// <summary>
    /// Forwards to PlatformMovement, which puts the platform back at the top with a random x.
    /// </summary>
    public void NewGame() {
        PlatformMovement.NewGame();
    }
}
