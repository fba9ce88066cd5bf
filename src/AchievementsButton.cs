/*
 * Shows the achievements screen only when the local social user is authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class AchievementsButton : MonoBehaviour {

    public void ShowAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

}
