/*
 * Shows the UserProgress leaderboard by casting the active social platform to PlayGamesPlatform,
 * and the cast throws otherwise.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderboardButton : MonoBehaviour {

    private const string leaderboard = UserProgress.leaderboard;

    public void ShowLeaderboard()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
    }

}
