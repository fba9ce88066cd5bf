/*
 * Fades an Image in and out by stepping its alpha between 0 and 1 on each OnGUI call, reversing
 * direction at either end.
 */
using UnityEngine;
using UnityEngine.UI;

public class BreatheAlpha : MonoBehaviour {
    private float alpha = 0f;
    public float Increment;
    private int direction = 1;
    private Image Image;

    // Breathe in and out alpha
    void Start () {
        Image = gameObject.GetComponent<Image> ();
        alpha = 1f;
        direction = 1;
    }

    void OnGUI () {
        float alphaMin = 0f,
        alphaMax = 1f;
        // Pulls back the last step's overshoot: 0.05 minus an Increment of 0.1 gives -0.05, which
        // clamps to 0.
        alpha = Mathf.Clamp (alpha, alphaMin, alphaMax);

        if (alpha >= alphaMax) {
            direction = -1;
        } else if (alpha <= alphaMin) {
            direction = 1;
        }

        alpha = alpha + (direction * Increment);
        var tempColor = Image.color;
        tempColor.a = alpha;
        Image.color = tempColor;
    }
}
