/*
 * At Start, sets this object's RectTransform sizeDelta to the screen's current resolution width
 * and height.
 */
using UnityEngine;

public class PanelAutoFit : MonoBehaviour {
    private RectTransform RectTransform;
    void Start () {
        RectTransform = GetComponent<RectTransform> ();
            RectTransform.sizeDelta = new Vector2 (Screen.currentResolution.width, Screen.currentResolution.height);
    }
}
