/*
 * Checks the limits and side branches behind the jobs: the 5-second exit window, a refused
 * purchase, the very first level load, replays, the last level, single wins, revives without video
 * or once used up, ad switches turned off, and a level without a fall height. Each test uses the
 * same GameTest helpers and starts from fresh state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void ExitRequestAfterFiveSecondsStartsOver()
    {
        Load(1);
        // With 5.1 s between the clicks the window has passed, so the second click counts as a new
        // first request.
        Run("click GameMenu/Exit", "wait 5.1", "click GameMenu/Exit");
        Assert.Equal(2, Count("LorroFenAdManager.ShowExit False"));
        Assert.Equal(0, Count("LorroFenAdManager.ShowExit True"));
    }

    [Fact]
    public void RefusedPurchaseShowsMessageAndDisablesBuyForOneSecond()
    {
        Load(1);
        // Two Right clicks reach Car2, and the 8000 starting coins are not enough, so nothing is
        // bought or paid.
        Run("click Garage/Right", "click Garage/Right", "click Garage/Lock/Buy");
        Assert.Contains("您的金钱不够", Show("Garage/TiShiPanel/Text"));
        Assert.Contains("interactable False", Show("Garage/Lock/Buy"));
        Assert.Equal((0, 8000), (PlayerPrefs.GetInt("Car2"), PlayerPrefs.GetInt("MyCoins")));
        // The message and the disabled Buy last about one second: they are still shown at 0.9 s
        // and gone by 1.1 s.
        Run("wait 0.9");
        Assert.StartsWith("TiShiPanel: active", Show("Garage/TiShiPanel"));
        Run("wait 0.2");
        Assert.StartsWith("TiShiPanel: inactive", Show("Garage/TiShiPanel"));
        Assert.Contains("interactable True", Show("Garage/Lock/Buy"));
        // With 20000 coins the purchase leaves 0, so Car2 costs 20000.
        Run("pref MyCoins 20000", "click Garage/Lock/Buy");
        Assert.Equal((3, 0), (PlayerPrefs.GetInt("Car2"), PlayerPrefs.GetInt("MyCoins")));
    }

    [Fact]
    public void VeryFirstLevelLoadOnlyWritesToLevel()
    {
        // Without a ToLevel pref, the level scene only writes ToLevel 1. The car stays at (0, 400,
        // 0), no played list is made and the gas control gets no target.
        Load(2);
        Assert.Equal(1, PlayerPrefs.GetInt("ToLevel"));
        Assert.False(PlayerPrefs.HasKey("PlayedLevel"));
        Assert.Equal("(0, 400, 0)", Find("Car").transform.position.ToString());
        Assert.Null(Find("ControlUI/Control_Gas").GetComponent<StopCheck>().target);
    }

    [Fact]
    public void ReplayingLevelsKeepsLevelCountAndPlayedList()
    {
        // Replaying level 2 with LevelCount 5 and a list that already holds 2 leaves both
        // unchanged.
        Run("pref LevelCount 5", "pref PlayedLevel 1,2,");
        Level(2);
        Run("trigger Cube");
        Assert.Equal(5, PlayerPrefs.GetInt("LevelCount"));
        Assert.Equal("1,2,", PlayerPrefs.GetString("PlayedLevel"));
    }

    [Fact]
    public void NextPastLevelTwentyLoadsNothing()
    {
        Level(20);
        // Next on level 20 loads nothing, keeping scene 2 and ToLevel 20, but still restores
        // timeScale to 1.
        Run("trigger Cube", "click PanelSucess/Next");
        Assert.Equal((2, 20, 1f), (Application.loadedLevel, PlayerPrefs.GetInt("ToLevel"), Time.timeScale));
    }

    [Fact]
    public void WinActsOnceAndCrashesAfterItDoNotFail()
    {
        Level(1);
        // A second trigger of the finish pays nothing more, and 20 crashes after the win do not
        // fail the level.
        Run("trigger Cube", "trigger Cube");
        Assert.Equal(500, PlayerPrefs.GetInt("MyCoins"));
        Assert.Equal(1, Count("LorroFenAdManager.FinishLevel 1"));
        Run("pref tempCrash 20", "wait 0.2");
        Assert.StartsWith("PanelFailed: inactive", Show("PanelFailed"));
    }

    [Fact]
    public void ReviveWithoutVideoUsesInterstitialAndNoneWhenUsedUp()
    {
        // Without a ready video, the revive shows a "gift" interstitial instead. The second revive
        // shows nothing and leaves the failed panel open, and after Retry, Revive stays disabled.
        LorroFenAdManager.Instance.VideoReady = false;
        Level(1);
        Run("move Car 1000 50 0", "click PanelFailed/Revive", "wait 0.2");
        Assert.Equal(1, Count("LorroFenAdManager.ShowInterstitial gift"));
        Assert.Equal(0, Count("LorroFenAdManager.PlayLorroFenVideo gift"));
        Assert.StartsWith("Car: active at (1000, 400, 0)", Show("Car"));
        Run("move Car 1000 50 0", "click PanelFailed/Revive");
        Assert.StartsWith("PanelFailed: active", Show("PanelFailed"));
        Assert.Equal(1, Count("LorroFenAdManager.ShowInterstitial gift"));
        Run("key Escape", "click PanelFailed/Retry");
        Assert.Contains("interactable False", Show("PanelFailed/Revive"));
    }

    [Fact]
    public void SwitchesOffHideAboutUsAndDisableRevive()
    {
        // Turning off "kefu" hides the menu's AboutUs button, and turning off "incentive_ad"
        // disables Revive.
        LorroFenAdManager.Instance.SwitchesOff.UnionWith(new[] { "kefu", "incentive_ad" });
        Load(1);
        Assert.StartsWith("AboutUs: inactive", Show("GameMenu/AboutUs"));
        Level(1);
        Assert.Contains("interactable False", Show("PanelFailed/Revive"));
    }

    [Fact]
    public void LevelWithoutFallHeightNeverFails()
    {
        Level(1);
        // With CarState.ToLevel set to 0 there is no fall height, so even y = -500 does not fail.
        Find("Car").GetComponent<CarState>().ToLevel = 0;
        Run("move Car 1000 -500 0", "wait 0.2");
        Assert.StartsWith("PanelFailed: inactive", Show("PanelFailed"));
    }
}
