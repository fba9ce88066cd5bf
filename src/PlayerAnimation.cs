/*
 * Sets the animator State to Player.PupperId at start, and to 1 on each jump unless it is already
 * 1.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {

    public Animator anim;

    private void Start () {
		SetAnimations();
	}
	
	// Update is called once per frame
	private void Update () {
    }

    public void Jump() {
        if (anim.GetInteger("State") != 1) {
            anim.SetInteger("State", 1);
        }
    }

    private void SetAnimations() {
        anim.SetInteger("State", Player.PupperId);
}
}
