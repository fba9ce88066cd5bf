using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message on the popup prefab's Text, such as "+1" for a treat.
/// </summary>
public class PopupText : MonoBehaviour
{
    private const float showTime = 1f;
    private const float riseDistance = 50f;

    /// <summary>
    /// Shows the text; unless stay is set the popup is destroyed after showTime, and with rise it
    /// floats up by riseDistance meanwhile.
    /// </summary>
    public void SetPopup(string text, bool stay, bool rise)
    {
        GetComponent<Text>().text = text;

        if (rise)
        {
            DOTween.To(() => transform.position.y, y => transform.position = new Vector3(transform.position.x, y, transform.position.z), transform.position.y + riseDistance, showTime);
        }

        if (!stay)
        {
            Invoke("RemovePopup", showTime);
        }
    }

    private void RemovePopup()
    {
        Destroy(gameObject);
    }
}
