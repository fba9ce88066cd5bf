// Stand-in for the Google Play Games plug-in (GooglePlayGames), a sign-in service with achievements and
// leaderboards. There is no account service here: signing in succeeds at once, and what is reported is
// kept in memory and printed where the plug-in would show its screens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        private readonly LocalUser user = new LocalUser();
        private readonly SortedSet<string> unlocked = new SortedSet<string>();
        private readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; private set; }

        /// <summary>Makes Play Games the active social platform.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance = new PlayGamesPlatform();
            return Instance;
        }

        public ILocalUser localUser => user;

        public void SignOut() => user.authenticated = false;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated && progress >= 100.0) unlocked.Add(achievementID);
            callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!bestScores.TryGetValue(board, out var best) || score > best)) bestScores[board] = score;
            callback(user.authenticated);
        }

        public void ShowAchievementsUI() => Console.WriteLine("Play Games achievements: " + string.Join(", ", unlocked));

        public void ShowLeaderboardUI(string leaderboardId) =>
            Console.WriteLine($"Play Games leaderboard {leaderboardId}: " + (bestScores.TryGetValue(leaderboardId, out var best) ? "best " + best : "no score"));
    }
}
