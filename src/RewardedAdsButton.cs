/*
 * Lets the player request a rewarded video. If AdmobManager reports an ad ready, it raises
 * onOpenRewardedVideo, and otherwise it spawns a popup saying no ads are available. While enabled,
 * it listens for onAdRewarded, and on that event it hides the button and its image and shows a
 * treats popup.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RewardedAdsButton : MonoBehaviour {

    private Button Button;
    private Image Image;

    public GameObject PopupTextPrefab;

    private UnityAction onAdRewarded;

    void Awake()
    {
        // The delegate is created once so that OnDisable removes the same instance that OnEnable
        // added.
        onAdRewarded = new UnityAction(DisableComponents);
    }

    private void Start() {
        Button = GetComponent<Button>();
        Image = GetComponent<Image>();
    }

    void OnEnable() {
        EventManager.StartListening("onAdRewarded", onAdRewarded);
    }
    void OnDisable() {
        EventManager.StopListening("onAdRewarded", onAdRewarded);
    }

    public void ShowRewardedAds() {
        if (AdmobManager.instance.VideoAdReady())
        {
            EventManager.TriggerEvent("onOpenRewardedVideo");
        }
        else
        {
            GameObject popup = Instantiate(PopupTextPrefab);
            popup.GetComponent<PopupText>().SetPopup("No available ads", false, true);
        }
       
    }

    private void DisableComponents()
    {
        Button.enabled = false;
        Image.enabled = false;

        GameObject popup = Instantiate(PopupTextPrefab);
        popup.GetComponent<PopupText>().SetPopup("+175 Treats", false, true);
    }
}
