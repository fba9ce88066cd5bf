/*
 * Flips the external buttons group between active and inactive on each call.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {

    public GameObject ExternalButtonsGroup;

    public void ToggleExternalButtons()
    {
        ExternalButtonsGroup.SetActive(!ExternalButtonsGroup.activeSelf);
    }
}
