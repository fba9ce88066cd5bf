/*
 * Counts treats picked up during a run and shows the final and best score when the player dies.
 * Handlers for "onTreatPickup" and "onPlayerDeath" are created in Awake and subscribed only while
 * the component is enabled. The best score is read from PlayerPrefs under "HighScore" in Start and
 * written back there when a run beats it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoringSystem : MonoBehaviour 
{
    public Text HighScore;
    public Text HighScoreLabel;
    public GameObject Scoreboard;

    public Text EndScore;
    public Text Score;

    private int highScore;

    #region Listener Variables

    #region Delegates
    
    UnityEngine.Events.UnityAction onPlayerDeath;
    UnityEngine.Events.UnityAction onTreatPickup;

    #endregion
    
    #endregion  

    private void Awake()
    {
        #region Set Listeners

        #region Delegates

        onTreatPickup = new UnityEngine.Events.UnityAction(UpdateScore);
        onPlayerDeath = new UnityEngine.Events.UnityAction(ShowScoreboard);
        
        #endregion

        #endregion
    }

    private void OnDisable()
    {
        #region Stop Listening

        #region Delegates

        EventManager.StopListening("onTreatPickup", onTreatPickup);
        EventManager.StopListening("onPlayerDeath", onPlayerDeath);

        #endregion

        #endregion
    }

    private void OnEnable()
    {
        #region Start Listening

        #region Delegates

        EventManager.StartListening("onTreatPickup", onTreatPickup);
        EventManager.StartListening("onPlayerDeath", onPlayerDeath);

        #endregion

        #endregion
    }

    // Use this for initialization
    void Start ()
    {
        highScore = PlayerPrefs.GetInt("HighScore", 0);
    }
	
	// Update is called once per frame
	void Update ()
    {
        
	}

        
    /// <summary>
    /// Set players score to zero
    /// </summary>
    public void ResetScore()
    {
        // Only the counter is cleared; the Score text keeps its old value until the next pickup
        // updates it.
        score = 0;
    }

    /// <summary>
    /// Shows scoreboard on game over
    /// </summary>
    private void ShowScoreboard()
    {
        Score.enabled = false;
        Scoreboard.SetActive(true);

        EndScore.text = "" + score;

        // Strictly greater, so tying the best score skips the PlayerPrefs write; the label is
        // refreshed either way.
        if (score > highScore)
        {
            highScore = score;
            PlayerPrefs.SetInt("HighScore", highScore);
        }

        HighScore.text = "" + highScore;
    }

    int score;
    /// <summary>
    /// Update players score
    /// </summary>
    private void UpdateScore()
    {
        score++;
        Score.text = "" + score;
    }

    /// <summary>
    /// Returns the cached value loaded in Start or raised by ShowScoreboard, without reading
    /// PlayerPrefs again.
    /// </summary>
    internal int GetHighScore()
    {
        return highScore;
    }
}
