/*
 * Each test plays one job of the game through the shared GameTest helpers. It loads a scene or a
 * level, drives it with command lines such as click, wait, key, pref, move and trigger, then
 * checks saved prefs, object states read through Show, and ad-manager reports counted in the
 * console output. Every test starts from deleted prefs and fresh ad-manager and player-data
 * instances, so values such as the 8000 starting coins come from the game itself. Scene 0 is the
 * splash, 1 the menu with the garage and 2 the level scene.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, each through the scenes as the game joins them.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void SplashSchedulesRemindersThenLoadsTheMenu()
    {
        // The stale entry is added before the splash loads; four entries are expected afterwards,
        // and the fourth repeats every 86400 s, which is one day.
        LocalNotificationHelper.Scheduled.Add("old");
        Host.Load(0);
        // The menu must not have loaded at 1.9 s but must have loaded by 2.1 s, so the switch
        // falls between these two waits.
        Run("wait 1.9");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal("Chinese", LocalizationManager.CurrentLanguage);
        Assert.Equal(4, LocalNotificationHelper.Scheduled.Count);
        Assert.Contains("19:20:00 every 86400 s", LocalNotificationHelper.Scheduled[3]);
        Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void FirstRunGivesCoinsAndCarZeroOnce()
    {
        Load(1);
        // A value of 3 marks an owned car, the same value a purchase stores in the garage test, so
        // the first run owns only Car0.
        Assert.Equal(new[] { 8000, 3, 0, 0 }, new[] { "MyCoins", "Car0", "Car1", "Car2" }.Select(k => PlayerPrefs.GetInt(k)));
        // The garage's coin text is checked after the Back click, which is expected to show the
        // 100 just written.
        Run("pref MyCoins 100", "click MainScenceDialog/Back");
        Assert.Contains("text \"100\"", Show("Garage/Coins"));
        Run("click MainScenceDialog/Exit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void MenuShowsAdStartsLevelAndExitsInTwoSteps()
    {
        Load(1);
        // Loading the menu is expected to request exactly one "main" interstitial.
        Assert.Equal(1, Count("LorroFenAdManager.ShowInterstitial main"));
        Run("click GameMenu/AboutUs");
        Assert.Contains("active", Show("AboutUsPanel"));
        // A first request reports ShowExit False, and a second one within 5 s reports True. Click,
        // 4.9 s, click gives False then True, and the two Escape presses repeat that pair, so each
        // count is 2.
        Run("click GameMenu/Exit", "wait 4.9", "click GameMenu/Exit", "key Escape", "key Escape");
        Assert.Equal(2, Count("LorroFenAdManager.ShowExit False"));
        Assert.Equal(2, Count("LorroFenAdManager.ShowExit True"));
        // The direct ExitGames calls, with an Escape press between them, must add exactly one more
        // confirmed exit, bringing the True count to 3.
        Find("GameMenu").GetComponent<GameMenu>().ExitGames();
        Host.Press(KeyCode.Escape);
        Find("GameMenu").GetComponent<GameMenu>().ExitGames();
        Assert.Equal(3, Count("LorroFenAdManager.ShowExit True"));
        // Starting loads scene 2 and plays the camera's audio once.
        Run("click GameMenu/Start");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Count("AudioSource.Play Camera"));
    }

    [Fact]
    public void AboutPanelShowsVersionAndHandsOffContacts()
    {
        Load(1);
        // Each contact button only hands off, so the checks look for the reports of the URL opener
        // and the ad manager rather than any change in the scene.
        Run("click GameMenu/AboutUs", "click AboutUsPanel/WeChat", "click AboutUsPanel/QQ", "click AboutUsPanel/Email", "click AboutUsPanel/Phone");
        Assert.Contains("text \"1.0\"", Show("AboutUsPanel/Version"));
        Assert.Contains("Application.OpenURL http://jump.example/WeChat/", Output);
        Assert.Contains("LorroFenAdManager.SkipQQ 10000000", Output);
        Assert.Contains("LorroFenAdManager.OpenEmail", Output);
        Assert.Contains("LorroFenAdManager.CallPhone 000000000000", Output);
        Run("click AboutUsPanel/Back");
        Assert.StartsWith("AboutUsPanel: inactive", Show("AboutUsPanel"));
    }

    [Fact]
    public void ShopDialogHidesAndShows()
    {
        // Host.Load without the usual wait checks that ShopDialog.instance already points at the
        // scene's dialog before any frame runs.
        Host.Load(1);
        Assert.Same(Find("ShopDialog").GetComponent<ShopDialog>(), ShopDialog.instance);
        Run("wait 0.1", "click ShopDialog/_btnHide");
        Assert.StartsWith("ShopDialog: inactive", Show("ShopDialog"));
        Run("click GameMenu/Shop");
        Assert.StartsWith("ShopDialog: active", Show("ShopDialog"));
        // Hiding and showing again must keep the same instance.
        Assert.Same(Find("ShopDialog").GetComponent<ShopDialog>(), ShopDialog.instance);
    }

    [Fact]
    public void GarageShowsOneCarAndBuysIt()
    {
        Load(1);
        Assert.Contains("text \"8000\"", Show("Garage/Coins"));
        // The first car has no Left button; one Right click then shows Car1 and no other car.
        Assert.StartsWith("Left: inactive", Show("Garage/Left"));
        Run("click Garage/Right");
        Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => Find("CarMananger/Car" + i).activeSelf));
        // Car1 costs 5000, and while it is locked, Start and Upgrade stay disabled.
        Assert.Contains("text \"5000\"", Show("Garage/Price"));
        Assert.Contains("interactable False", Show("Garage/Start"));
        Assert.Contains("interactable False", Show("Garage/Upgrade"));
        Run("click Garage/Lock/Buy");
        // Buying stores 3 and takes the price: 8000 − 5000 = 3000.
        Assert.Equal(3, PlayerPrefs.GetInt("Car1"));
        Assert.Contains("text \"3000\"", Show("Garage/Coins"));
        Assert.StartsWith("Lock: inactive", Show("Garage/Lock"));
        Run("click Garage/Right");
        // Car2 is the last car, so Right hides there.
        Assert.StartsWith("Right: inactive", Show("Garage/Right"));
        Run("click Garage/Left", "click Garage/Start");
        // Start stores the chosen index in MyCar before loading scene 2.
        Assert.Equal(1, PlayerPrefs.GetInt("MyCar"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void GarageCarsSpinAroundTheirParent()
    {
        Load(1);
        Run("move CarMananger/Car0 2 0 0", "wait 0.5");
        Vector3 place = Find("CarMananger/Car0").transform.position;
        // The car moved to (2, 0, 0) must leave x = 2 within 0.5 s while its distance from the
        // origin stays 2, so it turns around rather than drifting.
        Assert.NotEqual(2, place.x, 2);
        Assert.Equal(2, place.magnitude, 3);
    }

    [Fact]
    public void LevelStartPlacesCarAndFinish()
    {
        Level(3);
        // PlayedLevel stores level numbers, each followed by a comma.
        Assert.Equal("3,", PlayerPrefs.GetString("PlayedLevel"));
        Transform car = Find("Car").transform;
        // The expected positions put the car at x = 1000 times the level, here 3000, and the
        // finish 800 further along z.
        Assert.Equal("(3000, 400, 0)", car.position.ToString());
        Assert.Equal("(3000, 400, 800)", Find("Cube").transform.position.ToString());
        // Both the gas control's StopCheck and the second camera follower are wired to the new
        // car, the follower to its second child.
        Assert.Same(car, Find("ControlUI/Control_Gas").GetComponent<StopCheck>().target);
        Assert.Same(car.GetChild(1), Camera.main.GetComponent<CamSmoothFollow_2>().target);
    }

    [Fact]
    public void CameraButtonCyclesAndTheCameraFollows()
    {
        Level(1);
        GameObject camera = Find("MainCamera");
        Run("click ControlUI/Camera");
        // One click moves from the first follower to the second, and two more come back to the
        // first, so the button cycles through three.
        Assert.Equal(new[] { false, true, false }, new Behaviour[] { camera.GetComponent<CamSmoothFollow>(), camera.GetComponent<CamSmoothFollow_2>(), camera.GetComponent<CamSmoothFollow_3>() }.Select(c => c.enabled));
        Run("click ControlUI/Camera", "click ControlUI/Camera");
        Assert.True(camera.GetComponent<CamSmoothFollow>().enabled);
        Run("wait 3");
        // After 3 s the first follower holds the camera at (1000, 403, -8), 3 above the level-1
        // car's start height and 8 back along z, within rounding to whole units.
        Assert.Equal(0, (camera.transform.position - new Vector3(1000, 403, -8)).magnitude, 0);
    }

    [Fact]
    public void EscapePausesAndContinues()
    {
        Level(1);
        Run("key Escape");
        Assert.StartsWith("PanelBack: active", Show("PanelBack"));
        // Pausing drops timeScale to 0.01 rather than 0 and shows one "pause" interstitial.
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal(1, Count("LorroFenAdManager.ShowInterstitial pause"));
        Run("key Escape");
        Assert.StartsWith("PanelBack: inactive", Show("PanelBack"));
        Run("click ControlUI/Pause", "click PanelBack/Continue");
        Assert.Equal(1f, Time.timeScale);
        Assert.StartsWith("PanelBack: inactive", Show("PanelBack"));
    }

    [Fact]
    public void CrashesFillTheLifeSliderAndFailAtTwenty()
    {
        Level(1);
        Run("pref tempCrash 5", "wait 0.1");
        // The life slider is expected to show 20 minus the crash count, 20 − 5 = 15; at 20 crashes
        // the level fails.
        Assert.Equal(15, Find("ControlUI/Life").GetComponent<Slider>().value);
        Run("pref tempCrash 20", "wait 0.1");
        Assert.StartsWith("PanelFailed: active", Show("PanelFailed"));
    }

    [Fact]
    public void FallingBelowTheLevelsHeightFails()
    {
        Level(5);
        // Level 5's fall limit lies between 270 and 271: 271 keeps the level going, while 270
        // fails it at once with no wait.
        Run("move Car 5000 271 0");
        Assert.StartsWith("PanelFailed: inactive", Show("PanelFailed"));
        Run("move Car 5000 270 0");
        Assert.StartsWith("PanelFailed: active", Show("PanelFailed"));
    }

    [Fact]
    public void FinishPaysUnlocksAndSavesTheBestTime()
    {
        Level(1);
        // After the 2 s wait the best time for level 1 is saved as 2. The win pays 500 coins from
        // the starting 0 and raises LevelCount to 2.
        Run("wait 2", "trigger Cube");
        Assert.Equal(500, PlayerPrefs.GetInt("MyCoins"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCount"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelRecord1"));
        Assert.StartsWith("PanelSucess: active", Show("PanelSucess"));
        Assert.Equal(1, Count("LorroFenAdManager.ShowInterstitial end"));
        Assert.Equal(1, Count("LorroFenAdManager.FinishLevel 1"));
    }

    [Fact]
    public void FailShowsThePanelOnce()
    {
        Level(2);
        // The car stays low for 0.5 s of frames, yet the failure must report only once to the ad
        // manager and once as a failed level.
        Run("move Car 2000 10 0", "wait 0.5");
        Assert.StartsWith("PanelFailed: active", Show("PanelFailed"));
        Assert.Equal(1, Count("LorroFenAdManager.ShowInterstitial end"));
        Assert.Equal(1, Count("LorroFenAdManager.FailLevel 2"));
    }

    [Fact]
    public void PanelButtonsLoadTheNextLevelTheSameOrTheMenu()
    {
        Level(4);
        Run("trigger Cube", "click PanelSucess/Next");
        // Next raises ToLevel from 4 to 5 and loads scene 3. Retry stays there, Yes returns to
        // scene 2 with timeScale reset to 1, and Exit goes back to the menu.
        Assert.Equal((3, 5), (Application.loadedLevel, PlayerPrefs.GetInt("ToLevel")));
        Run("key Escape", "click PanelBack/Retry");
        Assert.Equal(3, Application.loadedLevel);
        Run("key Escape", "click PanelBack/Yes");
        Assert.Equal((2, 1f), (Application.loadedLevel, Time.timeScale));
        Run("key Escape", "click PanelBack/Exit");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ReviveBringsTheCarBackStill()
    {
        Level(1);
        // The upward velocity is set so that the revive can be seen to zero it.
        Find("Car").GetComponent<Rigidbody>().velocity = Vector3.up;
        Run("pref tempCrash 20", "move Car 1000 50 0", "click PanelFailed/Revive");
        Assert.StartsWith("PanelFailed: inactive", Show("PanelFailed"));
        Assert.Equal(0, PlayerPrefs.GetInt("tempCrash"));
        // The revived car waits inactive at the level's start with tempCrash cleared. It becomes
        // active within 0.2 s without failing again, and CanResurgence is then false.
        Assert.Equal("Car: inactive at (1000, 400, 0)", Show("Car"));
        Assert.Equal(Vector3.zero, Find("Car").GetComponent<Rigidbody>().velocity);
        Run("wait 0.2");
        Assert.StartsWith("Car: active", Show("Car"));
        Assert.StartsWith("PanelFailed: inactive", Show("PanelFailed"));
        Assert.False(PlayerData.Instance.CanResurgence);
    }
}
