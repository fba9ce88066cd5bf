/*
 * Drives the game end to end through Host: each test resets the engine and static state, starts a
 * scene, plays typed commands (click, tap, wait, hit), then checks the objects on screen, the text
 * the stubs print to the console and what PlayerPrefs holds. Start must run before Play, since
 * Play clears the StringWriter that Start installs as the console output. Tests run one at a time
 * because they share the console and static state.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host anew, as the program does, plays typed commands and reads the screen it
/// prints and what the game saved.
/// </summary>
public class JobTests
{
    private Host host;
    private StringWriter output;

    /// <summary>
    /// The statics are set before the Host is built, so the first scene already sees the chosen
    /// pupper, ad fill and balance; with the default balance of 0 the key is not written at all.
    /// </summary>
    private void Start(int scene = 0, int balance = 0, bool adAvailable = true)
    {
        Engine.Reset();
        Player.PupperId = 0;
        RewardedAd.NoFill = !adAvailable;
        if (balance > 0) PlayerPrefs.SetInt("Balance", balance);
        Console.SetOut(output = new StringWriter());
        host = new Host(scene);
    }

    private string Play(params string[] commands)
    {
        // Clearing first makes the returned text hold only what these commands printed, not the
        // output of Start or of earlier calls.
        output.GetStringBuilder().Clear();
        foreach (var command in commands) host.Run(command);
        return output.ToString();
    }

    /// <summary>
    /// The index picks among objects with the same name, so Cost 1 is the second shop item's price.
    /// </summary>
    private static GameObject Find(string name, int index = 0) => Host.Find(name, index);

    private static string Text(string name, int index = 0) => Find(name, index).GetComponent<Text>().text;

    private static GameManager.GameState State => GameManager.instance.CurrentGameState;

    [Fact]
    public void StartOpensTheMainMenuAndInGameRedirectsToIt()
    {
        Start();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find("Play"));

        // Build index 1 opens InGame directly, and within a tenth of a second the game has been
        // sent back to MainMenu.
        Start(1);
        Play("wait 0.1");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(GameManager.GameState.MenuNavigation, State);
    }

    [Fact]
    public void MenuShowsTheExternalButtonsAndTheirScreens()
    {
        Start();
        Play("click Menu");
        float spacing = Find("ExternalButtons").GetComponent<HorizontalLayoutGroup>().spacing;
        // Right after Menu opens, the spacing is between its start and 35, so it is still
        // animating; 0.3 s later it has reached 35.
        Assert.InRange(spacing, 0.1f, 34f);
        string text = Play("wait 0.3", "click Achievements", "click Leaderboard", "click Facebook", "click GooglePlay");
        Assert.Equal(35f, Find("ExternalButtons").GetComponent<HorizontalLayoutGroup>().spacing);
        // Nothing is unlocked yet, so the joined list is empty and the line ends right after the
        // colon.
        Assert.Contains("Play Games achievements: \n", text);
        Assert.Contains("Play Games leaderboard YOUR_LEADERBOARD_ID: no score", text);
        Assert.Contains("Open URL: fb://page/", text);
        Assert.Contains("Open URL: https://play.google.com/", text);

        Play("click Menu");
        Assert.Null(Find("ExternalButtons"));
    }

    [Fact]
    public void SignedOutTheGooglePlayGamesButtonsDoNothing()
    {
        Start();
        // Signed out before Menu opens, the buttons refuse the click.
        PlayGamesPlatform.Instance.SignOut();
        Assert.Contains("Achievements can't be clicked", Play("click Menu", "click Achievements"));

        Start();
        Play("click Menu");
        // Signed out after Menu has opened, the click is accepted but nothing reaches Play Games.
        PlayGamesPlatform.Instance.SignOut();
        Assert.DoesNotContain("Play Games", Play("click Achievements"));
    }

    [Fact]
    public void ShopBuysWithTreatsAndSelectsOwnedPuppers()
    {
        // Item 0 is owned from the start, so its cost is blank; 300 treats cover item 1 at 100,
        // leaving 200, and the owned indices are saved as 0,1.
        Start(balance: 300);
        Assert.Equal(3, Engine.Objects.Count(g => g.name == "ShopItem(Clone)"));
        Assert.Equal(new[] { "", "100", "250" }, Enumerable.Range(0, 3).Select(i => Text("Cost", i)));

        Play("click ShopItem(Clone) 1");
        Assert.Equal(200, PlayerPrefs.GetInt("Balance"));
        Assert.Equal("0,1", PlayerPrefs.GetString("PurchasedItemsIndices"));
        Assert.Equal("", Text("Cost", 1));
        Assert.Equal("Corgi", Find("PupperIcon").GetComponent<Image>().sprite.name);
        // Only the selected pupper's check mark is shown.
        Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => Find("Check", i).GetComponent<Image>().enabled));

        // Clicking owned items switches the selection without charging: 0 then 1 leaves Corgi
        // selected and 200 treats.
        Play("click ShopItem(Clone) 0", "click ShopItem(Clone) 1");
        Assert.Equal(200, PlayerPrefs.GetInt("Balance"));
        Assert.Equal("Corgi", Find("PupperIcon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TooFewTreatsBuyNothing()
    {
        // 99 is one short of item 1's cost of 100, so nothing is saved and the default Pupper
        // stays selected.
        Start(balance: 99);
        Play("click ShopItem(Clone) 1");
        Assert.Equal(99, PlayerPrefs.GetInt("Balance"));
        Assert.False(PlayerPrefs.HasKey("PurchasedItemsIndices"));
        Assert.Equal("100", Text("Cost", 1));
        Assert.Equal("Pupper", Find("PupperIcon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void PlayStartsAPausedGameThatTheFirstTapStarts()
    {
        Start();
        // Time.timeScale stays 0 until the first tap, so the platform holds at y 1.97 while the
        // scene waits.
        Play("click Play", "wait 1");
        Assert.Equal("InGame", SceneManager.GetActiveScene().name);
        Assert.Equal(GameManager.GameState.InPlay, State);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains(Find("Background").GetComponent<Image>().material.mainTexture.name, new[] { "Park", "Beach", "Snow" });
        Assert.NotNull(Find("Treat(Clone)"));
        Assert.Equal(1.97f, Find("Platform").transform.position.y, 2);

        // After the tap time runs and the platform moves: about 5.4 after 1.05 s, between 1 and
        // 1.5 two seconds later, back above 5.2 after three more.
        Play("tap 540 900", "wait 1.05");
        Assert.Null(Find("TutorialOverlay"));
        Assert.Equal(1f, Time.timeScale);
        Assert.InRange(Find("Platform").transform.position.y, 5.3f, 5.5f);
        Play("wait 2");
        Assert.InRange(Find("Platform").transform.position.y, 1f, 1.5f);
        Play("wait 3");
        Assert.InRange(Find("Platform").transform.position.y, 5.2f, 5.5f);
    }

    [Fact]
    public void TapsJumpTowardTheirSideAndAreCounted()
    {
        Start();
        // The stub screen is 1080 wide, so x 100 lies left of the middle and x 1000 right of it;
        // the player faces and moves toward the tapped side.
        Play("click Play", "tap 100 900", "wait 0.1");
        var player = Find("Player");
        Assert.Equal(-1f, player.transform.localScale.x);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0f && player.GetComponent<Rigidbody2D>().velocity.y > 0f);
        Play("tap 1000 900");
        Assert.Equal(1f, player.transform.localScale.x);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x > 0f);

        // The two taps give TotalJumps 2, read after the hit on Platform.
        Play("hit Platform");
        Assert.Equal(2, PlayerPrefs.GetInt("TotalJumps"));
    }

    [Fact]
    public void TreatsScoreAndPayAQuarterSecondAfterTheTouch()
    {
        Start();
        // The glitter appears on contact, but the score and the balance only change once 0.3 s has
        // passed.
        Play("click Play", "tap 540 900", "hit Treat(Clone)");
        Assert.NotNull(Find("Glitter(Clone)"));
        Assert.Equal("0", Text("Score"));
        Play("wait 0.3");
        Assert.Equal("1", Text("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("Balance"));
        Assert.Equal("+1", Text("PopupText(Clone)"));
        // Each treat adds 0.005 to the sky overlay's alpha: 0.005 after one, 0.01 after two.
        Assert.Equal(0.005f, Find("SkyOverlay").GetComponent<SpriteRenderer>().color.a, 3);
        // Exactly one treat is left in the scene after one is collected.
        Assert.Single(Engine.Objects, g => g.name == "Treat(Clone)");

        Play("hit Treat(Clone)", "wait 0.3");
        Assert.Equal("2", Text("Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("Balance"));
        Assert.Equal(0.01f, Find("SkyOverlay").GetComponent<SpriteRenderer>().color.a, 3);
    }

    [Fact]
    public void AnObstacleEndsTheGameAndReportsProgress()
    {
        Start();
        // Hitting Ceiling is counted as a bump but does not end the game; the later Platform hit
        // does.
        Play("click Play", "tap 540 900", "hit Treat(Clone)", "wait 0.3", "hit Ceiling");
        string text = Play("hit Platform");
        Assert.Equal(GameManager.GameState.GameOver, State);
        Assert.Equal("1", Text("EndScore"));
        Assert.Equal("1", Text("HighScore"));
        Assert.False(Find("Score").GetComponent<Text>().enabled);
        // The camera is off centre right after the game ends and back at x 0 by 0.3 s later.
        Assert.NotEqual(0f, Find("Main Camera").transform.position.x);
        Assert.Contains("Log: Update Score Success", text);
        // The stub keeps preferences in a SortedDictionary, so Saved lists keys in sorted order
        // and this compares the whole saved state.
        Assert.Equal("Balance=1 HighScore=1 TotalCeilingBumps=1 TotalFallDeaths=0 TotalGamesPlayed=1 TotalJumps=1", PlayerPrefs.Saved);
        Play("wait 0.3");
        Assert.Equal(0f, Find("Main Camera").transform.position.x);

        text = Play("click Home", "click Menu", "click Achievements", "click Leaderboard");
        // The finished game has unlocked the games achievement and put a best score of 1 on the
        // leaderboard.
        Assert.Contains("Play Games achievements: YOUR_ACHIEVEMENT_ID_GAMES_1\n", text);
        Assert.Contains("Play Games leaderboard YOUR_LEADERBOARD_ID: best 1", text);
    }

    [Fact]
    public void AFallBelowTheKillLineEndsTheGameOnce()
    {
        Start();
        // With no hit, three seconds of falling end the game; one more second must not add a
        // second game or fall death.
        Play("click Play", "tap 540 900", "wait 3");
        Assert.Equal(GameManager.GameState.GameOver, State);
        Assert.True(Find("Scoreboard").activeSelf);
        Play("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGamesPlayed"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalFallDeaths"));
    }

    [Fact]
    public void AScoreBelowTheHighScoreLeavesIt()
    {
        Start();
        // A stored high score of 5 beats the score of 1, so both the screen and PlayerPrefs keep
        // 5.
        PlayerPrefs.SetInt("HighScore", 5);
        Play("click Play", "tap 540 900", "hit Treat(Clone)", "wait 0.3", "hit Platform");
        Assert.Equal("1", Text("EndScore"));
        Assert.Equal("5", Text("HighScore"));
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void ReplayHomeAndShareAfterTheGame()
    {
        Start();
        // The Share click here is what unlocks the shared-score achievement checked at the end.
        Play("click Play", "tap 540 900", "hit Platform", "click Share", "click Replay");
        Assert.Equal(GameManager.GameState.InPlay, State);
        Assert.Null(Find("Scoreboard"));
        Assert.Equal("0", Text("Score"));

        // The second game, started by Replay, also counts, giving TotalGamesPlayed 2.
        Play("tap 540 900", "hit Platform", "click Home");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(GameManager.GameState.MenuNavigation, State);
        Assert.Equal(2, PlayerPrefs.GetInt("TotalGamesPlayed"));
        Assert.Contains("YOUR_ACHIEVEMENT_ID_SHARED_SCORE", Play("click Menu", "click Achievements"));
    }

    [Fact]
    public void ARewardedAdGivesTreatsOnce()
    {
        Start();
        // The stub ad plays at once, so the reward of 175 treats is paid within the Ads click.
        Play("click Play", "tap 540 900", "hit Platform", "click Ads");
        Assert.Equal(175, PlayerPrefs.GetInt("Balance"));
        Assert.Equal("+175 Treats", Text("PopupText(Clone)"));
        // After one reward the Ads button refuses clicks and the balance stays 175.
        Assert.Contains("Ads can't be clicked", Play("click Ads"));
        Assert.Equal(175, PlayerPrefs.GetInt("Balance"));
    }

    [Fact]
    public void WithNoAdTheButtonSaysSo()
    {
        // With no ad to load, the popup says so and Balance is never written.
        Start(adAvailable: false);
        Play("click Play", "tap 540 900", "hit Platform", "click Ads");
        Assert.Equal("No available ads", Text("PopupText(Clone)"));
        Assert.False(PlayerPrefs.HasKey("Balance"));
    }

    [Fact]
    public void AClickOnAHiddenOrMissingButtonIsRefused()
    {
        Start();
        // Achievements is not shown until Menu is clicked, and Replay belongs to the end-of-game
        // screen, so both clicks are refused with this message.
        Assert.Contains("No button Achievements 0 on the screen", Play("click Achievements"));
        Assert.Contains("No button Replay 0 on the screen", Play("click Replay"));
    }
}
