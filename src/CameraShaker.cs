/*
 * Shakes the camera for a quarter second after each onPlayerDeath event, then puts it back where
 * it was when the shake began.
 */
using UnityEngine;

public class CameraShaker : MonoBehaviour {
    private float shakeDuration;
    public float ShakeMagnitude;
    private UnityEngine.Events.UnityAction onPlayerDeath;
        private Vector3 backupPosition;

        void Awake () {
            onPlayerDeath = new UnityEngine.Events.UnityAction (ShakeCamera);
            backupPosition = transform.position;
        }

        void OnEnable () {
            EventManager.StartListening ("onPlayerDeath", onPlayerDeath);
        }

        void OnDisable () {
            EventManager.StopListening ("onPlayerDeath", onPlayerDeath);
        }

        void Update () {
            if (shakeDuration >= 0f) {
                // Each frame's offset is added to the current position, so the camera wanders by
                // at most ShakeMagnitude per frame until the timer runs out.
                Vector2 shake = Random.insideUnitCircle * ShakeMagnitude;
                transform.position = new Vector3 (transform.position.x + shake.x, transform.position.y + shake.y, transform.position.z);
                shakeDuration -= Time.deltaTime;
                if (shakeDuration <= 0f) {
                    transform.position = backupPosition;
                }
            }
        }

        public void ShakeCamera () {
            // A new shake takes the present position as the point to return to.
            backupPosition = transform.position;
            shakeDuration = 0.25f;
        }
}
