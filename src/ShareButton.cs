/*
 * Raises the onShareScore event for whatever listener handles sharing.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour {

    public void Share()
    {
        EventManager.TriggerEvent("onShareScore");
    }
}
