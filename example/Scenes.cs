// The host's part of the three scenes: in Unity they are scene files; here each is built in code
// with only the objects, components and values that the game's scripts look up or bind.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene((int)GameContants.SceneNames.MainMenu, MainMenu);
        Engine.RegisterScene((int)GameContants.SceneNames.GamePlay2, GamePlay2);
        Engine.RegisterScene((int)GameContants.SceneNames.Loading, Loading);
    }

    static void MainMenu()
    {
        Console.WriteLine("-- scene MainMenu --");
        GameObject sound = Node("SoundManager", null);
        SoundManager manager = sound.AddComponent<SoundManager>();
        manager.musicAudioSource = Node("Music", sound).AddComponent<AudioSource>();
        manager.soundAudioSource = Node("Sound", sound).AddComponent<AudioSource>();
        manager.mainMenuMusic = Clip("MainMenuMusic");
        manager.gamePlayMusic = Clip("GamePlayMusic");
        manager.cutSceneMusic = Clip("CutSceneMusic");
        manager.buttonSound = Clip("ButtonClick");
        manager.levelCompleteSound = Clip("LevelComplete");
        manager.levelFailSound = Clip("LevelFail");
        manager.chainBreakSound = Clip("ChainBreak");
        manager.chainedSound = Clip("Chained");
        manager.deathSound = Clip("Death");
        Node("AdsManager", null).AddComponent<AdsManager>().interstitialAdUnitId = "interstitial-unit";

        GameObject root = Node("MainMenus", null);
        MainMenus menus = root.AddComponent<MainMenus>();
        menus.isLevelSelectionExist = true;
        menus.mainMenu = Node("Main", root);
        menus.modeSelectionMenu = Node("ModeSelection", root, false);
        menus.levelSelectionMenu = Node("LevelSelection", root, false);
        menus.heroSelectionMenu = Node("HeroSelection", root, false);
        menus.rateUsBtn = Node("RateUs", menus.mainMenu);
        menus.episodeLock = Node("EpisodeLock", menus.modeSelectionMenu);
        Node("Icon", menus.episodeLock);
        Label("Label", menus.episodeLock, string.Empty);
        menus.levels = Node("Levels", menus.levelSelectionMenu).transform;
        for (int i = 0; i < GameContants.Total_Levels; i++)
        {
            GameObject level = Node("Level" + i, menus.levels.gameObject);
            Label("Number", level, (i + 1).ToString());
            Node("Lock", level);
        }
    }

    static void Loading()
    {
        Console.WriteLine("-- scene Loading --");
        GameObject loading = Node("Loading", null);
        loading.AddComponent<Loading>().mStart = Label("Text", loading, "Loading...");
    }

    static void GamePlay2()
    {
        Console.WriteLine("-- scene GamePlay2 --");
        GameObject canvas = Node("HUD", null, true, typeof(RectTransform));
        canvas.tag = "HUD";
        canvas.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        HUD hud = canvas.AddComponent<HUD>();
        hud.dialogPanel = Node("DialogPanel", canvas, false, typeof(RectTransform));
        hud.levelObjectiveDialog = Dialog("Objective", hud.dialogPanel);
        hud.objectiveTxt = Label("Text", hud.levelObjectiveDialog, string.Empty);
        hud.levelPausedDialog = Dialog("Paused", hud.dialogPanel);
        hud.levelFailedDialog = Dialog("Failed", hud.dialogPanel);
        hud.skipBtn = Node("Skip", hud.levelFailedDialog, false);
        hud.levelCompleteDialog = Dialog("Complete", hud.dialogPanel);
        hud.nextBtn = Node("Next", hud.levelCompleteDialog);
        hud.rateUSDialog = Dialog("RateUs", hud.dialogPanel);
        hud.rateUsTxt = Label("Text", hud.rateUSDialog, string.Empty);
        hud.counterDialog = Dialog("Counter", hud.dialogPanel);
        hud.counterTxt = Label("Text", hud.counterDialog, "1");
        hud.continueDialog = Dialog("Continue", hud.dialogPanel);
        hud.userControls = new[] { Node("Controls", canvas) };
        hud.timerControls = Node("Timer", canvas, false);
        hud.timerControls.AddComponent<TimeController>().time = Label("Text", hud.timerControls, string.Empty);
        hud.mMainCamera = Node("MainCamera", null);
        hud.mMainCamera.AddComponent<Camera>().enabled = false;
        hud.mCouterCamera = Node("CounterCamera", null);
        hud.mCouterCamera.AddComponent<Camera>();

        GameObject rccCamera = Node("RCCCamera", null, false);
        rccCamera.AddComponent<RCC_Camera>();
        GameObject players = Node("PlayersLevelPosition", null);
        PlayersLevelPosition position = players.AddComponent<PlayersLevelPosition>();
        position.rccCamera = rccCamera;
        position.mHUD = hud;
        position.levels = Node("Levels", null).transform;
        position.props = Node("Props", null).transform;
        hud.vehicleControllers = new GameObject[GameContants.Total_Vehicles];
        for (int i = 0; i < GameContants.Total_Vehicles; i++)
        {
            GameObject vehicle = Node("Vehicle" + i, players, false);
            vehicle.transform.localPosition = new Vector3(4 * i, 0, 0);
            RCC_CarControllerV3 car = vehicle.AddComponent<RCC_CarControllerV3>();
            car.enabled = false;
            vehicle.AddComponent<Rigidbody>().isKinematic = true;
            FutureBikeController bike = vehicle.AddComponent<FutureBikeController>();
            bike.vehicleBody = Node("Body", Node("Model", vehicle));
            bike.vehicleBody.AddComponent<Collider>();
            QuardPlayerController rider = vehicle.AddComponent<QuardPlayerController>();
            rider.animator = Node("Rider", vehicle).AddComponent<Animator>();
            rider.Handle = Node("Handle", rider.animator.gameObject);
            rider.carControllers = rider.opponentCarControllers = car;
            hud.vehicleControllers[i] = vehicle;
        }

        LevelLoader loader = Node("LevelLoader", null).AddComponent<LevelLoader>();
        for (int i = 0; i < GameContants.Total_Levels; i++)
        {
            position.levelPosition[i] = new Vector3(0, 0, 1000 * i);
            Node("Rock", Node("Level" + i, position.levels.gameObject, false)).tag = "Env";
            GameObject props = Node("Props" + i, position.props.gameObject, false);
            props.tag = "Props";
            props.AddComponent<Collider>();
            for (int piece = 0; piece < 3; piece++)
            {
                Node("Piece" + piece, props).AddComponent<Rigidbody>().isKinematic = true;
            }
            GameObject prefab = Node("LevelPrefab" + i, null);
            Node("Track", prefab);
            Engine.MakePrefab(prefab);
            loader.levelsArray[i] = prefab.transform;
        }

        GameObject chain = Node("Chain", null);
        Node("Spark", chain);
        chain.AddComponent<ChainController>().currentHings = chain.AddComponent<HingeJoint>();
        GameObject finish = Node("FinishLine", null);
        finish.AddComponent<Collider>();
        finish.AddComponent<FinishLineController>().effects = Node("Effects", finish);
        GameObject environment = Node("Environment", null);
        EnvironmentController parts = environment.AddComponent<EnvironmentController>();
        parts.isEnvironmentReplace = true;
        parts.parts = new Transform[3];
        for (int i = 0; i < parts.parts.Length; i++)
        {
            parts.parts[i] = Node("Part" + i, environment, false).transform;
        }

        // The cut scene sits on an object of its own: skipping it deactivates that object.
        // Level 7 has none.
        GameObject cutScene = Node("CutScene", null);
        cutScene.AddComponent<Animator>().enabled = false;
        CutSceneController cut = cutScene.AddComponent<CutSceneController>();
        cut.mHUD = hud;
        for (int i = 0; i < GameContants.Total_Levels - 1; i++)
        {
            cut.cutScenes[i] = Node("Scene" + i, cutScene, false);
        }
        cut.cutSceneDialog = Node("Dialog", cutScene, false, typeof(RectTransform));
        cut.cutSceneDialog.AddComponent<Animator>();
        cut.cutSceneTxt = Label("Text", cut.cutSceneDialog, string.Empty);
        cut.skipBtn = Node("Skip", cutScene, false);
    }

    static GameObject Node(string name, GameObject parent, bool active = true, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3();
        }
        go.SetActive(active);
        return go;
    }

    static GameObject Dialog(string name, GameObject panel)
    {
        GameObject dialog = Node(name, panel, false, typeof(RectTransform));
        dialog.AddComponent<DialogAnimation>();
        return dialog;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
