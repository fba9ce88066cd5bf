using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderboardButton : MonoBehaviour {

    private const string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";

    /// <summary>
    /// The cast throws unless Play Games is the active social platform.
    /// </summary>
    public void ShowLeaderboard()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
    }

}
