/*
 * Counts jumps, ceiling bumps and fall deaths for each game from named events, then adds them to
 * lifetime totals when the player dies. It reports achievements and the high score through Unity's
 * Social API. Handlers are built in Awake and registered while the component is enabled, and Start
 * reads the totals from PlayerPrefs. Each onPlayerDeath updates the totals, reports progress,
 * saves, and clears the counters for the game just played.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class UserProgress : MonoBehaviour {
    public ScoringSystem ScoringSystem;

    /// <summary>
    /// The four counts persist in PlayerPrefs; _highScore is read from ScoringSystem on each death,
    /// and _sharedScore lasts only as long as this component.
    /// </summary>
    private int _highScore, _totalGamesPlayed, _totalJumps, _totalCeilingBumps;
    private bool _sharedScore;
    private int _totalFallDeaths;

    /// <summary>
    /// Counters for one game, filled by event handlers and cleared after each death is recorded.
    /// </summary>
    private int ceilingBumps;
    private bool fallDeath;
    private int jumps;

    public const string leaderboard = "YOUR_LEADERBOARD_ID";

    /// <summary>
    /// These delegates are kept in fields so OnDisable hands StopListening the same objects that
    /// OnEnable registered, lambdas included.
    /// </summary>
    private UnityEngine.Events.UnityAction onPlayerDeath;
        private UnityEngine.Events.UnityAction onCeilingBump;
        private UnityEngine.Events.UnityAction onFallDeath;
        private UnityEngine.Events.UnityAction onShareScore;
        private UnityEngine.Events.UnityAction onJump;

        void Awake () {
            onCeilingBump = new UnityEngine.Events.UnityAction (IncrementCeilingBumps);
            // A fall death is a flag rather than a count, so several onFallDeath events in one
            // game add only one to the total.
            onFallDeath = new UnityEngine.Events.UnityAction (() => {
                SetFallDeath (true);
            });
            onJump = new UnityEngine.Events.UnityAction (IncrementJumps);
            onShareScore = new UnityEngine.Events.UnityAction (() => {
                SetSharedScore (true);
                // Share is pressed on the scoreboard, after this game's progress was reported.
                UpdateGooglePlayAchievements ();
            });
            onPlayerDeath = new UnityEngine.Events.UnityAction (UpdateUserProgress);
        }

        void OnEnable () {
            EventManager.StartListening ("onCeilingBump", onCeilingBump);
            EventManager.StartListening ("onFallDeath", onFallDeath);
            EventManager.StartListening ("onJump", onJump);
            EventManager.StartListening ("onShareScore", onShareScore);
            EventManager.StartListening ("onPlayerDeath", onPlayerDeath);
        }

        void OnDisable () {
            EventManager.StopListening ("onCeilingBump", onCeilingBump);
            EventManager.StopListening ("onFallDeath", onFallDeath);
            EventManager.StopListening ("onJump", onJump);
            EventManager.StopListening ("onShareScore", onShareScore);
            EventManager.StopListening ("onPlayerDeath", onPlayerDeath);
        }


        // Use this for initialization
        void Start () {
            // Clears the counters for the current game; Load only sets the lifetime totals.
            ceilingBumps = 0;
            fallDeath = false;
            jumps = 0;
            Load ();
        }

        // Update is called once per frame
        void Update () {

        }

        /// <summary>
        /// Writes only the four lifetime totals; the high score and the share flag are not stored.
        /// </summary>
        void Save () {
            PlayerPrefs.SetInt ("TotalGamesPlayed", _totalGamesPlayed);
            PlayerPrefs.SetInt ("TotalCeilingBumps", _totalCeilingBumps);
            PlayerPrefs.SetInt ("TotalFallDeaths", _totalFallDeaths);
            PlayerPrefs.SetInt ("TotalJumps", _totalJumps);
        }

        /// <summary>
        /// PlayerPrefs.GetInt returns 0 for a key that was never saved, so on a first run every
        /// total starts at zero.
        /// </summary>
        void Load () {
            _totalGamesPlayed = PlayerPrefs.GetInt ("TotalGamesPlayed");
            _totalCeilingBumps = PlayerPrefs.GetInt ("TotalCeilingBumps");
            _totalFallDeaths = PlayerPrefs.GetInt ("TotalFallDeaths");
            _totalJumps = PlayerPrefs.GetInt ("TotalJumps");
        }

        /// <summary>
        /// Runs on onPlayerDeath. The totals are updated first so the achievement checks include
        /// the game that just ended: 9,980 saved jumps plus 30 from this game gives 10,010, which
        /// reports the 10,000-jump achievement.
        /// </summary>
        public void UpdateUserProgress () {
            _totalGamesPlayed++;
            _totalJumps += jumps;
            _totalCeilingBumps += ceilingBumps;
            if (fallDeath) {
                _totalFallDeaths++;
            }
            // The score achievements and the leaderboard both use this best score, not the score
            // of the last game.
            _highScore = ScoringSystem.GetHighScore ();
            UpdateGooglePlayAchievements ();
            UpdateLeaderboard ();
            // Saving comes after reporting and before the reset, so the stored totals include this
            // game.
            Save();
            // Clearing the counters here keeps the next game's counts apart from the ones just
            // added.
            ceilingBumps = 0;
            fallDeath = false;
            jumps = 0;
        }

        void IncrementCeilingBumps () {
            ceilingBumps++;
        }

        void IncrementJumps () {
            jumps++;
        }

        void SetSharedScore (bool value) {
            _sharedScore = value;
        }

        void SetFallDeath (bool value) {
            fallDeath = value;
        }

        /// <summary>
        /// Each threshold is checked on its own, so every achievement already reached is reported
        /// again at 100 percent on each call. With 12 games played, both the 1-game and the 10-game
        /// achievements are sent. No sign-in check is made here, and the callbacks ignore the
        /// result.
        /// </summary>
        void UpdateGooglePlayAchievements () {
            if (_totalGamesPlayed >= 1) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_GAMES_1", 100.0f, (bool success) => {
                });
            }

            if (_totalGamesPlayed >= 10) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_GAMES_10", 100.0f, (bool success) => {
                });
            }

            if (_totalGamesPlayed >= 50) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_GAMES_50", 100.0f, (bool success) => {
                });
            }

            if (_totalGamesPlayed >= 100) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_GAMES_100", 100.0f, (bool success) => {
                });
            }

            if (_totalGamesPlayed >= 200) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_GAMES_200", 100.0f, (bool success) => {
                });
            }

            // 점수 1
            if (_highScore >= 10) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_SCORE_10", 100.0f, (bool success) => {
                });
            }

            // 점수 2
            if (_highScore >= 25) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_SCORE_25", 100.0f, (bool success) => {
                });
            }

            // 점수 3
            if (_highScore >= 50) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_SCORE_50", 100.0f, (bool success) => {
                });
            }

            // 점수 4
            if (_highScore >= 100) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_SCORE_100", 100.0f, (bool success) => {
                });
            }

            // 점수 5
            if (_highScore >= 200) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_SCORE_200", 100.0f, (bool success) => {
                });
            }
            
            // 점수 6
            if (_highScore >= 999) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_SCORE_999", 100.0f, (bool success) => {
                });
            }
            
            // 뛰어다녀 1          
            if (_totalJumps >= 10000) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_JUMPS_10000", 100.0f, (bool success) => {
                });
            }
            
            if (_totalCeilingBumps >= 100) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_CEILING_BUMPS_100", 100.0f, (bool success) => {
                });
            }
            
            // 공유
            if (_sharedScore) {
                // _sharedScore starts false each time this component is created, so this report is
                // made only after a share in the current session.
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_SHARED_SCORE", 100.0f, (bool success) => {
                });
            }
            
            // 추락
            if (_totalFallDeaths >= 75) {
                Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_FALL_DEATHS_75", 100.0f, (bool success) => {
                });
            }
        }

        void UpdateLeaderboard () {
            // The high score is sent only when the local user is signed in; the result is only
            // logged.
            if (Social.localUser.authenticated) {
                Social.ReportScore (_highScore, leaderboard, (bool success) => {
                    if (success) {
                        Debug.Log ("Update Score Success");
                    } else {
                        Debug.Log ("Update Score Fail");
                    }
                });
            }
        }
}
