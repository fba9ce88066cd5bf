/*
 * Moves a platform straight down at 2.1 units per second and, once it falls below y -4.9, respawns
 * it at height 5.5 at a random x between -4.45 and 4.45.
 */
using UnityEngine;

public class PlatformMovement : MonoBehaviour {

    private float speed = 2.1f;
    private const float upperBound = 4.9f;
    private float initialY = 5.5f;
    private float xBounds = 4.45f;

    // Use this for initialization
    private void Start() {
        // The first reposition waits one second after Start, and until then the platform falls
        // from where the scene placed it.
        Invoke("Initialize", 1f);

    }

    // Update is called once per frame
    void Update() {

        Move();
    }

    private void Move() {
        Vector2 currentPosition = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - speed * Time.deltaTime);
        gameObject.transform.position = currentPosition;

        if (currentPosition.y < -upperBound) {
            ResetLocation();
        }
    }

    private void ResetLocation() {
        float xCoord = Random.Range(-xBounds, xBounds);
        Vector2 position = new Vector2(xCoord, initialY);
        gameObject.transform.position = position;
    }

    public void NewGame() {
        ResetLocation();
    }

    private void Initialize() {
        ResetLocation();
    }

}
