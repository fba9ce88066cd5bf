using GooglePlayGames;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives on the persistent object: follows the game state through the scene events, signs in to
/// Google Play Games and tells each loaded scene that it has faded in.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public enum GameState
    {
        MenuNavigation,
        InPlay,
        GameOver
    }

    public GameState CurrentGameState { get; private set; }
    public UserCurrency UserCurrency;

    private UnityAction onLoadInGame;
    private UnityAction onLoadMainMenu;
    private UnityAction onPlayerDeath;

    void Awake()
    {
        instance = this;
        UserCurrency = GetComponent<UserCurrency>();

        onLoadInGame = new UnityAction(() => CurrentGameState = GameState.InPlay);
        onLoadMainMenu = new UnityAction(() => CurrentGameState = GameState.MenuNavigation);
        onPlayerDeath = new UnityAction(() => CurrentGameState = GameState.GameOver);

        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => {
            Debug.Log(success ? "Signed in to Google Play Games" : "Google Play Games sign-in failed");
        });
    }

    void OnEnable()
    {
        EventManager.StartListening("onLoadInGame", onLoadInGame);
        EventManager.StartListening("onLoadMainMenu", onLoadMainMenu);
        EventManager.StartListening("onPlayerDeath", onPlayerDeath);
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        EventManager.StopListening("onLoadInGame", onLoadInGame);
        EventManager.StopListening("onLoadMainMenu", onLoadMainMenu);
        EventManager.StopListening("onPlayerDeath", onPlayerDeath);
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // TutorialOverlay waits for this to pause the game.
        EventManager.TriggerEvent("onScreenFadeIn");
    }
}
