/*
 * Builds each scene in code and registers it by build index for Host.Load, which clears the
 * objects, runs the builder, then wakes the active scripts in the order they were made. Builders
 * fill the fields that scripts read and add each button's listener before any Awake or Start runs.
 * Objects left inactive keep their Awake until they are set active. The names given here are what
 * Find and Program's commands use to look objects up.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the scenes: builds each scene's objects in code, with the fields and the
/// button wiring that its scene file would hold.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index 0 is what Main loads first; indexes 2 and 3 both build the same level, so loading
    /// either gives identical objects.
    /// </summary>
    public static void Install() => Host.Scenes = new Action[] { Splash, Menu, Level, Level };

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.parent = parent.transform;
        // An inactive object is skipped by Host.Wake, so its scripts' Awake waits until
        // SetActive(true) wakes them.
        if (!active)
            made.SetActive(false);
        return made;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static Button Button(string name, GameObject parent, Action click)
    {
        Button button = Add<Button>(name, parent);
        // Button.Click calls these listeners only while the button is interactable and its object
        // is active in the hierarchy.
        button.onClick.AddListener(click);
        return button;
    }

    static void Splash() => Make("FirstIn").AddComponent<FirstIn>();

    static void Menu()
    {
        // Built first, so the first run's coins and cars are saved before the garage reads them.
        MainScenceDialog dialog = Make("MainScenceDialog").AddComponent<MainScenceDialog>();
        Button("Back", dialog.gameObject, dialog.Back);
        Button("Exit", dialog.gameObject, dialog.ExitGame);

        GameMenu menu = Make("GameMenu").AddComponent<GameMenu>();
        // Made inactive, so AboutAsPanel's Awake waits until the panel is shown.
        AboutAsPanel about = Make("AboutUsPanel", null, false).AddComponent<AboutAsPanel>();
        about.textVersion = Add<Text>("Version", about.gameObject);
        about._lorroFenButton = Button("WeChat", about.gameObject, about.OnClick_lorroFenButton);
        about._qqButton = Button("QQ", about.gameObject, about.OnClick_qqButtonn);
        about._emailButton = Button("Email", about.gameObject, about.OnClick_emailButton);
        about._phoneButton = Button("Phone", about.gameObject, about.OnClick_phoneButton);
        about._backButton = Button("Back", about.gameObject, about.OnClick_backButton);
        Button("Start", menu.gameObject, menu.StartLevel);
        menu._btnExit = Button("Exit", menu.gameObject, menu.ExitGame);
        menu._btnAboutUs = about._btnAboutUs = Button("AboutUs", menu.gameObject, menu.OnClick_btnAboutUs);
        menu._aboutUsPanel = about.gameObject;

        Add<Button>("_btnHide", Make("ShopDialog").AddComponent<ShopDialog>().gameObject);
        // The lambda reads ShopDialog.instance when clicked, not while the scene is built.
        Button("Shop", menu.gameObject, () => ShopDialog.instance.Show());
        Make("Camera").AddComponent<AudioSource>();

        CarMananger cars = Make("CarMananger").AddComponent<CarMananger>();
        // Prices go by the same index as the cars below: Car0 costs 0, Car1 5000 and Car2 20000.
        cars.CarMoney = new[] { 0, 5000, 20000 };
        // Only Car0 starts active, so Car1 and Car2 miss the load's Awake.
        for (int i = 0; i < 3; i++)
            Make("Car" + i, cars.gameObject, i == 0).AddComponent<CarRoat>().RoatSpeed = 1;
        GameObject garage = Make("Garage");
        cars.MyCoins = Add<Text>("Coins", garage);
        cars.CarSellMoney = Add<Text>("Price", garage);
        cars.Left = Button("Left", garage, cars.OnPreButtonClick);
        // Left starts hidden, and a click on an inactive button does nothing.
        cars.Left.gameObject.SetActive(false);
        cars.Right = Button("Right", garage, cars.OnNextButtonClick);
        cars.UpGrade = Add<Button>("Upgrade", garage);
        cars.StartGame = Button("Start", garage, cars.OnOkButtonClick);
        cars.Lock = Make("Lock", garage);
        // Buy sits under Lock, so hiding Lock also makes Buy unclickable.
        cars.BuyButton = Button("Buy", cars.Lock, cars.BuyCarBtnClick);
        cars.TiShiPanel = Make("TiShiPanel", garage, false);
        cars.TiShiText = Add<Text>("Text", cars.TiShiPanel);
    }

    static void Level()
    {
        GameObject settings = Make("GAME_SETTINGS");
        CarToPoint level = settings.AddComponent<CarToPoint>();
        settings.AddComponent<GameManager>();
        level.TotalLevelCount = 20;

        GameObject car = Make("Car");
        car.transform.position = new Vector3(0, 400, 0);
        car.AddComponent<CarState>();
        car.AddComponent<ResurgenceDate>();
        car.AddComponent<Rigidbody>();
        // The trigger command passes this Collider, found by the name Car, to OnTriggerEnter.
        car.AddComponent<Collider>();
        // These are set after the car's own position, so they are world positions; moving the car
        // later carries both along.
        Make("Low", car).transform.position = new Vector3(0, 401, -2);
        Make("Behind", car).transform.position = new Vector3(0, 402, -4);
        level.Car = new[] { car };
        level.Cube = Make("Cube");
        level.Cube.AddComponent<FinishPoint>();

        GameObject points = Make("LevelPoints");
        for (int i = 1; i <= 20; i++)
        {
            GameObject point = Make("Level_" + i, points);
            // Level i starts at (i·1000, 400, 0) and finishes 800 further along z; Level_3, for
            // one, runs from (3000, 400, 0) to (3000, 400, 800).
            Make("StartPoint", point).transform.position = new Vector3(i * 1000, 400, 0);
            Make("FinishPoint", point).transform.position = new Vector3(i * 1000, 400, 800);
        }

        GameObject controls = Make("ControlUI");
        Add<StopCheck>("Control_Gas", controls);
        level.carLife = Add<Slider>("Life", controls);
        Button("Pause", controls, level.Pause);
        GameObject camera = Make("MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CamSmoothFollow>();
        // Host.Step skips disabled scripts, so only CamSmoothFollow moves the camera until another
        // is enabled.
        camera.AddComponent<CamSmoothFollow_2>().enabled = false;
        camera.AddComponent<CamSmoothFollow_3>().enabled = false;
        // CameraManager is added inside the argument, and its OnPressClick becomes the Camera
        // button's listener.
        Button("Camera", controls, camera.AddComponent<CameraManager>().OnPressClick);

        level.panelFailed = Make("PanelFailed");
        level.resurgeneButton = Button("Revive", level.panelFailed, level.ResurrctionCar);
        level.panelSucess = Make("PanelSucess");
        Button("Next", level.panelSucess, level.Next);
        level.PanelBack = Make("PanelBack", null, false);
        Button("Continue", level.PanelBack, level.Continue);
        Button("Yes", level.PanelBack, level.Yes);
        foreach (GameObject panel in new[] { level.panelFailed, level.panelSucess, level.PanelBack })
        {
            // Each panel gets its own Retry and Exit, all wired to the same two level methods.
            Button("Retry", panel, level.Retry);
            Button("Exit", panel, level.ExitToStart);
        }
    }
}
