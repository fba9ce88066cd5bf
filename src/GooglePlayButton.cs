/*
 * Opens the game's store listing page through the system URL handler.
 */
using UnityEngine;

public class GooglePlayButton : MonoBehaviour {
    public void OpenGooglePlayLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.brideria.higherpupper&hl=en");
    }

}
