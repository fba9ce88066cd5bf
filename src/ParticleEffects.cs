using UnityEngine;

/// <summary>
/// Destroys its own GameObject once the particle system stops playing.
/// </summary>
public class ParticleEffects : MonoBehaviour {
    private ParticleSystem particleSystem;
    // Use this for initialization
    void Start () {
        particleSystem = GetComponent<ParticleSystem>();
    }
    
    // Update is called once per frame
    void Update () {
        // This assumes the system is already playing by its first Update; otherwise it is
        // destroyed right away.
        if(particleSystem.isPlaying) return;
        Destroy(gameObject);
    }
}
