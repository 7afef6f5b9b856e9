// The scene builders of the start: each builds one scene with the game's own scripts, wired as the
// inspector would (serialized fields, tags, button listeners), with blank placeholders for art.
// Public, so that the tests build the same scenes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The levels that GamePlay holds, each with its button in LevelSelection.</summary>
    private const int PlayableLevels = 2;

    /// <summary>One builder per scene, in the order of GameScenes.</summary>
    public static void Register()
    {
        // Splash and PlayerSelection get builders that add nothing, so loading them gives an empty
        // scene.
        EngineHost.RegisterScene(GameScenes.Splash.ToString(), () => { });
        EngineHost.RegisterScene(GameScenes.MainMenu.ToString(), MainMenu);
        EngineHost.RegisterScene(GameScenes.LevelSelection.ToString(), LevelSelection);
        EngineHost.RegisterScene(GameScenes.PlayerSelection.ToString(), () => { });
        EngineHost.RegisterScene(GameScenes.GamePlay.ToString(), GamePlay);
    }

    /// <summary>An object at a local position with components of these types.</summary>
    public static GameObject Make(string name, GameObject parent, Vector3 position, params Type[] components)
    {
        var gameObject = new GameObject(name);
        // Passing false keeps local values through reparenting; with a null parent the object
        // stays at the root and its local position is its world position.
        gameObject.transform.SetParent(parent?.transform, false);
        gameObject.transform.localPosition = position;
        foreach (Type type in components)
        {
            // Components are added in the order given.
            gameObject.AddComponent(type);
        }
        return gameObject;
    }

    /// <summary>A serialized field, private ones too, as the inspector sets it.</summary>
    public static void Set(object target, string field, object value) => EngineHost.SetField(target, field, value);

    public static void MainMenu()
    {
        Make("InAppLock", null, default, typeof(InAppLock));
        RenderSettings.skybox = new Material();
        Make("SkyBox", null, default, typeof(SkyBoxMoving));
        GameObject canvas = Make("Canvas", null, default);

        var settings = Make("Settings", canvas, default, typeof(GameSettingScript)).GetComponent<GameSettingScript>();
        // Each sprite pair is indexed by state: the sound pair holds off then on, the selection
        // pair unselected then selected. The names let the show command report which sprite an
        // image carries.
        var ui = new GameSettingUI
        {
            soundOnOffSprite = new[] { new Sprite { name = "SoundOff" }, new Sprite { name = "SoundOn" } },
            arrowSprite = new[] { new Sprite { name = "Arrow" }, new Sprite { name = "Arrow" } },
            tiltSprite = new[] { new Sprite { name = "Tilt" }, new Sprite { name = "Tilt" } },
            steeringSprite = new[] { new Sprite { name = "Steering" }, new Sprite { name = "Steering" } },
            selectedUnselectedSprite = new[] { new Sprite { name = "Unselected" }, new Sprite { name = "Selected" } },
        };
        // Each button gets an Image, which the show command reads for fill, alpha and sprite.
        ui.soundBtn = Make("SoundButton", canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>();
        ui.arrowBtn = Make("ArrowButton", canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>();
        ui.tiltBtn = Make("TiltButton", canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>();
        ui.steeringBtn = Make("SteeringButton", canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>();
        ui.soundBtn.onClick.AddListener(settings.SoundOnOffMethod);
        ui.arrowBtn.onClick.AddListener(settings.ArrowSelected);
        ui.tiltBtn.onClick.AddListener(settings.TiltSelected);
        ui.steeringBtn.onClick.AddListener(settings.SteeringSelected);
        // The filled GameSettingUI goes into the script's private gameSettingUI field.
        Set(settings, "gameSettingUI", ui);

        var moreGames = Make("MoreGames", canvas, default, typeof(MoreGames)).GetComponent<MoreGames>();
        var entries = new MoreGamesData[2];
        // Entry i gets ids ending in i + 1: entry 0 has a bundle id beginning com.example.game1
        // and app id 100000001, and its button is named MoreGame1.
        for (int i = 0; i < entries.Length; i++)
        {
            entries[i] = new MoreGamesData
            {
                bundleIds = "com.example.game" + (i + 1) + " ",
                appIDs = "10000000" + (i + 1),
                gameButtons = Make("MoreGame" + (i + 1), canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>(),
            };
        }
        Set(moreGames, "moreGamesdataObject", entries);
        Set(moreGames, "selectAndroid", true);
    }

    public static void LevelSelection()
    {
        var script = Make("LevelSelection", null, default, typeof(LevelSelectionScript)).GetComponent<LevelSelectionScript>();
        GameObject canvas = Make("Canvas", null, default);
        GameObject buttonBG = Make("LevelButtons", canvas, default);
        buttonBG.tag = "LevelButtonBG";
        // One group per page; button i goes under groups[i], so Level1 is under GroupOne and
        // Level2 under GroupTwo.
        GameObject[] groups = { Make("GroupOne", buttonBG, default), Make("GroupTwo", buttonBG, default) };
        // One button a page.
        var levelButtons = new Button[PlayableLevels];
        for (int i = 0; i < levelButtons.Length; i++)
        {
            // A fresh local per iteration, so each listener captures its own number: button 0
            // calls SelectLevelOnClick(1), button 1 calls SelectLevelOnClick(2).
            int level = i + 1;
            levelButtons[i] = Make("Level" + level, groups[i], default, typeof(Image), typeof(Button)).GetComponent<Button>();
            // Each level button carries a child image named Lock1, Lock2 and so on.
            Make("Lock" + level, levelButtons[i].gameObject, default, typeof(Image));
            levelButtons[i].onClick.AddListener(() => script.SelectLevelOnClick(level));
        }
        GameObject loading = Make("LoadingBG", canvas, default, typeof(Image));
        Image slider = Make("LoadingSlider", loading, default, typeof(Image)).GetComponent<Image>();
        // The loading bar starts empty.
        slider.fillAmount = 0;

        Set(script, "nextScene", GameScenes.GamePlay);
        Set(script, "previousScene", GameScenes.MainMenu);
        Set(script, "levelButton", levelButtons);
        Set(script, "leftNavBtn", Make("LeftNav", canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>());
        Set(script, "rightNavBtn", Make("RightNav", canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>());
        Set(script, "backButton", Make("Back", canvas, default, typeof(Image), typeof(Button)).GetComponent<Button>());
        Set(script, "levelButtonBG", buttonBG);
        Set(script, "groupOne", groups[0]);
        Set(script, "groupTwo", groups[1]);
        Set(script, "loadingBG", loading.GetComponent<Image>());
        Set(script, "loadingSlider", slider);
        // The serialized fields are set after every object exists, so each reference points at a
        // built object.
        Set(script, "islocked", true);
    }

    /// <summary>
    /// Carrier mode with two playable levels. The car spawns at the origin facing +z; level 1 is a
    /// checkpoint at z 20 and a parking spot at z 40, level 2 a passenger pickup at z 40 and a
    /// checkpoint at z 80. A pedestrian stands at x 20, water lies at x -20, a passenger waits at
    /// z -20 and the fuel station, open when the fuel is under half, is at (20, 0, 20) with the levels.
    /// </summary>
    public static void GamePlay()
    {
        GameObject mainCamera = Make("MainCamera", null, default, typeof(Camera));
        mainCamera.tag = "MainCamera";
        // Both cameras carry the MainCamera tag; TopCamera starts disabled, so show reports it as
        // camera off.
        GameObject topCamera = Make("TopCamera", null, default, typeof(Camera));
        topCamera.tag = "MainCamera";
        topCamera.GetComponent<Camera>().enabled = false;
        GameObject animationCamera = Make("AnimationCamera", null, default, typeof(Camera));
        Make("CameraSwitcher", null, default, typeof(RMCCameraSwitcher));
        var miniMap = Make("MiniMap", null, default, typeof(bl_MiniMap)).GetComponent<bl_MiniMap>();

        GameObject canvas = Make("Canvas", null, default);
        GameObject hud = Make("HUD", canvas, default);
        GameObject instructionPanel = Make("InstructionPanel", hud, default, typeof(RectTransform));
        // The instruction panel starts 200 units below its anchor.
        instructionPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -200);
        GameObject hint = Make("Hint", hud, default, typeof(RectTransform), typeof(Image), typeof(LeanTweenMove));
        hint.GetComponent<LeanTweenMove>().YAxisEndVal = 200;
        // Tip gets a HideObject with timeToHide 3.
        Set(Make("Tip", hud, default, typeof(Text), typeof(HideObject)).GetComponent<HideObject>(), "timeToHide", 3f);
        GameObject fader = Make("Fader", canvas, default, typeof(RectTransform), typeof(Image), typeof(ScreenFader));
        fader.tag = "FaderObject";
        // The fader starts black with alpha 0, so it begins clear; ScreenFader.FadeOut tweens
        // alpha to 1 and FadeIn back to 0.
        fader.GetComponent<Image>().color = new Color(0, 0, 0, 0);

        GameObject controls = Make("CarControls", hud, default, typeof(CanvasGroup), typeof(BikeMobileControl));
        foreach (string button in new[] { "Accel", "Brake", "Left", "Right" })
        {
            // Each of the four control buttons gets its own ButtonUIController.
            Make(button + "Button", controls, default, typeof(Image), typeof(ButtonUIController));
        }
        GameObject bikeControls = Make("BikeControls", hud, default, typeof(CanvasGroup));
        // The bike controls start fully transparent.
        bikeControls.GetComponent<CanvasGroup>().alpha = 0;

        GameObject car = Make("Car", null, default, typeof(Player), typeof(RCC_CarControllerV3), typeof(Rigidbody), typeof(BoxCollider));
        car.tag = "Player";
        car.GetComponent<BoxCollider>().size = new Vector3(2, 1, 4);
        // The wheel colliders sit at the same local offsets as a parking zone's FL and RR marks,
        // so "move Car 0 0 40 0" puts WheelFL at (-1, 0, 41.5), exactly on Parking1FL.
        GameObject wheelFL = Make("WheelFL", car, new Vector3(-1, 0, 1.5f), typeof(BoxCollider));
        wheelFL.tag = "PlayerWheelFLCollider";
        wheelFL.GetComponent<BoxCollider>().size = Vector3.one / 2;
        GameObject wheelRR = Make("WheelRR", car, new Vector3(1, 0, -1.5f), typeof(BoxCollider));
        wheelRR.tag = "PlayerWheelRRCollider";
        wheelRR.GetComponent<BoxCollider>().size = Vector3.one / 2;
        Set(car.GetComponent<Player>(), "animationCamera", animationCamera);
        Set(car.GetComponent<Player>(), "blMiniMap", miniMap);
        GameObject bike = Make("Bike", null, default);
        // The bike is an empty object that starts inactive; players lists it second.
        bike.SetActive(false);
        Make("RCCCamera", null, default, typeof(RCC_Camera)).GetComponent<RCC_Camera>().playerCar = car.GetComponent<RCC_CarControllerV3>();

        var gameLogic = Make("GameLogic", null, default, typeof(GameLogic)).GetComponent<GameLogic>();
        Set(gameLogic, "controls", controls);
        Set(gameLogic, "bikeMainCam", mainCamera);
        // Two seat objects ride under the car.
        Set(gameLogic, "sittedPassengerList", new List<GameObject> { Make("Seated1", car, default), Make("Seated2", car, default) });

        GameObject levels = Make("Levels", null, default);
        // Levels and each level inside it start inactive; the fuel station is built under Levels,
        // so it shares that state.
        levels.SetActive(false);
        GameObject level1 = Make("Level1", levels, default);
        level1.SetActive(false);
        GameObject checkpoint1 = Make("Checkpoint1", level1, new Vector3(0, 0, 20), typeof(CheckPoint), typeof(BoxCollider));
        GameObject parking1 = ParkingZone("Parking1", level1, new Vector3(0, 0, 40), typeof(Parking), hud, gameLogic);
        // Level 1's zone is marked parking only.
        Set(parking1.GetComponent<Parking>(), "isParkingOnly", true);

        GameObject level2 = Make("Level2", levels, default);
        level2.SetActive(false);
        // Level 2's pickup is a BikeParking zone at z 40.
        GameObject pickup2 = ParkingZone("Pickup2", level2, new Vector3(0, 0, 40), typeof(BikeParking), hud, gameLogic);
        GameObject checkpoint2 = Make("Checkpoint2", level2, new Vector3(0, 0, 80), typeof(CheckPoint), typeof(BoxCollider));
        GameObject passengers = Make("Passengers", level2, new Vector3(8, 0, 40));
        passengers.tag = "PassengerParent";
        GameObject zombies = Make("Zombies", level2, new Vector3(-10, 0, 40));
        zombies.tag = "ZombieParent";
        Transform zombieTarget = Make("ZombieTarget", level2, new Vector3(-20, 0, 40)).transform;
        // Two passengers and two zombies, offset 0 and 2 along z from their parents; with Level2
        // at the origin, Passenger2 stands at (8, 0, 42) and Zombie2 at (-10, 0, 42).
        for (int i = 0; i < 2; i++)
        {
            GameObject passenger = Make("Passenger" + (i + 1), passengers, new Vector3(0, 0, 2 * i), typeof(Person), typeof(Rigidbody), typeof(Animator), typeof(BoxCollider));
            passenger.tag = "PickUp";
            passenger.GetComponent<BoxCollider>().isTrigger = true;
            // Passengers walk to Pickup2 at speed 4 and start inactive.
            Set(passenger.GetComponent<Person>(), "targetPosition", pickup2.transform);
            Set(passenger.GetComponent<Person>(), "speed", 4f);
            passenger.SetActive(false);
            GameObject zombie = Make("Zombie" + (i + 1), zombies, new Vector3(0, 0, 2 * i), typeof(ZombieAnimation), typeof(Rigidbody), typeof(Animator), typeof(BoxCollider));
            // Zombies are scaled to a tenth and walk to ZombieTarget at (-20, 0, 40) at speed 1;
            // animationNum is 1 for the first and 2 for the second.
            zombie.transform.localScale = Vector3.one / 10;
            zombie.GetComponent<BoxCollider>().isTrigger = true;
            Set(zombie.GetComponent<ZombieAnimation>(), "targetPosition", zombieTarget);
            Set(zombie.GetComponent<ZombieAnimation>(), "speed", 1f);
            Set(zombie.GetComponent<ZombieAnimation>(), "animationNum", i + 1);
        }
        foreach (GameObject checkpoint in new[] { checkpoint1, checkpoint2 })
        {
            // Each checkpoint is a 6 by 2 by 2 trigger, wide across the road.
            checkpoint.GetComponent<BoxCollider>().size = new Vector3(6, 2, 2);
            checkpoint.GetComponent<BoxCollider>().isTrigger = true;
        }

        GameObject pedestrian = Make("Pedestrian", null, new Vector3(20, 0, 0), typeof(Person), typeof(Rigidbody), typeof(Animator), typeof(BoxCollider));
        pedestrian.tag = "Pedestrain";
        // The pedestrian's target is 10 units ahead along z.
        Set(pedestrian.GetComponent<Person>(), "targetPosition", Make("PedestrianTarget", null, new Vector3(20, 0, 10)).transform);
        GameObject water = Make("Water", null, new Vector3(-20, 0, 0), typeof(BoxCollider));
        water.tag = "Water";
        // Water is 10 by 1 by 10 around x -20, so it covers x from -25 to -15 and z from -5 to 5.
        water.GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
        // This pickup keeps the default collider size.
        GameObject pickup = Make("Pickup", null, new Vector3(0, 0, -20), typeof(BoxCollider));
        pickup.tag = "PickUp";
        foreach (GameObject trigger in new[] { pedestrian, water, pickup })
        {
            trigger.GetComponent<BoxCollider>().isTrigger = true;
        }

        GameObject gate = Make("Gate", null, new Vector3(5, 0, 60));
        // The gate stands at (5, 0, 60), and its door gets ZAxisEndVal 3.
        Set(Make("Door", gate, default, typeof(DoorOpenByLeanTween)).GetComponent<DoorOpenByLeanTween>(), "ZAxisEndVal", 3f);
        Set(Make("Splines", null, default, typeof(SplineLevelManager)).GetComponent<SplineLevelManager>(), "splineArray",
            new[] { Make("Spline1", null, default), Make("Spline2", null, default) });

        GameObject fuel = Make("FuelBar", hud, default, typeof(FuelBar));
        fuel.tag = "FuelBarGameObject";
        GameObject fuelAlert = Make("FuelAlert", hud, default, typeof(RectTransform));
        // The fuel alert starts 960 units above its anchor.
        fuelAlert.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 960);
        // No GameLogic is passed, so the station's gameLogic field is left unset.
        GameObject station = ParkingZone("FuelStation", levels, new Vector3(20, 0, 20), typeof(FuelParking), hud, null);
        // The station's trigger starts disabled, so driving into it does nothing until the
        // collider is enabled.
        station.GetComponent<BoxCollider>().enabled = false;
        var fuelBar = fuel.GetComponent<FuelBar>();
        Set(fuelBar, "fuelImageFill", Make("FuelFill", fuel, default, typeof(Image)).GetComponent<Image>());
        Set(fuelBar, "fuelAlertText", Make("FuelAlertText", fuelAlert, default, typeof(Text)).GetComponent<Text>());
        Set(fuelBar, "fuelRefilledDialog", Make("FuelRefilled", hud, default, typeof(Text)));
        Set(fuelBar, "fuelAlertDialog", fuelAlert);
        Set(fuelBar, "fuelStationList", new[] { station });

        var gameController = Make("GameController", null, default, typeof(GameController)).GetComponent<GameController>();
        GameObject dialogs = Make("Dialogs", canvas, default);
        GameObject levelComplete = Make("LevelComplete", dialogs, default);
        GameObject gameComplete = Make("GameComplete", dialogs, default);
        GameObject levelFail = Make("LevelFail", dialogs, default);
        GameObject pause = Make("PauseDialog", dialogs, default);
        GameObject reason = Make("Reason", levelFail, default);
        // Several buttons share a name (Menu under four dialogs, Retry under two), so a lookup by
        // name cannot tell them apart.
        var dialogButtons = new (GameObject parent, string name, UnityAction action)[]
        {
            (hud, "PauseButton", gameController.PauseGame), (hud, "AddTimeButton", gameController.AddTimer),
            (pause, "Resume", gameController.ResumeGame), (pause, "Menu", gameController.MainMenu),
            (levelFail, "Retry", gameController.RetryLevel), (levelFail, "Menu", gameController.MainMenu),
            (levelComplete, "Next", gameController.NextLevel), (levelComplete, "Retry", gameController.RetryLevel),
            (levelComplete, "Menu", gameController.MainMenu), (gameComplete, "Menu", gameController.MainMenu),
        };
        foreach (var (parent, name, action) in dialogButtons)
        {
            Make(name, parent, default, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(action);
        }
        // Six stars: Star1 to Star3 under LevelComplete, Star4 to Star6 under GameComplete, all
        // hidden.
        var stars = new GameObject[6];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = Make("Star" + (i + 1), i < 3 ? levelComplete : gameComplete, default, typeof(Image));
            stars[i].SetActive(false);
        }
        GameObject audio = Make("Audio", null, default);
        var sounds = new Sounds
        {
            countDown = Make("CountDownSound", audio, default),
            levelComplete = Make("CompleteSound", audio, default),
            levelFail = Make("FailSound", audio, default),
            backgroundLoops = new[] { Make("Music", audio, default) },
        };

        gameController.nextScene = GameScenes.GamePlay;
        gameController.previousScene = GameScenes.MainMenu;
        Set(gameController, "gameLevels", levels);
        Set(gameController, "fuelBarObject", fuel);
        // Index 0 is the car and index 1 the bike; each entry pairs the vehicle with its control
        // group.
        gameController.players = new[]
        {
            new PlayerList { playerObject = car, playerControls = controls.GetComponent<CanvasGroup>() },
            new PlayerList { playerObject = bike, playerControls = bikeControls.GetComponent<CanvasGroup>() },
        };
        gameController.dialogs = new Dialogs
        {
            coinsText = Make("CoinsText", hud, default, typeof(Text)).GetComponent<Text>(),
            timerText = Make("TimerText", hud, default, typeof(Text)).GetComponent<Text>(),
            instructionText = Make("InstructionText", instructionPanel, default, typeof(Text)).GetComponent<Text>(),
            levelFailReasonText = Make("ReasonText", reason, default, typeof(Text)).GetComponent<Text>(),
            reasonObject = reason,
            levelFail = levelFail,
            levelComplete = levelComplete,
            gameComplete = gameComplete,
            gamePause = pause,
            loadingScreen = Make("Loading", dialogs, default),
        };
        gameController.sounds = sounds;
        gameController.playableLevels = PlayableLevels;
        // Level 1 gives 2 min 30 s for its checkpoint, then its parking; level 2 gives 3 min 0 s
        // and spawns at z 10, ahead of level 1's spawn at the origin.
        gameController.levelDetail = new[]
        {
            Level(level1, Make("Spawn1", level1, default).transform, 2, 30,
                (checkpoint1, "Drive through the checkpoint"), (parking1, "Park on the marks")),
            Level(level2, Make("Spawn2", level2, new Vector3(0, 0, 10)).transform, 3, 0,
                (pickup2, "Park to pick up the passengers"), (checkpoint2, "Take them to the checkpoint")),
        };
        gameController.levelWinTime = 1;
        gameController.levelFailTime = 1;
        gameController.gameDebugging = new GameDebugging();
        gameController.isCarrier = true;
        Set(gameController, "levelCompletionStars", stars);
        Set(gameController, "showGameOverReson", true);
        // Every dialog under Dialogs and every sound object starts hidden, so ShowGame prints
        // dialogs: none until a script shows one.
        foreach (GameObject hidden in new[] { levelComplete, gameComplete, levelFail, pause, reason, gameController.dialogs.loadingScreen, sounds.countDown, sounds.levelComplete, sounds.levelFail })
        {
            hidden.SetActive(false);
        }
    }

    /// <summary>
    /// The objectives keep the order given, and each one hides the previous; minutes and seconds go
    /// straight into LevelTimeSettings, so 2 and 30 mean two and a half minutes.
    /// </summary>
    private static LevelDetail Level(GameObject levelObject, Transform spawnPoint, int minutes, int seconds, params (GameObject finishPoint, string instruction)[] objectives)
    {
        var detail = new LevelDetail
        {
            levelObject = levelObject,
            primaryPlayer = new PrimaryPlayer { spawnPoint = spawnPoint },
            levelTimeSettings = new LevelTimeSettings { minutes = minutes, seconds = seconds },
            levelObjectives = new LevelObjectives[objectives.Length],
        };
        for (int i = 0; i < objectives.Length; i++)
        {
            detail.levelObjectives[i] = new LevelObjectives { finishPoint = objectives[i].finishPoint, hidePreviousObjective = true, objectiveInstruction = objectives[i].instruction };
        }
        return detail;
    }

    /// <summary>A parking trigger with its two wheel marks, minimap item, target, props and progress circle.</summary>
    private static GameObject ParkingZone(string name, GameObject parent, Vector3 position, Type script, GameObject hud, GameLogic gameLogic)
    {
        // The zone is a 4 by 2 by 6 trigger holding the given parking script.
        GameObject zone = Make(name, parent, position, script, typeof(BoxCollider));
        zone.GetComponent<BoxCollider>().size = new Vector3(4, 2, 6);
        zone.GetComponent<BoxCollider>().isTrigger = true;
        // BoxCollider is not a MonoBehaviour, so this returns the script added above, and every
        // Set below targets it.
        var parking = zone.GetComponent<MonoBehaviour>();
        // The FL mark sits front-left at (-1, 0, 1.5) and the RR mark rear-right at (1, 0, -1.5),
        // matching the car's wheel colliders.
        Set(parking, "parkingFL", Make(name + "FL", zone, new Vector3(-1, 0, 1.5f), typeof(BoxCollider)).GetComponent<Collider>());
        Set(parking, "parkingRR", Make(name + "RR", zone, new Vector3(1, 0, -1.5f), typeof(BoxCollider)).GetComponent<Collider>());
        GameObject mapItem = Make(name + "MapItem", zone, default, typeof(bl_MiniMapItem));
        Set(mapItem.GetComponent<bl_MiniMapItem>(), "marker", Make(name + "Marker", mapItem, default));
        Set(parking, "blMiniMapItemObj", mapItem);
        Set(parking, "playerPositionTarget", Make(name + "Target", zone, default));
        // The props sit 3 units to the side of the zone.
        Set(parking, "otherObjects", Make(name + "Props", zone, new Vector3(3, 0, 0)));
        // The zone's progress circle lives on the HUD, not in the world.
        GameObject ui = Make(name + "UI", hud, default);
        Set(parking, "parkingParent", ui);
        Set(parking, "parkingCircle", Make(name + "Circle", ui, default, typeof(Image)).GetComponent<Image>());
        // gameLogic is set only when a GameLogic is given.
        if (gameLogic != null)
        {
            Set(parking, "gameLogic", gameLogic);
        }
        return zone;
    }
}
