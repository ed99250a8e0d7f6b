// The scene file's part: the level's objects with their components and serialized fields, built the
// way Unity loads a scene (fields set first, then the objects woken). Used by Program.cs and the tests.
using System;
using Gameplay;
using Gameplay.EndGame;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.EngineHost;

/// <summary>
/// Program.cs later looks objects up by name with GameObject.Find, so the names given to Create are
/// part of what it relies on.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// An inactive object with these components; activating it wakes them.
    /// </summary>
    public static GameObject Create(string name, params Type[] components)
    {
        // Each object gets a RectTransform in place of a plain Transform, characters included.
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        // Deactivating before AddComponent keeps the new components from waking now; their Awake
        // runs at the first SetActive(true).
        gameObject.SetActive(false);
        foreach (Type type in components)
        {
            gameObject.AddComponent(type);
        }
        return gameObject;
    }

    /// <summary>
    /// The app's objects and the level's UI, awake, with the popups and the loading panel closed.
    /// </summary>
    public static void Level(int mapID)
    {
        // The singletons and app services share this one object, which is the first one activated
        // in the loop at the end.
        GameObject app = Create("App", typeof(GameData), typeof(ApplicationEntry.ApplicationEntry), typeof(GameApplication), typeof(GameplayManager), typeof(GameSpeedController), typeof(Loading), typeof(FabricStarter));
        // mapID is private and serialized, so it is written by name; EndGamePopupController builds
        // the play-count key from it, here Map2_PlayCount.
        SetField(app.GetComponent<GameData>(), "mapID", mapID);
        // The panel is left inactive, so GameObject.Find("LoadingPanel") returns null until
        // something activates it.
        SetField(app.GetComponent<Loading>(), "loadingPanel", Create("LoadingPanel"));
        app.GetComponent<GameplayManager>().gameSpeedController = app.GetComponent<GameSpeedController>();

        // The chest's counters are active from the start; the chest itself wakes in the loop
        // below.
        TreasureChestController chest = Create("TreasureChest", typeof(TreasureChestController)).GetComponent<TreasureChestController>();
        SetField(chest, "gemBonusController", Counter("Gem"));
        SetField(chest, "listItem", new[] { Counter("Item0"), Counter("Item1"), Counter("Item2"), Counter("Item3") });
        EndGameEffectsController effects = Create("Effects", typeof(EndGameEffectsController)).GetComponent<EndGameEffectsController>();
        effects.listEffects = new[] { Effect("Stars"), Effect("Firework"), Effect("Confetti") };
        // The popup is left out of the activation loop, so it stays closed until
        // EndGamePopupController.Init calls Open.
        EndGamePopupController endGame = Create("EndGamePopup", typeof(EndGamePopupController)).GetComponent<EndGamePopupController>();
        SetField(endGame, "treasureChestController", chest);
        SetField(endGame, "endGameEffectsController", effects);

        SharePopupController sharePopup = Create("SharePopup", typeof(SharePopupController)).GetComponent<SharePopupController>();
        GameObject imageBorder = Create("ImageBorder", typeof(Image));
        GameObject imagePreview = Create("ImagePreview", typeof(Image));
        GameObject shareImage = Create("ShareImage", typeof(Button));
        // The listener calls Share directly, so the ShareImage button works while the popup it
        // belongs to is still inactive.
        shareImage.GetComponent<Button>().onClick.AddListener(sharePopup.Share);
        SetField(sharePopup, "imageBorder", imageBorder.GetComponent<Image>());
        SetField(sharePopup, "imagePreview", imagePreview.GetComponent<Image>());
        // The popup's shareButton field gets the ShareImage object, not the ShareButton object
        // built next.
        SetField(sharePopup, "shareButton", shareImage);
        // Both displays are created inactive; which one is shown is left to
        // ShareImageButtonController.
        GameObject shareLink = Create("ShareButton", typeof(Button), typeof(ShareImageButtonController));
        SetField(shareLink.GetComponent<ShareImageButtonController>(), "sharePopupController", sharePopup);
        SetField(shareLink.GetComponent<ShareImageButtonController>(), "normalDisplay", Create("NormalDisplay"));
        SetField(shareLink.GetComponent<ShareImageButtonController>(), "gemDisplay", Create("GemDisplay"));
        // Two classes are named ContinueButtonController, so each is qualified by its namespace;
        // the Gameplay one goes on the ContinueButton object.
        GameObject endGameContinue = Create("ContinueButton", typeof(Button), typeof(Gameplay.ContinueButtonController));

        GameObject levelUpContinue = Create("LevelUpContinueButton", typeof(Button), typeof(HeroLevelUp.ContinueButtonController));
        // The level-up popup and its button stay inactive; only the reference between them is set.
        HeroLevelUp.HeroLevelUpPopupController levelUp = Create("HeroLevelUpPopup", typeof(HeroLevelUp.HeroLevelUpPopupController)).GetComponent<HeroLevelUp.HeroLevelUpPopupController>();
        SetField(levelUp, "continueButtonController", levelUpContinue.GetComponent<HeroLevelUp.ContinueButtonController>());
        UIRootController root = Create("UIRoot", typeof(UIRootController)).GetComponent<UIRootController>();
        root.endGamePopupController = endGame;
        root.heroLevelUpPopupController = levelUp;

        // App comes first, so the singletons on it wake before the rest. Objects not listed here
        // stay closed: the popups, the loading panel, the two share displays and the level-up
        // button.
        foreach (GameObject gameObject in new[] { app, chest.gameObject, effects.gameObject, imageBorder, imagePreview, shareImage, shareLink, endGameContinue, root.gameObject })
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A hero at its post, awake: view 300 px, range 50 to 150 px, an attack a second, 100 px a second.
    /// </summary>
    public static HeroModel Hero(Vector3 post, bool rangeHero)
    {
        GameObject hero = Create("Hero", typeof(HeroModel), typeof(HeroFindTargetController), typeof(HeroMovementController), typeof(HeroAttackController), typeof(HeroAnimationController), typeof(Animator));
        hero.transform.position = post;
        // originalPosition is where HeroMovementController walks the hero back to, so it must
        // match the starting position.
        hero.GetComponent<HeroMovementController>().originalPosition = post;
        SetField(hero.GetComponent<HeroModel>(), "rangeHero", rangeHero);
        // In units this is a view of 3 and a range of 0.5 to 1.5, so AttackRangeAverage is 1; the
        // walk covers 1 unit a second.
        SetField(hero.GetComponent<HeroModel>(), "originalParameter", new HeroParameter { attack_view = 300, attack_range_min = 50, attack_range_max = 150, attack_cooldown = 1, move_speed = 100 });
        // Activation runs each part's Initialize from Awake. Then HeroModel.OnEnable sets IsAlive
        // and calls OnAppear on each HeroController.
        hero.SetActive(true);
        return hero.GetComponent<HeroModel>();
    }

    /// <summary>
    /// An enemy that can attack, awake and running; its neighbours are those within 100 px.
    /// </summary>
    public static EnemyModel Enemy(string name, Vector3 position, bool isAir = false, bool isUnderground = false)
    {
        // Level must run first, because OnEnable adds the enemy to
        // GameData.Instance.ListActiveEnemy.
        GameObject enemy = Create(name, typeof(EnemyModel), typeof(EnemyFindTargetController), typeof(EnemyAttackController), typeof(EnemyAnimationController), typeof(NeighborEnemies), typeof(Animator));
        enemy.transform.position = position;
        // canAttack keeps its default of true; only these two flags are written.
        SetField(enemy.GetComponent<EnemyModel>(), "isAir", isAir);
        SetField(enemy.GetComponent<EnemyModel>(), "isUnderground", isUnderground);
        // Activation sets IsAlive, registers the enemy as active, and through OnAppear makes its
        // animation state run.
        enemy.SetActive(true);
        return enemy.GetComponent<EnemyModel>();
    }

    /// <summary>
    /// A counter is woken at once, before the chest that holds it.
    /// </summary>
    private static ItemQuantityController Counter(string name)
    {
        GameObject counter = Create(name, typeof(Text), typeof(ItemQuantityController));
        counter.SetActive(true);
        return counter.GetComponent<ItemQuantityController>();
    }

    /// <summary>
    /// Each effect is active from the start, with an Animation whose isPlaying Program.cs reads.
    /// </summary>
    private static GameObject Effect(string name)
    {
        GameObject effect = Create(name, typeof(Animation), typeof(UnityAnimation));
        effect.SetActive(true);
        return effect;
    }
}
