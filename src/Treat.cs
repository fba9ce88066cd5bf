/*
 * A collectable treat that keeps an embers effect as a child while it exists. Collect hides the
 * sprite, spawns a glitter effect at its spot and waits 0.25 seconds. Kill then raises
 * onTreatPickup and destroys the effect and the treat. While enabled, the treat also subscribes
 * Collect to onTreatPickup, the same event that Kill raises.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class Treat : MonoBehaviour, ICollectable, IKillable
{
    public GameObject GlitterParticle, TreatEmbersParticle;
    public SpriteRenderer SpriteRenderer;

    private UnityAction onTreatPickupListener;
    private GameObject particleContainer;

    void Awake()
    {
        onTreatPickupListener = new UnityAction(Collect);
    }

    void OnDisable()
    {
        EventManager.StopListening("onTreatPickup", onTreatPickupListener);
    }

    void OnEnable()
    {
        EventManager.StartListening("onTreatPickup", onTreatPickupListener);
    }

    // Use this for initialization
    void Start()
    {
        // The embers are kept in a field so that Kill can destroy them along with the treat.
        particleContainer = Instantiate(TreatEmbersParticle, gameObject.transform, false);
        SpriteRenderer.sortingLayerName = "Foreground";
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Collect()
    {
        StartCoroutine("CollectCoroutine");
    }

    public IEnumerator CollectCoroutine()
    {
        SpriteRenderer.enabled = false;
        // The z is set to 0 so the glitter spawns on the 2D plane whatever the treat's depth.
        Vector3 position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0);
        Instantiate(GlitterParticle, position, Quaternion.identity);
        yield return new WaitForSeconds(0.25f);
        Kill();
    }

    public void Kill()
    {
        EventManager.TriggerEvent("onTreatPickup");
        Destroy(particleContainer);
        Destroy(gameObject);
    }
}
