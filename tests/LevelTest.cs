/*
 * Plays level 1 through the host as a player would and checks each job of the level scene: the
 * saved car and its follow camera, driving with pedal, wheel, brake and gear, the camera's cockpit
 * view, orbit and pinch zoom, passes and the save they write, the fail causes with their delays
 * and the relive, pause and the scene buttons, water drag, and the border and marking materials.
 * Finger commands give a finger number, a screen point and, for a down, the control it lands on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level scene's jobs, driven through the host as a player would.
/// </summary>
public class LevelTest : GameTest
{
    const string Pedal = "PlayerControllers(Clone)/MyCarPadel";

    static GameSceneManager Game { get { return GameSceneManager.GetInstance(); } }
    static Transform Car { get { return PlayerInit.GetInstance().PlayerCarTransform; } }
    /// <summary>
    /// Signed: it turns negative once the car reverses.
    /// </summary>
    static float Speed { get { return GameController.Instance.VehicleController.speed; } }

    /// <summary>
    /// Counts root objects with the given name, where Find gives only one match, so a leftover
    /// second car or stone shows up.
    /// </summary>
    static int Count(string name)
    {
        int n = 0;
        foreach (GameObject root in EngineHost.RootObjects())
        {
            if (root.name == name)
            {
                n++;
            }
        }
        return n;
    }

    [Fact]
    public void LevelStartMakesTheSavedCarAtItsStartWithControlsAndFollowCamera()
    {
        // The choice is written to the save and the loaded save dropped, so the level has to read
        // the Hummer back from disk.
        GameSave.GetInstance()._gameInfo.useCar = UseCar.Hummer;
        GameSave.GetInstance().SaveGameInfo();
        NewSave();
        StartLevel(1);
        GameObject car = Find("Hummer(Clone)");
        Assert.NotNull(car);
        Assert.Null(Find("SUV(Clone)"));
        Assert.Equal(Find("PlayerInit/PlayerCarPos").transform.position, car.transform.position);
        FollowCamera camera = GameController.Instance.PlayerCamera;
        Assert.NotNull(camera);
        Assert.Same(car.transform.Find("CameraTarget"), camera.CurrentTarget);
        Assert.Same(Find(Pedal).GetComponent<MyPadelDrag>(), camera.myCarPadel);
        Assert.Same(car.GetComponent<EVP.VehicleController>(), GameController.Instance.VehicleController);
        Assert.Equal(4f, camera.distMinLimit);
        Assert.Equal(20f, camera.distMaxLimit);
    }

    [Fact]
    public void PedalGearBrakeAndWheelDriveTheCarAndControlsOffHoldItOnFullBrake()
    {
        StartLevel(1);
        Transform pointer = Find("GameSceneManager/HUD/Speedometer/Pointer").transform;
        // Finger 1 pushes the pedal 150 pixels up and is never lifted, so its throttle keeps
        // acting for the rest of the test.
        Do("down 1 900 300 " + Pedal, "move 1 900 150", "wait 1");
        Assert.True(Speed > 0);
        Assert.True(Car.position.z > 0);
        Assert.NotEqual(0f, pointer.localRotation.eulerAngles.z);

        float yaw = Car.eulerAngles.y;
        Do("down 2 200 200 PlayerControllers(Clone)/MyCarWheel", "move 2 300 200", "wait 0.5", "up 2");
        Assert.NotEqual(yaw, Car.eulerAngles.y);

        Do("down 3 700 100 PlayerControllers(Clone)/MyCarBrake", "wait 1");
        Assert.Equal(0f, Speed);
        Assert.True(Car.Find("BrakeLights").gameObject.activeSelf);
        Do("up 3");
        Assert.False(Car.Find("BrakeLights").gameObject.activeSelf);

        // Dragging the gear down 50 pixels and letting go selects reverse; with the pedal still
        // held the car then drives backwards.
        Do("down 4 800 400 PlayerControllers(Clone)/MyCarGear", "move 4 800 350", "up 4", "wait 1");
        Assert.True(Speed < 0);
        Assert.True(Car.Find("ReverseLights").gameObject.activeSelf);

        // Within a frame the vehicle gets full brake and no throttle, although finger 1 still
        // holds the pedal.
        PlayerCarController.GetInstance().SetControlEnable(false);
        Do("wait 0.1");
        Assert.Equal(1f, GameController.Instance.VehicleController.brakeInput);
        Assert.Equal(0f, GameController.Instance.VehicleController.throttleInput);
    }

    [Fact]
    public void ViewButtonTogglesCockpitAndSwipeOrbitsPinchZoomsWithinLimitsButControlFingersDoNot()
    {
        StartLevel(1);
        FollowCamera camera = GameController.Instance.PlayerCamera;
        Camera lens = camera.GetComponent<Camera>();
        GameObject man = Car.Find("ManBody").gameObject;
        Do("click GameSceneManager/HUD/View", "wait 0.1");
        Assert.Equal(0.1f, lens.nearClipPlane);
        Assert.Same(Car.Find("CarInCameraPos"), camera.transform.parent);
        Assert.False(man.activeSelf);
        Do("click GameSceneManager/HUD/View", "wait 0.1");
        Assert.Equal(0.3f, lens.nearClipPlane);
        Assert.Null(camera.transform.parent);
        Assert.True(man.activeSelf);

        // A swipe starting on any driving control must not orbit the camera, however far it
        // travels; the same swipe from empty screen does.
        foreach (string control in new string[] { "MyCarWheel", "MyCarBrake", "MyCarGear", "MyCarPadel" })
        {
            Do("down 1 500 300 PlayerControllers(Clone)/" + control, "move 1 520 300", "move 1 700 300", "up 1");
            Assert.Equal(0f, camera.rotationX);
        }
        Do("down 5 500 300", "move 5 520 300", "move 5 600 300", "up 5");
        Assert.NotEqual(0f, camera.rotationX);

        // Fingers 100 pixels apart spread to 1400 would zoom past the near limit, so distance
        // stops at 4; brought to 1 pixel apart it stops at the far limit of 20.
        Do("down 1 400 300", "down 2 500 300", "move 2 1800 300");
        Assert.Equal(4f, camera.distance);
        Do("move 2 401 300");
        Assert.Equal(20f, camera.distance);
    }

    [Fact]
    public void CarInTheBayHidesParkHereAndTheCentreAloneHeldOneSecondPassesAndUnlocksTheNextLevel()
    {
        StartLevel(1);
        MeshRenderer place = Find("Bay/ParkingPlace").GetComponent<MeshRenderer>();
        Assert.Equal(2, place.materials.Length);
        // A car on the place takes away one of its two material slots.
        Do("contact Bay/ParkingPlace");
        Assert.Single(place.materials);
        // 0.5 s on the centre is too short and 1.2 s passes, so the hold lies between them.
        Do("contact Bay/center", "wait 0.5");
        Assert.Equal(GameSceneState.Playing, Game.gameState);
        Do("wait 0.7");
        Assert.Equal(GameSceneState.Pass, Game.gameState);
        Assert.True(Shown("GameSceneManager/PassWindow"));
        Assert.False(Shown("GameSceneManager/HUD"));
        // A quick pass saves three stars, unlocks level 2 and leaves level 3 locked.
        NewSave();
        LevelData[] levels = GameSave.GetInstance()._levelInfo.levelDatas;
        Assert.Equal(3, levels[0].startGrade);
        Assert.Equal(LevelState.UnLock, levels[1].levelState);
        Assert.Equal(LevelState.Locked, levels[2].levelState);
    }

    [Fact]
    public void PassNeedsTheBayFacedAndNoEdgeAndTheFinishPassesToo()
    {
        StartLevel(1);
        // Turned 180 degrees the car faces away from the bay, and 1.5 s on the centre does not
        // pass.
        Car.rotation = Quaternion.Euler(0, 180, 0);
        Do("contact Bay/center", "wait 1.5");
        Assert.Equal(GameSceneState.Playing, Game.gameState);
        Do("leave Bay/center");
        Car.rotation = Quaternion.identity;
        // Touching the left edge during the hold keeps the level playing for a full second; only
        // after leaving it does 1.1 s bring the pass.
        Do("contact Bay/center", "wait 0.5", "contact Bay/left", "wait 1");
        Assert.Equal(GameSceneState.Playing, Game.gameState);
        Do("leave Bay/left", "wait 1.1");
        Assert.Equal(GameSceneState.Pass, Game.gameState);

        Do("click GameSceneManager/PassWindow/Restart", "wait 0.2", "contact Finish", "wait 1.1");
        Assert.Equal(GameSceneState.Pass, Game.gameState);
    }

    [Fact]
    public void WallRockAnimalAndMineFailWithTheirDelaysAndReliveRemakesTheCarAtTheStart()
    {
        StartLevel(1);
        Do("down 1 900 300 " + Pedal, "move 1 900 150", "wait 1", "up 1", "contact Wall", "wait 0.05");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        Assert.True(Game.isFail);
        Assert.Equal("FAILURE", Find("GameSceneManager/ReliveWindow/Cause").GetComponent<Text>().text);
        // Relive waits for XQVedio's callback_Success; the click alone keeps the level failed and
        // the window open.
        Do("click GameSceneManager/ReliveWindow/Relive");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        Assert.True(Shown("GameSceneManager/ReliveWindow"));
        XQPlugins.XQVedio.instance.callback_Success();
        Do("wait 0.1");
        Assert.Equal(GameSceneState.Playing, Game.gameState);
        Assert.False(Game.isFail);
        // The relived car is made again at its start, only one SUV(Clone) remains, and camera,
        // controls and HUD follow the new car.
        Assert.Equal(Find("PlayerInit/PlayerCarPos").transform.position, Car.position);
        Assert.Equal(1, Count("SUV(Clone)"));
        Assert.Same(Car.Find("CameraTarget"), GameController.Instance.PlayerCamera.CurrentTarget);
        Assert.True(PlayerCarController.GetInstance().controlEnbale);
        Assert.True(Shown("GameSceneManager/HUD"));
        Assert.False(Shown("GameSceneManager/ReliveWindow"));

        // A stone appears within 4.5 s; touching it fails the level within 5.5 s without a second
        // stone being made.
        Do("wait 4.5");
        Assert.Equal(1, Count("Stone(Clone)"));
        Do("contact Stone(Clone)", "wait 5.5");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        Assert.Equal(1, Count("Stone(Clone)"));

        // Each callback_Success relives the level so the next cause can fail it; the animal's
        // window comes between 0.9 and 1.1 s after contact.
        XQPlugins.XQVedio.instance.callback_Success();
        Do("wait 0.1", "contact Animal", "wait 0.9");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        Assert.False(Shown("GameSceneManager/ReliveWindow"));
        Do("wait 0.2");
        Assert.True(Shown("GameSceneManager/ReliveWindow"));

        XQPlugins.XQVedio.instance.callback_Success();
        // A landmine shows its explosion at once, and the relive window between 1.9 and 2.1 s
        // later.
        Do("wait 0.1", "contact Landmine");
        Assert.True(Shown("Explosion(Clone)"));
        Do("wait 1.9");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        Assert.False(Shown("GameSceneManager/ReliveWindow"));
        Do("wait 0.2");
        Assert.True(Shown("GameSceneManager/ReliveWindow"));
    }

    [Fact]
    public void PauseStopsTimeUntilResumeAndRestartNextAndMenuLoadTheirScenes()
    {
        StartLevel(1);
        // Pause is ignored once a fail has started, even before its window appears.
        Do("contact Landmine", "click GameSceneManager/HUD/Pause");
        Assert.Equal(GameSceneState.Fail, Game.gameState);
        Assert.False(Shown("GameSceneManager/PauseWindow"));
        Do("wait 2.1", "click GameSceneManager/ReliveWindow/Relive");
        XQPlugins.XQVedio.instance.callback_Success();
        Do("wait 0.1", "click GameSceneManager/HUD/Pause");
        Assert.Equal(GameSceneState.Pause, Game.gameState);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("GameSceneManager/PauseWindow"));
        Do("click GameSceneManager/PauseWindow/Resume");
        Assert.Equal(GameSceneState.Playing, Game.gameState);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("GameSceneManager/PauseWindow"));

        // Pedal and reverse gear are still held when back opens the pause window, so the restart
        // must clear both speed and gear.
        Do("down 1 900 300 " + Pedal, "move 1 900 200", "down 4 800 400 PlayerControllers(Clone)/MyCarGear", "move 4 800 350", "wait 1", "back");
        Assert.Equal(GameSceneState.Pause, Game.gameState);
        GameSceneManager first = Game;
        Do("click GameSceneManager/PauseWindow/Restart", "wait 0.2");
        Assert.Equal("Level_Test01", Application.loadedLevelName);
        // PlayerControlConfig.playerInput is static and outlives the reload, so its gear back at
        // Forword shows the restart reset it.
        Assert.NotSame(first, Game);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Speed);
        Assert.Equal(AutoMaticState.Forword, PlayerControlConfig.playerInput.TargetGear);

        Do("contact Bay/center", "wait 1.1", "back");
        Assert.Equal(GameSceneState.Pass, Game.gameState);
        Do("click GameSceneManager/PassWindow/Next", "wait 0.2");
        Assert.Equal("Level_Test02", Application.loadedLevelName);

        // Menu is clicked while time is stopped; the main scene must restore the time scale and
        // open on level select.
        Do("back", "click GameSceneManager/PauseWindow/Menu", "wait 0.5");
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("Canvas-MainScene/Window-LevelSelect"));
        Assert.False(Shown("Canvas-MainScene/Window-Main"));
    }

    [Fact]
    public void WaterRaisesDragAndSlowsTheCarUntilItLeaves()
    {
        StartLevel(1);
        Rigidbody body = Car.GetComponent<Rigidbody>();
        // Finger 1 stays on the pedal throughout, so the speed changes come from the water's drag
        // alone.
        Do("down 1 900 300 " + Pedal, "move 1 900 150", "wait 1");
        float dry = Speed;
        Do("contact Water", "wait 1");
        Assert.Equal(3f, body.drag);
        float wet = Speed;
        Assert.True(wet < dry);
        Do("leave Water", "wait 1");
        Assert.Equal(0f, body.drag);
        Assert.True(Speed > wet + 1);
    }

    [Fact]
    public void BordersShowContactInColourAndMarkingsSwapAndScrollFrameByFrame()
    {
        StartLevel(1);
        Renderer left = Find("Bay/left").GetComponent<Renderer>();
        Assert.True(left.sharedMaterial.color == Color.green);
        Do("contact Bay/left");
        Assert.True(left.sharedMaterial.color == Color.red);
        Do("leave Bay/left");
        Assert.True(left.sharedMaterial.color == Color.green);

        Renderer move = Find("Bay/Parking/Move").GetComponent<Renderer>();
        Material over = move.sharedMaterial;
        // The base class starts with IsPathOver true; setting it false swaps the Move marking's
        // material and shows the left border red with nothing touching it.
        GameConfig.IsPathOver = false;
        Do("wait 0.1");
        Assert.NotSame(over, move.sharedMaterial);
        Assert.True(left.sharedMaterial.color == Color.red);
        GameConfig.IsPathOver = true;
        Do("wait 0.1");
        Assert.Same(over, move.sharedMaterial);

        // Reading material or materials gives each renderer its own copy, and later reads return
        // that copy, so these offsets are those the renderer uses from then on.
        Material[] scrolled = {
            Find("Bay/ParkingBorder").GetComponent<Renderer>().material,
            Find("Bay/ParkingPlace").GetComponent<Renderer>().materials[1],
            Find("SpriteSheet").GetComponent<Renderer>().material,
            Find("ScrollingSurface").GetComponent<Renderer>().material };
        Vector2[] before = new Vector2[scrolled.Length];
        for (int i = 0; i < scrolled.Length; i++)
        {
            before[i] = scrolled[i].GetTextureOffset("_MainTex");
        }
        Do("wait 0.1");
        for (int i = 0; i < scrolled.Length; i++)
        {
            Assert.NotEqual(before[i], scrolled[i].GetTextureOffset("_MainTex"));
        }
    }
}
