using System.Collections.Generic;
using System.Linq;
using Gameplay;
using Gameplay.EndGame;
using Services.PlatformSpecific;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

public class EndOfLevelTests
{
    public EndOfLevelTests()
    {
        Reset();
        SceneBuilder.Level(2);
    }

    private static List<string> ServiceCalls
    {
        get { return PlatformSpecificServicesProvider.Services.Calls; }
    }

    private static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    private static void Tap(string name)
    {
        GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    }

    [Fact]
    public void CrashReportingStartsWithTheFirstFrame()
    {
        Assert.False(Fabric.Runtime.Fabric.IsInitialized);
        Step(0.1f);
        Assert.True(Fabric.Runtime.Fabric.IsInitialized);
    }

    [Fact]
    public void ChestIsRolledSavedReportedAndShown()
    {
        SetField(GameData.Instance, "actuallyGemAmount", 5);
        UIRootController.Instance.endGamePopupController.Init(3);

        int[] items = Enumerable.Range(0, 4).Select(i => int.Parse(Text("Item" + i))).ToArray();
        int gem = int.Parse(Text("Gem"));
        Assert.All(items, item => Assert.InRange(item, 0, 2));
        Assert.Contains(gem, new[] { 10, 15, 20 });
        Assert.Equal(items, Enumerable.Range(0, 4).Select(i => PlayerPrefs.GetInt("PowerUpItem" + i)));
        Assert.Equal(gem, PlayerPrefs.GetInt(Data.ReadWriteDataPlayerCurrency.GemKey));
        Assert.Equal($"SendEvent_EndGame(3, 3, {gem + 5}, {string.Join(", ", items)}, 1)", ServiceCalls.Single());
    }

    /// <summary>
    /// The mean items per roll and gems per chest over 500 chests.
    /// </summary>
    private static double[] RollChests(int mapID, int playCount)
    {
        PlayerPrefs.DeleteAll();
        SetField(GameData.Instance, "mapID", mapID);
        for (int i = 0; i < playCount; i++)
        {
            Data.ReadWriteDataMap.Instance.IncreasePlayCount(mapID);
        }
        TreasureChestController chest = Object.FindObjectOfType<TreasureChestController>();
        for (int i = 0; i < 500; i++)
        {
            chest.CalculateItemBonus();
        }
        return new[] { Enumerable.Range(0, 4).Sum(i => PlayerPrefs.GetInt("PowerUpItem" + i)) / 2000.0, PlayerPrefs.GetInt(Data.ReadWriteDataPlayerCurrency.GemKey) / 500.0 };
    }

    [Fact]
    public void ChestTablesFollowMapAndPlayCountAndGemsComeOnlyOnTheFirstPlay()
    {
        Random.InitState(7);
        // 50/75/100 gives 0.73 items a roll, 50/90/100 gives 0.58; gems average 15.
        double[] earlyMapFirstPlay = RollChests(2, 1);
        double[] earlyMapReplay = RollChests(2, 2);
        double[] lateMapFirstPlay = RollChests(7, 1);

        Assert.InRange(earlyMapFirstPlay[0], 0.66, 0.80);
        Assert.InRange(earlyMapReplay[0], 0.51, 0.65);
        Assert.InRange(lateMapFirstPlay[0], 0.51, 0.65);
        Assert.InRange(earlyMapFirstPlay[1], 14, 16);
        Assert.Equal(0, earlyMapReplay[1]);
        Assert.InRange(lateMapFirstPlay[1], 14, 16);
    }

    [Fact]
    public void EffectsPlayOverTheEndScreenOnlyOnceStarted()
    {
        EndGameEffectsController effects = Object.FindObjectOfType<EndGameEffectsController>();
        bool AnyPlaying() => effects.listEffects.Any(effect => effect.GetComponent<Animation>().isPlaying);
        for (int i = 0; i < 12; i++)
        {
            Step(0.5f);
        }
        Assert.False(AnyPlaying());

        effects.RandomEffect();
        for (int i = 0; i < 4; i++)
        {
            Step(0.5f);
        }
        Assert.False(AnyPlaying());
        for (int i = 0; i < 8; i++)
        {
            Step(0.5f);
        }
        Assert.True(AnyPlaying());
    }

    [Fact]
    public void ShareButtonWithTheGemLookSharesTheLevelLinkWhenOnlineThenHides()
    {
        PlayerPrefs.SetInt(Data.ReadWriteRemoteSettingData.DisplayFreeGemKey, 1);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Step(0.1f);
        Assert.NotNull(GameObject.Find("GemDisplay"));
        Assert.Null(GameObject.Find("NormalDisplay"));

        Tap("ShareButton");
        Assert.Equal(new[] { "ShareLinkGame(Gameplay, 3)" }, ServiceCalls);
        Assert.Null(GameObject.Find("ShareButton"));
    }

    [Fact]
    public void ShareButtonWithTheNormalLookSharesNothingAndStaysWhenOffline()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Step(0.1f);
        Assert.NotNull(GameObject.Find("NormalDisplay"));
        Assert.Null(GameObject.Find("GemDisplay"));

        Tap("ShareButton");
        Assert.Empty(ServiceCalls);
        Assert.NotNull(GameObject.Find("ShareButton"));
    }

    [Theory]
    [InlineData(ImageShareType.Screenshot, 711.11f)]
    [InlineData(ImageShareType.Promotion, 400)]
    public void SharePopupSizesThePreviewByShareTypeThenSharesIt(ImageShareType type, float previewWidth)
    {
        SharePopupController popup = Object.FindObjectOfType<SharePopupController>(true);
        popup.Init(type, new Sprite { name = "Picture" }, 0);
        Vector2 preview = GameObject.Find("ImagePreview").GetComponent<RectTransform>().sizeDelta;
        Vector2 border = GameObject.Find("ImageBorder").GetComponent<RectTransform>().sizeDelta;
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(previewWidth, preview.x, 0.01f);
        Assert.Equal(400, preview.y);
        Assert.Equal(previewWidth + 10, border.x, 0.01f);
        Assert.Equal(410, border.y);

        Tap("ShareImage");
        Assert.Equal(new[] { "ShareImage(Picture)" }, ServiceCalls);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void ContinueClosesTheEndOfLevelPopupAndOpensHeroLevelUp()
    {
        UIRootController.Instance.endGamePopupController.Init(3);
        Tap("ContinueButton");
        Assert.False(UIRootController.Instance.endGamePopupController.gameObject.activeSelf);
        Assert.True(UIRootController.Instance.heroLevelUpPopupController.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("LevelUpContinueButton"));
    }

    [Fact]
    public void LevelUpContinuesByItselfAfterFiveSeconds()
    {
        EnemyModel enemy = SceneBuilder.Enemy("Enemy", new Vector3(10, 0, 0));
        Time.timeScale = 2;
        UIRootController.Instance.heroLevelUpPopupController.InitData();
        Step(2);
        Assert.Null(GameObject.Find("LoadingPanel"));

        Step(0.5f);
        Assert.NotNull(GameObject.Find("LoadingPanel"));
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(SceneManager.GetActiveScene().name);
        Step(1);
        Assert.Equal(GameApplication.WorldMapSceneName, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnEarlyTapCancelsTheAutomaticContinueAndTheWorldMapLoadsASecondLater()
    {
        UIRootController.Instance.heroLevelUpPopupController.InitData();
        Step(2);
        Tap("LevelUpContinueButton");
        Step(0.5f);
        Assert.Null(SceneManager.GetActiveScene().name);
        Step(0.5f);
        Assert.Equal(GameApplication.WorldMapSceneName, SceneManager.GetActiveScene().name);

        GameObject.Find("LoadingPanel").SetActive(false);
        Step(3);
        Assert.Null(GameObject.Find("LoadingPanel"));
    }
}
