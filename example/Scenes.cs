/*
 * Builds each scene's objects in code. Register ties scene names to builder methods, and each
 * builder creates GameObjects, adds components and fills the fields and button listeners that the
 * scripts read. Helpers share the repeated work: Obj creates and parents an object with
 * components, UI adds a sized RectTransform, Label and ButtonTo add a Text or a Button wired to a
 * method by name, and Shape places a box collider with materials. BuildMain links the menu windows
 * and the car and level choosers to GameUIManager. BuildLevel hands PlayerInit templates for the
 * cars, controls and camera made through EngineHost.Prefab, and lays out the parking bay, hazards
 * and level windows.
 */
using System;
using EVP;
using SolvoVik;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scene files' part: each builder creates one scene's objects with the inspector's references
/// and button wiring.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene("SplashScene", BuildSplash);
        EngineHost.RegisterScene("LoadingScene", BuildLoading);
        EngineHost.RegisterScene("MainScene", BuildMain);
        // Level names carry a two-digit number from 1 to levelCount, so 3 gives "Level_Test03";
        // every level uses BuildLevel and so gets the same layout.
        for (int i = 1; i <= LevelInfo.levelCount; i++)
        {
            EngineHost.RegisterScene("Level_Test" + i.ToString("00"), BuildLevel);
        }
    }

    /// <summary>
    /// A null parent leaves the object at the root; components are added in the order given.
    /// </summary>
    static GameObject Obj(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the local values rather than the world ones, so a localPosition
            // set afterwards is relative to the parent.
            go.transform.SetParent(parent, false);
        }
        for (int i = 0; i < components.Length; i++)
        {
            go.AddComponent(components[i]);
        }
        return go;
    }

    static GameObject UI(string name, Transform parent, float width, float height, params Type[] components)
    {
        // Obj adds the RectTransform first, so the cast of go.transform on the next line holds;
        // the other components come after it.
        GameObject go = Obj(name, parent, typeof(RectTransform));
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
        for (int i = 0; i < components.Length; i++)
        {
            go.AddComponent(components[i]);
        }
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        // Every label is 100 by 40 and starts with the given text.
        Text label = UI(name, parent, 100, 40).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button ButtonTo(string name, Transform parent, UnityEngine.Object target, string method)
    {
        Button button = UI(name, parent, 100, 40).AddComponent<Button>();
        if (target != null)
        {
            // Adds a persistent listener that calls the named method on target when onClick is
            // invoked; with a null target the button gets no listener here.
            button.onClick.AddPersistentListener(target, method);
        }
        return button;
    }

    static GameObject Shape(string name, Transform parent, Vector3 position, bool trigger, params Material[] materials)
    {
        // The BoxCollider is the Collider that GetComponent finds below, so isTrigger is set on
        // it.
        GameObject go = Obj(name, parent, typeof(MeshRenderer), typeof(BoxCollider));
        go.transform.localPosition = position;
        go.GetComponent<Collider>().isTrigger = trigger;
        // The materials go into the renderer's slots in the order given; ParkingPlace is the one
        // shape that gets two.
        go.GetComponent<MeshRenderer>().sharedMaterials = materials;
        return go;
    }

    static void BuildSplash()
    {
        SystemInit init = Obj("SystemInit", null).AddComponent<SystemInit>();
        // Both logos are children of SystemInit, so they move and activate with it.
        init.DefaultLogo = Obj("DefaultLogo", init.transform);
        init.MISATRALogo = Obj("MISATRALogo", init.transform);
    }

    static void BuildLoading()
    {
        Obj("LoadingManager", null, typeof(LoadingManager));
    }

    static void BuildMain()
    {
        // Canvas at the 960 by 640 resolution that Host sets. GameUIManager is added after the
        // other components and then filled in through the ui reference.
        GameObject canvas = UI("Canvas-MainScene", null, 960, 640, typeof(CanvasScaler), typeof(ScreenAdaptation), typeof(MainSceneUIManager));
        GameUIManager ui = canvas.AddComponent<GameUIManager>();
        // The background image is also handed to the car chooser as its RawImage_BG.
        GameObject background = UI("RawImage_BG", canvas.transform, 960, 640, typeof(Image));

        ui.windowsMain = UI("Window-Main", canvas.transform, 960, 640);
        // Start and Setting call GameUIManager methods by name; Quit has no Button, only
        // NGUI_CoverQuit.
        ButtonTo("Start", ui.windowsMain.transform, ui, "ShowChooseCarScene");
        ButtonTo("Setting", ui.windowsMain.transform, ui, "ShowSetting");
        UI("Quit", ui.windowsMain.transform, 100, 40, typeof(NGUI_CoverQuit));

        ui.windowsSetup = UI("Window-Setting", canvas.transform, 600, 400);
        MusicChange musicChange = ui.windowsSetup.AddComponent<MusicChange>();
        // The texts array holds On first and then Off, each being the Text on the button itself.
        musicChange.texts = new Text[] { MusicButton("On", musicChange, true), MusicButton("Off", musicChange, false) };
        ButtonTo("Close", ui.windowsSetup.transform, ui, "HideSetting");

        GameObject cars = Obj("CarManagerToChoose", null);
        CarManagerToChoose carManager = cars.AddComponent<CarManagerToChoose>();
        // The three choosable cars sit under one root outside the canvas, in the same order as the
        // UseCar enum.
        carManager.Cars = new Transform[] { Obj("Pickup", cars.transform).transform, Obj("Hummer", cars.transform).transform, Obj("SUV", cars.transform).transform };
        ChoiseCarCamera carCamera = Obj("ChoiseCarCamera", null, typeof(Camera)).AddComponent<ChoiseCarCamera>();
        // The choose-car camera targets that root rather than a single car.
        carCamera.target = cars.transform;

        GameObject chooseWindow = UI("Window-ChooseCar", canvas.transform, 960, 640);
        ChooseCarUIManager chooser = chooseWindow.AddComponent<ChooseCarUIManager>();
        ui._chooseCarUImanager = chooser;
        chooser.RawImage_BG = background;
        chooser.carManagerToChoose = carManager;
        chooser.choiseCarCamera = carCamera;
        chooser.Return = ButtonTo("Return", chooseWindow.transform, ui, "ShowMainScene");
        // Lost, Next and buy get no listener here; their scripts reach them through these fields.
        chooser.Lost = ButtonTo("Lost", chooseWindow.transform, null, null);
        chooser.Next = ButtonTo("Next", chooseWindow.transform, null, null);
        GameObject info = UI("Image", chooseWindow.transform, 300, 400);
        ChooseCarInformation carInfo = info.AddComponent<ChooseCarInformation>();
        chooser.chooseCarInfomation = carInfo;
        // Three stat bars whose Scrollbar size the screen command prints as size=.
        carInfo.speedBar = UI("Speed", info.transform, 200, 20).AddComponent<Scrollbar>();
        carInfo.powerBar = UI("Power", info.transform, 200, 20).AddComponent<Scrollbar>();
        carInfo.handlingBar = UI("Handling", info.transform, 200, 20).AddComponent<Scrollbar>();
        carInfo.play = ButtonTo("play", info.transform, ui, "ShowLevelSelectScene");
        carInfo.buy = ButtonTo("buy", info.transform, null, null);
        carInfo.Lock = UI("Lock", info.transform, 40, 40).AddComponent<Image>();

        GameObject levelWindow = UI("Window-LevelSelect", canvas.transform, 960, 640);
        ui._levelSelect = levelWindow.AddComponent<LevelSelect>();
        GameObject panel = UI("LevelPanel", levelWindow.transform, 800, 400, typeof(DragPanel));
        // The level panel is set to horizontal dragging.
        panel.GetComponent<DragPanel>().dragDirection = DragScreenDirection.Horizontal;
        LevelPanel levelPanel = panel.AddComponent<LevelPanel>();
        ui._levelSelect.levelPanel = levelPanel;
        LevelPage page = UI("LevelPage", panel.transform, 800, 400).AddComponent<LevelPage>();
        // One page holding one level item, so both arrays have exactly one element.
        levelPanel.levelPages = new LevelPage[] { page };
        GameObject item = UI("LevelItem", page.transform, 100, 100, typeof(Button));
        LevelUnLock unLock = item.AddComponent<LevelUnLock>();
        unLock.levelText = Label("Text", item.transform, "");
        // Three star images, named Star1 to Star3, in that order.
        unLock.starSprite = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            unLock.starSprite[i] = UI("Star" + (i + 1), item.transform, 20, 20).AddComponent<Image>();
        }
        unLock.LockSprite = UI("Lock", item.transform, 40, 40).AddComponent<Image>();
        unLock.ReliveSprite = UI("Video", item.transform, 40, 40).AddComponent<Image>();
        // LevelItem is added after LevelUnLock and pointed at it, and the next line fetches this
        // same LevelItem for the page.
        item.AddComponent<LevelItem>().unLockedItem = unLock;
        page.currentPageShowLevels = new LevelItem[] { item.GetComponent<LevelItem>() };
        PageSelect pages = UI("PageSelect", levelWindow.transform, 200, 40).AddComponent<PageSelect>();
        ui._levelSelect.pageSelect = pages;
        PageButton pageButton = UI("PageButton", pages.transform, 40, 40, typeof(Button)).AddComponent<PageButton>();
        pageButton.numberText = Label("Text", pageButton.transform, "");
        pages.pageButtons = new PageButton[] { pageButton };
        // Last and Next page through the levels via LevelSelect; Back returns to the car chooser.
        ButtonTo("Last", levelWindow.transform, ui._levelSelect, "ShowLastPage");
        ButtonTo("Next", levelWindow.transform, ui._levelSelect, "ShowNextPage");
        ButtonTo("Back", levelWindow.transform, ui, "ShowChooseCarScene");

        // Event system, purchase callback and touch input are added as root objects outside the
        // canvas.
        Obj("EventSystem", null, typeof(EventSystem));
        Obj("IOSPurchaseCallBack", null, typeof(IOSPurchaseCallBack));
        Obj("EasyTouch", null, typeof(EasyTouch));
    }

    static Text MusicButton(string name, MusicChange musicChange, bool isOpen)
    {
        Button button = ButtonTo(name, musicChange.transform, null, null);
        // The only listener calls OnChange with this button's isOpen value, true for On and false
        // for Off.
        button.onClick.AddPersistentListener(musicChange, "OnChange", isOpen);
        button.gameObject.AddComponent<MusicChangeButton>().isOpen = isOpen;
        // The Text is added to the button object itself, not to a child label.
        return button.gameObject.AddComponent<Text>();
    }

    static void BuildLevel()
    {
        // green and red are copied from plain before their colours are set, so plain keeps its own
        // colour.
        Material plain = new Material();
        Material green = new Material(plain);
        Material red = new Material(plain);
        red.color = Color.red;
        green.color = Color.green;

        PlayerInit playerInit = Obj("PlayerInit", null).AddComponent<PlayerInit>();
        playerInit.PlayerCarPos = Obj("PlayerCarPos", playerInit.transform).transform;
        // Three car templates, in UseCar order, each with the plain material on its markers.
        playerInit.PlayerCarPrefabs = new Transform[] { Car("Pickup", plain), Car("Hummer", plain), Car("SUV", plain) };
        // The follow camera and the control overlay are made as templates and stored on
        // PlayerInit.
        playerInit.FollowCameraPrefab = EngineHost.Prefab(Obj("FollowCamera", null, typeof(Camera), typeof(FollowCamera))).transform;
        playerInit.PlayerControllerPrefab = Controls();

        GameObject manager = Obj("GameSceneManager", null);
        GameSceneManager game = manager.AddComponent<GameSceneManager>();
        // The four level windows are children of GameSceneManager, and each button calls one of
        // its methods by name.
        game.hudWindow = UI("HUD", manager.transform, 960, 640);
        ButtonTo("Pause", game.hudWindow.transform, game, "ShowPauseUI");
        ButtonTo("View", game.hudWindow.transform, game, "OnViewClick");
        ImageSpeedometer speedometer = UI("Speedometer", game.hudWindow.transform, 100, 100).AddComponent<ImageSpeedometer>();
        speedometer.pointer = UI("Pointer", speedometer.transform, 10, 50).AddComponent<Image>();
        game.passWindow = UI("PassWindow", manager.transform, 600, 400);
        ButtonTo("Next", game.passWindow.transform, game, "OnNextClick");
        ButtonTo("Restart", game.passWindow.transform, game, "OnRestartClick");
        ButtonTo("Menu", game.passWindow.transform, game, "OnMenuClick");
        game.reliveWindow = UI("ReliveWindow", manager.transform, 600, 400);
        game.reliveText = Label("Cause", game.reliveWindow.transform, "");
        ButtonTo("Relive", game.reliveWindow.transform, game, "OnReliveClick");
        ButtonTo("Restart", game.reliveWindow.transform, game, "OnRestartClick");
        ButtonTo("Menu", game.reliveWindow.transform, game, "OnMenuClick");
        game.pauseWindow = UI("PauseWindow", manager.transform, 600, 400);
        ButtonTo("Resume", game.pauseWindow.transform, game, "OnResumeClick");
        ButtonTo("Restart", game.pauseWindow.transform, game, "OnRestartClick");
        ButtonTo("Menu", game.pauseWindow.transform, game, "OnMenuClick");
        // The three pop-ups start inactive, so only the HUD shows when the level begins.
        game.passWindow.SetActive(false);
        game.reliveWindow.SetActive(false);
        game.pauseWindow.SetActive(false);

        // The bay sits at z 30; all its parts below are placed at local zero, so they share its
        // centre.
        GameObject bay = Obj("Bay", null, typeof(PreciseParkingSpace));
        bay.transform.position = new Vector3(0, 0, 30);
        // One trigger border per name, each given green and red materials to switch between.
        string[] borders = { "center", "left", "right", "forward", "rear" };
        for (int i = 0; i < borders.Length; i++)
        {
            ParkingSpaceBorder border = Shape(borders[i], bay.transform, Vector3.zero, true, plain).AddComponent<ParkingSpaceBorder>();
            border.auto_Material = green;
            border.red_Material = red;
        }
        // The parking place gets two material slots and the ParkingPlace layer.
        GameObject place = Shape("ParkingPlace", bay.transform, Vector3.zero, true, plain, new Material(plain));
        place.layer = LayerMask.NameToLayer("ParkingPlace");
        place.AddComponent<ParkingPlace>();
        Parking parking = Obj("Parking", bay.transform).AddComponent<Parking>();
        parking.mmove1 = green;
        parking.mmove2 = red;
        // Move is a trigger child of Parking, which has green and red as its two materials.
        parking.move = Shape("Move", parking.transform, Vector3.zero, true, plain).transform;
        Shape("ParkingBorder", bay.transform, Vector3.zero, true, plain).AddComponent<ParkingBorder>();

        // The wall at x 20 is a solid collider, not a trigger, and carries EndTrigger.
        Shape("Wall", null, new Vector3(20, 0, 0), false, plain).AddComponent<EndTrigger>();
        GameObject animal = Shape("Animal", null, new Vector3(-20, 0, 10), true, plain);
        animal.AddComponent<Animation>();
        animal.AddComponent<AudioSource>();
        animal.AddComponent<Animal>();
        // Landmine trigger at (-10, 0, 20) whose Effect is an explosion template with an
        // AudioSource.
        LandmineTrigger mine = Shape("Landmine", null, new Vector3(-10, 0, 20), true, plain).AddComponent<LandmineTrigger>();
        mine.Effect = EngineHost.Prefab(Obj("Explosion", null, typeof(AudioSource)));
        StoneManager stones = Obj("StoneManager", null).AddComponent<StoneManager>();
        // The stones' spawn point is 10 units up, at (10, 10, 20).
        Obj("StonePos", stones.transform).transform.position = new Vector3(10, 10, 20);
        stones.StonePrefab = EngineHost.Prefab(Shape("Stone", null, Vector3.zero, false, plain)).transform;
        // EndTrigger is added to the stone template after Prefab returns it.
        stones.StonePrefab.gameObject.AddComponent<EndTrigger>();
        // The water trigger at z -20 is told apart by its Water layer rather than by a script.
        Shape("Water", null, new Vector3(0, 0, -20), true, plain).layer = LayerMask.NameToLayer("Water");
        // The finish trigger at z 60 lies beyond the bay at z 30.
        Shape("Finish", null, new Vector3(0, 0, 60), true, plain).AddComponent<FinishTrigger>();
        Obj("WeaponSystemManager", null, typeof(ObjectPoolManager), typeof(WeaponSystemManager));
        Shape("SpriteSheet", null, new Vector3(0, 5, 60), false, plain).AddComponent<AnimatedTextures>();
        Shape("ScrollingSurface", null, new Vector3(0, 0, 45), false, plain).AddComponent<MyAnimatedTextures>();
        // The level scene gets its own EasyTouch object, as the main scene does.
        Obj("EasyTouch", null, typeof(EasyTouch));
    }

    static Transform Car(string name, Material material)
    {
        GameObject car = Obj(name, null, typeof(Rigidbody), typeof(BoxCollider));
        // The car body and every marker below share the Player layer.
        car.layer = LayerMask.NameToLayer("Player");
        Obj("CameraTarget", car.transform).transform.localPosition = new Vector3(0, 1, 0);
        // The camera target sits 1 unit above the car's origin; the in-car camera position sits at
        // (-0.4, 1.2, 0.2).
        Obj("CarInCameraPos", car.transform).transform.localPosition = new Vector3(-0.4f, 1.2f, 0.2f);
        VehicleInit init = car.AddComponent<VehicleInit>();
        init.ManBody = Obj("ManBody", car.transform);
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleAudio>();
        VehicleMobileInput input = car.AddComponent<VehicleMobileInput>();
        input.wheelSteer = Obj("SteeringWheel", car.transform).transform;
        input.BrakeLights = Obj("BrakeLights", car.transform).transform;
        input.FromtLights = Obj("ReverseLights", car.transform).transform;
        car.AddComponent<VehicleEnvironmentManager>();
        car.AddComponent<PlayerCarTriggers>();
        // Four corner points at x ±1 and z ±2, marking a 2 by 4 footprint; the markers are named
        // Marker1 to Marker4 in that order.
        Vector3[] corners = { new Vector3(-1, 0, 2), new Vector3(1, 0, 2), new Vector3(-1, 0, -2), new Vector3(1, 0, -2) };
        for (int i = 0; i < corners.Length; i++)
        {
            GameObject marker = Shape("Marker" + (i + 1), car.transform, corners[i], true, material);
            marker.layer = car.layer;
            marker.AddComponent<ParkingPixel>();
        }
        // Returns the template's transform, which goes into PlayerInit's car array.
        return EngineHost.Prefab(car).transform;
    }

    static Transform Controls()
    {
        GameObject controls = UI("PlayerControllers", null, 960, 640);
        PlayerCarController controller = controls.AddComponent<PlayerCarController>();
        // The control widgets are children of one full-screen UI root and fill
        // PlayerCarController's fields.
        controller.carWheel = UI("MyCarWheel", controls.transform, 200, 200).AddComponent<MyCarWheel>();
        controller.carBrake = UI("MyCarBrake", controls.transform, 100, 100).AddComponent<MyCarBrake>();
        controller.carGear = UI("MyCarGear", controls.transform, 100, 200).AddComponent<MyCarGear>();
        controller.padelDrag = UI("MyCarPadel", controls.transform, 100, 200).AddComponent<MyPadelDrag>();
        return EngineHost.Prefab(controls).transform;
    }
}
