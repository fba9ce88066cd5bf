using UnityEngine;

public class Player : MonoBehaviour {

    public Animator Animator;
    public PlayerAnimation PlayerAnimation;
    public PlayerPhysics PlayerPhysics;
    public PolygonCollider2D PolygonCollider2D;
    public SpriteRenderer SpriteRenderer;

    /// <summary>
    /// Static, so it survives scene loads; PlayerAnimation uses it as the starting State.
    /// </summary>
    public static int PupperId;
    private int direction;

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
        // A tap jumps toward the tapped side, only while the game is in play.
        if (GameManager.instance.CurrentGameState == GameManager.GameState.InPlay && Input.GetMouseButtonDown(0)) {
            Jump(Input.mousePosition);
        }
    }

    public void NewGame() {
    }

    /// <summary>
    /// Physics, animation and collider change together; the screen x of iLocation picks the side.
    /// </summary>
    public void Jump(Vector2 iLocation) {
        PlayerPhysics.Jump(iLocation, SpriteRenderer);
        PlayerAnimation.Jump();
        PolygonCollider2D.enabled = true;
    }


}
