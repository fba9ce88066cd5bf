/*
 * Asks the operating system to open a fixed page link.
 */
using UnityEngine;

public class FacebookButton : MonoBehaviour
{
    public void OpenFBPage() {
        Application.OpenURL("fb://page/000000000000000");
    }

}
