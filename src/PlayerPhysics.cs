/*
 * Handles the player's jumps, pickups and deaths. Jump turns the sprite toward the tapped half of
 * the screen, clears velocity and adds a fixed sideways and upward force, then raises onJump.
 * While the state is InPlay, falling below y -6 pins the player there and raises fall-death and
 * player-death events. Hitting an Obstacle raises player death, turns off the jump collider and
 * launches the body upward. A Ceiling contact raises a bump event. Once dead is set by either
 * death, the fall check stops firing. Touching a Collectable trigger sends it a Collect message.
 */
using UnityEngine;

public class PlayerPhysics : MonoBehaviour {

    private const int yForce = 365;
    private bool dead;
    public UnityEngine.PolygonCollider2D JumpPolygonCollider2D;
    public Rigidbody2D RigidBody2D;

    // Update is called once per frame
    private void Update () {
        switch (GameManager.instance.CurrentGameState)
        {
            case GameManager.GameState.InPlay:
                CheckY();
                break;
            case GameManager.GameState.MenuNavigation:
                break;
            case GameManager.GameState.GameOver:
                break;
        }
	}

    public void Jump(Vector2 iLocation, SpriteRenderer sr) {

        int xStrength = 140;

        int direction = 1;
        // Screen.width / 2 is integer division. For example, a tap at x 300 on a 1080-wide screen
        // is left of 540, which gives force (-140, 365) and scale x -1.
        if (iLocation.x < (Screen.width / 2))
        {
            xStrength *= -1;
            direction *= -1;
        }

        gameObject.transform.localScale = new Vector3(direction, 1f, 1f);
        // Zeroing velocity first means earlier motion does not add to the new jump.
        RigidBody2D.velocity = new Vector2(0, 0);
        RigidBody2D.AddForce(new Vector2(xStrength, yForce));
        EventManager.TriggerEvent("onJump");
    }

    private void CheckY() {
        if (gameObject.transform.position.y < -6f && !dead) {
            RigidBody2D.velocity = new Vector2(0, 0);
            gameObject.transform.position = new Vector2(gameObject.transform.position.x, -6f);
            EventManager.TriggerEvent("onFallDeath");
            EventManager.TriggerEvent("onPlayerDeath");
            dead = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        switch (GameManager.instance.CurrentGameState)
        {
            case GameManager.GameState.InPlay:
                if (collision.gameObject.tag == "Obstacle") {
                    ApplyDeathPhysics();
                    dead = true;
                }
                else if (collision.gameObject.tag == "Ceiling")
                {
                    EventManager.TriggerEvent("onCeilingBump");
                }
                break;
            case GameManager.GameState.MenuNavigation:
                break;
            case GameManager.GameState.GameOver:
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "Collectable") {
            collision.gameObject.SendMessage("Collect");
        }
    }

    private void ApplyDeathPhysics() {
        EventManager.TriggerEvent("onPlayerDeath");
        RigidBody2D.freezeRotation = true;
        JumpPolygonCollider2D.enabled = false;
        gameObject.transform.Rotate(new Vector3(-gameObject.transform.eulerAngles.x, -gameObject.transform.eulerAngles.y));
        RigidBody2D.AddForce(new Vector2(0, 500));
    }
}
