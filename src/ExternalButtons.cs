/*
 * Each time the button row is enabled, its spacing tweens from 0 to 35 over a quarter second, and
 * the achievements and leaderboard buttons become clickable only if the local user is
 * authenticated.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ExternalButtons : MonoBehaviour
{
    public Button AchievementsButton;
    public Button LeaderboardButton;

    public HorizontalLayoutGroup HorizontalLayoutGroup;

    private void OnEnable()
    {
        HorizontalLayoutGroup.spacing = 0;

        DOTween.To(() => HorizontalLayoutGroup.spacing, x => HorizontalLayoutGroup.spacing = x, 35, 0.25f);

        ToggleGPSButtons(Social.localUser.authenticated);
    }

    public void ToggleGPSButtons(bool value)
    {
        AchievementsButton.interactable = value;
        LeaderboardButton.interactable = value;
    }
}
