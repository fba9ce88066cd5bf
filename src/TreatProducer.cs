/*
 * Keeps treats appearing. When the scene starts in play, it spawns one treat. Each onTreatPickup
 * event spawns another at a random point with x between -5.5 and 5.5, y between -3.25 and 3.25,
 * and depth 0.
 */
using UnityEngine;
using UnityEngine.Events;

public class TreatProducer : MonoBehaviour {

    public GameObject Treat;

    private UnityAction onTreatPickup;
    private float xBounds = 5.5f;
    private float yBounds = 3.25f;

    void Awake()
    {
        // The delegate is held in a field so that OnDisable removes the same delegate that
        // OnEnable added.
        onTreatPickup = new UnityAction(SpawnTreat);
    }

    void OnEnable()
    {
        EventManager.StartListening("onTreatPickup", onTreatPickup);
    }

    void OnDisable()
    {
        EventManager.StopListening("onTreatPickup", onTreatPickup);
    }

    // Use this for initialization
    private void Start() {
        if (GameManager.instance.CurrentGameState == GameManager.GameState.InPlay)
        {
            SpawnTreat();
        }
    }

    // Update is called once per frame
    private void Update () {
		
	}

    private void SpawnTreat()
    {
        Vector3 spawnLocation = new Vector3(Random.Range(-xBounds, xBounds), Random.Range(-yBounds, yBounds), 0);
        Instantiate(Treat, spawnLocation, Quaternion.identity);
    }
}
