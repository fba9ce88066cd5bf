/*
 * Registers a builder for each of the two scenes, loads the start scene and runs one frame. Both
 * builders call BuildPersistent first, which builds only on its first call and fills the prefab
 * fields that both scenes then copy from. Run turns one typed line into a click, tap, contact or
 * wait. Unless the line could not be parsed, it then steps one more frame and prints the screen.
 * Click and Hit reach their targets through Find, so only active objects can be clicked or
 * touched.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the scripts: builds the two scenes as their scene files would, with blank
/// placeholder art, runs frames at 60 a second, and turns typed commands into clicks, taps, contacts
/// and waiting, printing the screen after each.
/// </summary>
public class Host
{
    /// <summary>
    /// prefabs stays null until the first scene is built, and BuildPersistent uses it as its
    /// run-once flag. The other three are children of that inactive holder, so they never wake and
    /// serve only as originals to copy.
    /// </summary>
    private GameObject prefabs, popupPrefab, shopItemPrefab, treatPrefab;
    /// <summary>
    /// Both scenes share these sprites: the menu icon gets the first three, and the shop lists all
    /// four, each with the cost at the same index.
    /// </summary>
    private readonly Sprite[] puppers = new[] { "Pupper", "Corgi", "Husky", "Pug" }.Select(n => new Sprite { name = n }).ToArray();

    public Host(int startScene)
    {
        SceneManager.AddScene(0, "MainMenu", BuildMainMenu);
        SceneManager.AddScene(1, "InGame", BuildInGame);
        SceneManager.LoadScene(startScene);
        // The first frame loads any pending scene and calls Start on its live scripts before the
        // opening screen is printed.
        Engine.Frame();
    }

    /// <summary>click NAME [N], tap X Y, hit NAME or wait SECONDS, then the screen.</summary>
    public void Run(string command)
    {
        // Empty entries are dropped, so extra spaces don't matter. A blank line gives no words, so
        // words[0] throws IndexOutOfRangeException and the usage text is shown.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                // The optional number picks among active objects of the same name: click ShopItem
                // 2 presses the third.
                case "click": Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 0); break;
                case "tap": Engine.Tap(float.Parse(words[1]), float.Parse(words[2])); break;
                case "hit": Hit(words[1]); break;
                // The count is seconds times 60, rounded, and the loop stops one short because the
                // frame after the switch makes the last one. wait 0.5 gives 30 frames, 29 here and
                // one below, and wait 0 still gives that one. Each frame adds 1/60 times timeScale
                // to Time.time, so with timeScale 0 no game time passes.
                case "wait": for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 1; i--) Engine.Frame(); break;
                default: throw new FormatException();
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            // A command that can't be parsed prints the usage and returns before the frame, so it
            // neither advances time nor reprints the screen. Other exceptions, such as ones the
            // scripts throw, are not caught.
            Console.WriteLine("Commands: click NAME [N], tap X Y, hit NAME, wait SECONDS");
            return;
        }
        // This frame lets the command's effects land before printing. A tap is seen only here,
        // since Engine.Tap just marks it for the next frame.
        Engine.Frame();
        PrintScreen();
    }

    public void PrintScreen()
    {
        Console.WriteLine($"== {SceneManager.GetActiveScene().name}, {GameManager.instance.CurrentGameState}");
        // Objects print in creation order. Components whose ToString is empty are left out, while
        // the transform always gives position and scale. Inactive objects don't appear, and that
        // includes the prefab holder and all its children.
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
            Console.WriteLine(g.name + ": " + string.Join(" ", g.GetComponents<Component>().Select(c => c.ToString()).Where(s => s != "")));
        Console.WriteLine("saved: " + PlayerPrefs.Saved);
    }

    /// <summary>The index-th active object called name, or null.</summary>
    public static GameObject Find(string name, int index = 0) => Engine.Objects.Where(g => g.name == name && g.activeInHierarchy).ElementAtOrDefault(index);

    private static void Click(string name, int index)
    {
        // A name with no active object, or an object without a Button, gives a message instead of
        // an exception. A disabled or non-interactable button is refused; otherwise its onClick
        // listeners run at once.
        var button = Find(name, index)?.GetComponent<Button>();
        if (button == null) Console.WriteLine($"No button {name} {index} on the screen");
        else if (!button.enabled || !button.interactable) Console.WriteLine($"{name} can't be clicked");
        else button.onClick.Invoke();
    }

    /// <summary>A contact as physics would report it: a trigger for a Collectable, a collision otherwise.</summary>
    private static void Hit(string name)
    {
        // Only the first active object of each name takes part, so hit Platform touches the
        // platform at x -2.5. Copies of the treat prefab are named Treat(Clone). Each side gets
        // the message, the player first: a trigger carrying the other's collider for anything
        // tagged Collectable, and otherwise a Collision2D naming the other object.
        GameObject player = Find("Player"), other = Find(name);
        if (player == null || other == null) Console.WriteLine($"No Player or {name} on the screen");
        else if (!player.GetComponent<Collider2D>().enabled) Console.WriteLine("The player's collider is off");
        else if (other.tag == "Collectable")
        {
            player.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
            other.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        }
        else
        {
            player.SendMessage("OnCollisionEnter2D", new Collision2D(other));
            other.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        }
    }

    /// <summary>
    /// Each object starts active with a RectTransform. Children are attached in call order, which
    /// fixes their GetChild indexes.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform, false);
        return g;
    }

    private static Text MakeText(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The script T is added to the button's own object, and click maps it to the method the button
    /// calls, as in b =&gt; b.LoadInGameScene. That one listener is the only one added here.
    /// </summary>
    private static Button MakeButton<T>(string name, GameObject parent, Func<T, UnityAction> click) where T : Component, new()
    {
        var g = Make(name, parent);
        var button = g.AddComponent<Button>();
        button.onClick.AddListener(click(g.AddComponent<T>()));
        return button;
    }

    /// <summary>
    /// The first scene built also gets the persistent GameManager object and the inactive holder of
    /// the prefabs; both are kept across scene loads.
    /// </summary>
    private void BuildPersistent()
    {
        if (prefabs != null) return;
        prefabs = Make("Prefabs");
        // The holder is made inactive before anything is added, so no prefab wakes its scripts.
        // The children stay active themselves, so a copy placed outside the holder is live at
        // once.
        prefabs.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(prefabs);

        popupPrefab = Make("PopupText", prefabs);
        popupPrefab.AddComponent<Text>();
        popupPrefab.AddComponent<PopupText>();

        // The item's children come in the order Icon, Name, Stand, Cost, Check, at indexes 0 to 4.
        shopItemPrefab = Make("ShopItem", prefabs);
        shopItemPrefab.AddComponent<Button>();
        shopItemPrefab.AddComponent<Image>();
        Make("Icon", shopItemPrefab).AddComponent<Image>();
        MakeText("Name", shopItemPrefab);
        Make("Stand", shopItemPrefab).AddComponent<Image>();
        MakeText("Cost", shopItemPrefab);
        Make("Check", shopItemPrefab).AddComponent<Image>().sprite = new Sprite { name = "Check" };

        treatPrefab = Make("Treat", prefabs, "Collectable");
        var treat = treatPrefab.AddComponent<Treat>();
        treat.SpriteRenderer = treatPrefab.AddComponent<SpriteRenderer>();
        treatPrefab.AddComponent<PolygonCollider2D>();
        treat.GlitterParticle = MakeParticles("Glitter", false);
        treat.TreatEmbersParticle = MakeParticles("TreatEmbers", true);

        // The manager sits outside the prefab holder, so it is active and its scripts wake. The
        // Balance text is its child and goes wherever it goes.
        var manager = Make("GameManager");
        manager.AddComponent<GameManager>();
        var currency = manager.AddComponent<UserCurrency>();
        currency.BalanceText = MakeText("Balance", manager);
        currency.PopupTextPrefab = popupPrefab;
        manager.AddComponent<AdmobManager>();
        manager.AddComponent<DDOL>();
        manager.AddComponent<GoToEntryScene>();
    }

    private GameObject MakeParticles(string name, bool loop)
    {
        var g = Make(name, prefabs);
        g.AddComponent<ParticleSystem>().loop = loop;
        g.AddComponent<ParticleEffects>();
        return g;
    }

    private void BuildMainMenu()
    {
        BuildPersistent();
        var icon = Make("PupperIcon");
        icon.AddComponent<Image>();
        icon.AddComponent<PupperIcon>().Icons = puppers.Take(3).ToArray();
        MakeButton<PlayButton>("Play", null, b => b.LoadInGameScene);

        // The ExternalButtons group is a child of Menu and starts inactive. Its four buttons can't
        // be clicked until the group is shown, and MenuButton is what holds it.
        var menu = MakeButton<MenuButton>("Menu", null, b => b.ToggleExternalButtons);
        var group = Make("ExternalButtons", menu.gameObject);
        group.SetActive(false);
        menu.GetComponent<MenuButton>().ExternalButtonsGroup = group;
        var external = group.AddComponent<ExternalButtons>();
        external.HorizontalLayoutGroup = group.AddComponent<HorizontalLayoutGroup>();
        external.AchievementsButton = MakeButton<AchievementsButton>("Achievements", group, b => b.ShowAchievements);
        external.LeaderboardButton = MakeButton<LeaderboardButton>("Leaderboard", group, b => b.ShowLeaderboard);
        MakeButton<FacebookButton>("Facebook", group, b => b.OpenFBPage);
        MakeButton<GooglePlayButton>("GooglePlay", group, b => b.OpenGooglePlayLink);

        var shopObject = Make("Shop");
        var shop = shopObject.AddComponent<Shop>();
        shop.SelectText = MakeText("SelectText", shopObject, "Select a pupper");
        var items = Make("Items", shopObject);
        var builder = shop.ShopBuilder = Make("ShopBuilder", shopObject).AddComponent<ShopBuilder>();
        builder.Shop = shop;
        builder.ButtonContainer = items;
        builder.rectTransform = (RectTransform)items.transform;
        builder.ShopItemPrefab = shopItemPrefab;
        builder.ShopDatabase = ScriptableObject.CreateInstance<ShopDatabase>();
        // Costs line up with puppers by index: Pupper 0, Corgi 100, Husky 250, Pug 500, and each
        // id is that index.
        int[] costs = { 0, 100, 250, 500 };
        builder.ShopDatabase.ShopItems = puppers.Select((sprite, i) => new ShopItem {
            id = i, PupperName = sprite.name, Cost = costs[i], Icon = sprite, StandSprite = new Sprite { name = "Stand" }, ButtonTint = Color.white
        }).ToArray();
    }

    private void BuildInGame()
    {
        BuildPersistent();
        var camera = Make("Main Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<CameraShaker>().ShakeMagnitude = 0.1f;

        var background = Make("Background").AddComponent<Background>();
        background.Image = background.gameObject.AddComponent<Image>();
        background.BackgroundTile = new Material { name = "BackgroundTile" };
        background.textures = new[] { "Park", "Beach", "Snow" }.Select(n => new Texture2D { name = n }).ToArray();

        // One Animator serves both Player and PlayerAnimation. One PolygonCollider2D is both the
        // player's collider and its jump collider, so disabling it through either makes hit
        // refuse.
        var player = Make("Player").AddComponent<Player>();
        player.PlayerAnimation = player.gameObject.AddComponent<PlayerAnimation>();
        player.PlayerPhysics = player.gameObject.AddComponent<PlayerPhysics>();
        player.Animator = player.PlayerAnimation.anim = player.gameObject.AddComponent<Animator>();
        player.PlayerPhysics.RigidBody2D = player.gameObject.AddComponent<Rigidbody2D>();
        player.PolygonCollider2D = player.PlayerPhysics.JumpPolygonCollider2D = player.gameObject.AddComponent<PolygonCollider2D>();
        player.SpriteRenderer = player.gameObject.AddComponent<SpriteRenderer>();

        // Two platforms sit at y 2, at x -2.5 and 2.5, and both are named Platform. They are
        // tagged Obstacle, so hit reports collisions with them.
        foreach (float x in new[] { -2.5f, 2.5f })
        {
            var platform = Make("Platform", null, "Obstacle");
            platform.transform.position = new Vector3(x, 2f, 0f);
            platform.AddComponent<Platform>().PlatformMovement = platform.AddComponent<PlatformMovement>();
        }
        Make("Ceiling", null, "Ceiling").transform.position = new Vector3(0f, 5f, 0f);
        Make("TreatProducer").AddComponent<TreatProducer>().Treat = treatPrefab;
        var sky = Make("SkyOverlay").AddComponent<SkyOverlay>();
        sky.SpriteRenderer = sky.gameObject.AddComponent<SpriteRenderer>();
        sky.SpriteRenderer.color = new Color(0f, 0f, 0.2f, 0f);

        var scoring = Make("ScoringSystem").AddComponent<ScoringSystem>();
        scoring.Score = MakeText("Score", scoring.gameObject, "0");
        // The Scoreboard starts inactive, so Replay, Home, Share and Ads stay out of reach of
        // click until it is shown.
        var board = scoring.Scoreboard = Make("Scoreboard", scoring.gameObject);
        board.SetActive(false);
        scoring.EndScore = MakeText("EndScore", board);
        scoring.HighScoreLabel = MakeText("HighScoreLabel", board, "High score");
        scoring.HighScore = MakeText("HighScore", board);
        MakeButton<ReplayButton>("Replay", board, b => b.ReloadInGameScene);
        MakeButton<HomeButton>("Home", board, b => b.LoadMainMenuScene);
        MakeButton<ShareButton>("Share", board, b => b.Share);
        var ads = MakeButton<RewardedAdsButton>("Ads", board, b => b.ShowRewardedAds);
        ads.gameObject.AddComponent<Image>().sprite = new Sprite { name = "Video" };
        ads.GetComponent<RewardedAdsButton>().PopupTextPrefab = popupPrefab;
        Make("UserProgress").AddComponent<UserProgress>().ScoringSystem = scoring;

        var tutorial = Make("TutorialOverlay");
        tutorial.AddComponent<Image>().sprite = new Sprite { name = "Tutorial" };
        tutorial.AddComponent<PanelAutoFit>();
        tutorial.AddComponent<TutorialOverlay>();
        var hint = Make("Hint", tutorial);
        hint.AddComponent<Image>().sprite = new Sprite { name = "TapToJump" };
        hint.AddComponent<BreatheAlpha>().Increment = 0.02f;
    }
}
