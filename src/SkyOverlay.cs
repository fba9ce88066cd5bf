/*
 * Fades in the sky overlay sprite as treats are collected. Each onTreatPickup event raises its
 * alpha by 0.005 while keeping its color channels.
 */
using UnityEngine;
using UnityEngine.Events;

public class SkyOverlay : MonoBehaviour {
    private float alpha;
    private float upperBound;

    private UnityAction onTreatPickup;
    public SpriteRenderer SpriteRenderer;

    private void Awake()
    {
        onTreatPickup = new UnityAction(IncrementAlpha);
    }

    // Use this for initialization
    private void Start () {
        alpha = 0;
        upperBound = 87.5f/100f;
   }

    void OnEnable() {
        EventManager.StartListening("onTreatPickup", onTreatPickup);
    }

    void OnDisable() {
        EventManager.StopListening("onTreatPickup", onTreatPickup);
    }

    // Update is called once per frame
    private void Update () {

    }

    private void IncrementAlpha()
    {
        // Alpha rises only while it is at or below 0.875, so it can overshoot by one step to about
        // 0.88. After that, each pickup just reapplies the same alpha.
        if (alpha <= upperBound)
        {
            alpha += 0.005f;
        }
        SpriteRenderer.color = new Color(SpriteRenderer.color.r, SpriteRenderer.color.g, SpriteRenderer.color.b, alpha);
    }
 }
