// The game's scenes, made in code in build order: each holds just the objects, names, tags and
// inspector values that its scripts find or read. There are no Unity scene files and no art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Splash goes first: MenuAdPopup.Close treats build index 0 as the first scene and then loads
	/// "MenuFBS" by name, so this order and these names have to stay.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("MenuFBS", Menu);
		Engine.AddScene("GameFBS", Game);
		Engine.AddScene(SceneNames.LEVELSELECTION, LevelSelection);
		Engine.AddScene("DummyMenu", () => Obj("DummyMenu").AddComponent<DummyMenu>());
	}

	/// <summary>
	/// The parent is set with worldPositionStays false, so the local position, rotation and scale
	/// stay as they were rather than being adjusted to keep the world pose.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (tag != null) g.tag = tag;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Makes a child object of that name holding one new component and returns the component, so a
	/// field can be wired in one line.
	/// </summary>
	static T With<T>(GameObject parent, string name, bool active = true) where T : Component =>
		Obj(name, parent, null, active).AddComponent<T>();

	/// <summary>
	/// Sets the local position, relative to the parent if there is one, and returns the same object
	/// so calls can be chained.
	/// </summary>
	static GameObject At(GameObject g, float x, float y, float z)
	{
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// Sets the GameObject fields of a script to children of the same names.
	static void Children(Component script, GameObject parent, params string[] names)
	{
		// Every name has to be a public field of the script's type; otherwise GetField gives null
		// and the SetValue call throws.
		foreach (var name in names)
			script.GetType().GetField(name).SetValue(script, Obj(name, parent));
	}

	// 0: the objects that DontDestroyOnLoad keeps.
	static void Splash()
	{
		var configsObj = Obj("GirlGameConfigs");
		var configs = configsObj.AddComponent<GirlGameConfigs>();
		configs.isLevelBased = true;
		configs.PlayFabTitleId = "STUNTS";
		configs.adMobID = "admob-app-id";
		configs.UnityadsID = "unity-game-id";
		configs.Reward_Video_Id = "rewarded-video-unit";
		configs.vungleID = "vungle-app-id";
		configs.publickey = "billing-public-key";
		configs.gameName = "Car Stunts";
		configs.supportEmail = "support@example.com";
		configs.skus = new[] { "noads", "unlockcars", "unlocklevels", "unlockall" };
		configs.MoreGamesImage = With<Image>(configsObj, "MoreGamesImage");
		// These two carry the DontDestroyOnLoad component. The three popups below do without it,
		// because their own Awake keeps their objects across scenes and hides them.
		var more = Obj("BribeviaMoreGames");
		more.AddComponent<BribeviaMoreGames>();
		more.AddComponent<DontDestroyOnLoad>();
		var plus = Obj("PlusButtons");
		plus.AddComponent<PlusButtonsAPIExample>();
		plus.AddComponent<DontDestroyOnLoad>();
		var ad = Obj("MenuAdPopup");
		ad.AddComponent<MenuAdPopup>().AdImage = With<Image>(ad, "AdImage");
		var rate = Obj("RatePopup");
		rate.AddComponent<RatePopup>().Message = With<Text>(rate, "Message");
		var share = Obj("SharePopup");
		share.AddComponent<SharePopup>().Message = With<Text>(share, "Message");
	}

	/// <summary>
	/// All pages start inactive under Canvas. UIManagerFBS.Start then shows just one: the level
	/// selection when Is_FromGameLC is set, and the main menu otherwise.
	/// </summary>
	static void Menu()
	{
		var ui = Obj("UIManagerFBS").AddComponent<UIManagerFBS>();
		var canvas = Obj("Canvas");
		var camera = Obj("MainCamera", null, "MainCamera");
		camera.AddComponent<Camera>();
		var cameraMove = camera.AddComponent<CameraCarSelect>();
		cameraMove.enabled = false;
		cameraMove.Car_CamPos = new GameObject[10];
		var showCars = new GameObject[10];
		// The ten show cars stand 5 apart along x, with only the first active. Each camera spot is
		// 2 up and 6 back from its car, so car 3 is at (10,0,0) and its spot at (10,2,-6).
		for (int i = 0; i < 10; i++)
		{
			showCars[i] = At(Obj("ShowCar" + (i + 1), null, null, i == 0), i * 5, 0, 0);
			cameraMove.Car_CamPos[i] = At(Obj("CarCam" + (i + 1)), i * 5, 2, -6);
		}

		ui.MainMenu = Obj("MenuPage", canvas, null, false);
		var menu = ui.MainMenu.AddComponent<MenuPage>();
		ui.MainMenu.AddComponent<ButtonClickEvent>();
		// Children fills MenuPage's GameObject fields of these names, so menu.GameTitle exists by
		// the next line.
		Children(menu, ui.MainMenu, "GameTitle", "PlayBtn", "SoundBtn", "RateBtn", "MoregamesBtn", "DownStrip");
		// The title stays still until something enables its TitleTilt.
		menu.GameTitle.AddComponent<TitleTilt>().enabled = false;

		ui.SettingsPage = Obj("SettingsPage", canvas, null, false);
		ui.SettingsPage.AddComponent<ButtonClickEvent>();
		var sound = ui.SettingsPage.AddComponent<AudioManager>();
		Children(sound, ui.SettingsPage, "OnBtn", "OffBtn");

		ui.LevelSelectionPage = Obj("LevelSelectionPage", canvas, null, false);
		ui.LevelSelectionPage.AddComponent<ButtonClickEvent>();
		var levels = ui.LevelSelectionPage.AddComponent<LevelSelectPage>();
		Children(levels, ui.LevelSelectionPage, "LvlSelectTitle", "SmallBlackBg", "PlayBtn", "BackBtn", "UnlockLvlsBtn", "CoinsPatch", "WatchVidBtn", "LvlsPanel", "LineA", "LineB");
		levels.Levelsobj = Obj("Levels", levels.LvlsPanel);
		levels.texts = new Text[10];
		levels.WatchVideos = new Image[10];
		// Level buttons run from 1 to 10 while the arrays run from 0 to 9, so level i uses slot i
		// - 1. Only Level1's Button is enabled, and only levels 2 to 10 get an active Lock.
		for (int i = 1; i <= 10; i++)
		{
			var button = Obj("Level" + i, levels.Levelsobj);
			button.AddComponent<Button>().enabled = i == 1;
			With<Text>(button, "Levelnumber");
			Obj("Lock", button, null, i > 1);
			var play = Obj("PlayCond_Btn", button);
			play.AddComponent<Button>();
			levels.texts[i - 1] = With<Text>(play, "Text");
			levels.WatchVideos[i - 1] = With<Image>(play, "VideoIcon");
		}
		// The level page and the car page each read cash from a "Cash" text under their own
		// CoinsPatch.
		levels.Cash_Avail = With<Text>(levels.CoinsPatch, "Cash");
		levels.levelsHorizontalScrollbar = With<Scrollbar>(ui.LevelSelectionPage, "Scrollbar");
		levels.LS_BGS = Obj("LS_BGS").AddComponent<AudioSource>();
		levels.CamMove = cameraMove;

		ui.UpgradePage = Obj("UpgradePage", canvas, null, false);
		ui.UpgradePage.AddComponent<ButtonClickEvent>();
		var cars = ui.UpgradePage.AddComponent<CarSelectPage>();
		Children(cars, ui.UpgradePage, "UpgradeTitle", "PlayBtn", "BackBtn", "UnlockLvlsBtn", "CoinsPatch", "WatchVidBtn", "LineA", "LineB");
		cars.Btn_Next = With<Image>(ui.UpgradePage, "Btn_Next");
		cars.Btn_Prev = With<Image>(ui.UpgradePage, "Btn_Prev");
		cars.NextToGamePlay_Btn = With<Image>(ui.UpgradePage, "NextToGamePlay_Btn");
		cars.Btn_Buy = Obj("Btn_Buy", ui.UpgradePage, null, false);
		With<Text>(cars.Btn_Buy, "Text");
		// The video buttons for cars 2 to 10 start hidden. They are stored by reflection into
		// fields named Btn_2Video to Btn_10Video, so each must be a public field of CarSelectPage.
		for (int n = 2; n <= 10; n++)
		{
			var video = Obj("Btn_" + n + "Video", ui.UpgradePage, null, false);
			With<Text>(video, "Text");
			typeof(CarSelectPage).GetField(video.name).SetValue(cars, video);
		}
		cars.CarsPrefab = showCars;
		// Nine costs rising by 500, one fewer than the ten show cars.
		cars.CarCost = new[] { 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500 };
		cars.Cash_Avail = With<Text>(cars.CoinsPatch, "Cash");

		ui.ShopPage = Obj("ShopPage", canvas, null, false);
		ui.ShopPage.AddComponent<ButtonClickEvent>();

		ui.LoadingPage = Obj("LoadingPage", canvas, null, false);
		ui.LoadingPage.AddComponent<Loading>();
		// UIManagerFBS.ShowLoading hands its scene load to ProgressBar.Instance, whose Update then
		// copies the load's progress into this Bar.
		ui.LoadingPage.AddComponent<ProgressBar>().Bar = With<Image>(ui.LoadingPage, "Bar");

		var hover = Obj("HoverBoard");
		hover.AddComponent<Renderer>();
		var effect = hover.AddComponent<HoverEffect>();
		// The two textures carry names so that show can tell which one the board's renderer holds.
		effect.NormalTexxture = new Texture2D(8, 8) { name = "Normal" };
		effect.HoverTexture = new Texture2D(8, 8) { name = "Hover" };
	}

	/// <summary>
	/// Per-level counts, indexed by level number minus one. Level 8, for one, gets 5 boxes, 3 stars
	/// and 2 shooters, while level 1 gets 2 boxes and none of the others.
	/// </summary>
	static readonly int[] Boxes = { 2, 2, 2, 3, 4, 4, 4, 5, 6, 6 }, Stars = { 0, 2, 2, 2, 2, 2, 4, 3, 4, 4 }, Shooters = { 0, 0, 0, 1, 1, 1, 1, 2, 2, 2 };

	static GameObject Level(int n)
	{
		var level = Obj("Level" + n);
		// Level 1 gets Level1Data, levels 2 and 3 get Level2Data, and levels 4 to 10 get
		// Level4Data.
		if (n == 1) level.AddComponent<Level1Data>();
		else if (n <= 3) level.AddComponent<Level2Data>();
		else level.AddComponent<Level4Data>();
		// Boxes stand 20 apart along x from x=20, stars 20 apart from x=-20, and shooters 10 apart
		// from x=10; a count of zero makes its loop run no times.
		for (int i = 1; i <= Boxes[n - 1]; i++) At(Obj("Box" + i, level, "BoxT"), 20 * i, 0.5f, 30).AddComponent<BoxCollider>();
		for (int i = 1; i <= Stars[n - 1]; i++)
		{
			var star = At(Obj("Star" + i, level, "RingT"), -20 * i, 3, 40);
			star.AddComponent<StarRot>();
			star.AddComponent<BoxCollider>().isTrigger = true;
		}
		for (int i = 1; i <= Shooters[n - 1]; i++) At(Obj("Shooter" + i, level, "ShooterT"), 10 * i, 1, 60).AddComponent<BoxCollider>();
		// Every level gets one each of these objects, whatever its counts.
		At(Obj("Bullet", level, "Bullet"), 10, 1, 55).AddComponent<CapsuleCollider>().isTrigger = true;
		At(Obj("Obstacle", level, "Finish"), 0, 1, 20).AddComponent<BoxCollider>();
		At(Obj("Stone", level, "Stone"), -10, 10, 50).AddComponent<BoxCollider>();
		At(Obj("GravityZone", level, "IncGravity"), 0, 10, 70).AddComponent<BoxCollider>().isTrigger = true;
		At(Obj("Grass", level, "Grass"), 0, 0, 100).AddComponent<BoxCollider>().isTrigger = true;
		var ground = At(Obj("Ground", level), 0, -0.5f, 0);
		// The ground's collider is 1 high and centred at y=-0.5, so its top lies at y=0. The boxes
		// and the car, placed at y=0.5 with unit colliders, rest on it.
		ground.transform.localScale = new Vector3(400, 1, 400);
		ground.AddComponent<BoxCollider>();
		ground.AddComponent<GroundCollisionLC>();
		Obj("COLLIDER", level).AddComponent<BoxCollider>();
		// A trigger 20 below the ground carries LevelFialAtOutTrig.
		var outside = At(Obj("OutOfBounds", level), 0, -20, 0);
		outside.AddComponent<BoxCollider>().isTrigger = true;
		outside.AddComponent<LevelFialAtOutTrig>();
		return level;
	}

	static GameObject Car(int n)
	{
		// All ten cars start at the same point, (0,0.5,0), and carry the Vehicle tag.
		var car = At(Obj("Car" + n, null, "Vehicle"), 0, 0.5f, 0);
		car.AddComponent<BoxCollider>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<RCCCarControllerV2>();
		car.AddComponent<CollisionTriggerHandler>();
		// Each corner gets a WheelCollider and a wheel object at the same spot, 1 to the side and
		// 1.5 to the front or back, and the wheel's wheelalign points at that collider.
		foreach (var (wheel, x, z) in new[] { ("FL", -1f, 1.5f), ("FR", 1f, 1.5f), ("RL", -1f, -1.5f), ("RR", 1f, -1.5f) })
		{
			var collider = At(Obj("WheelCollider" + wheel, car), x, 0, z).AddComponent<WheelCollider>();
			At(Obj("Wheel" + wheel, car), x, 0, z).AddComponent<wheelalign>().corresponding = collider;
		}
		// The roof, 1 above the car's origin, carries LevelFailatCarTopDown.
		var roof = At(Obj("Roof", car), 0, 1, 0);
		roof.AddComponent<BoxCollider>();
		roof.AddComponent<LevelFailatCarTopDown>();
		// The camera anchors are children of the car, so they move with it.
		At(Obj("CamPos", car), 0, 3, -8);
		At(Obj("CubeCamera", car), 0, 3, -10);
		At(Obj("FrontCam", car), 0, 2, 5);
		At(Obj("JumpCamera1", car), 6, 4, 0);
		At(Obj("JumpCamera2", car), -6, 4, 0);
		At(Obj("PLAYER", car), 0, 1, 0);
		return car;
	}

	static void Game()
	{
		var manager = Obj("GameManager").AddComponent<GameManager>();
		manager.Levels = new GameObject[10];
		manager.Cars = new GameObject[10];
		// Index i of both arrays holds level i + 1 and car i + 1, and all of them are made active.
		for (int i = 0; i < 10; i++)
		{
			manager.Levels[i] = Level(i + 1);
			manager.Cars[i] = Car(i + 1);
		}
		manager.Play_BGS = Obj("Play_BGS").AddComponent<AudioSource>();
		manager.LF_BGS = Obj("LF_BGS").AddComponent<AudioSource>();
		manager.LC_BGS = Obj("LC_BGS").AddComponent<AudioSource>();
		// Only three sounds are handed to GameManager; these two are just objects in the scene.
		Obj("STAR_BGG").AddComponent<AudioSource>();
		Obj("SHOOT_BGG").AddComponent<AudioSource>();

		var main = At(Obj("MainCamera", null, "MainCamera"), 0, 5, -10);
		main.AddComponent<Camera>();
		var crane = main.AddComponent<CraneCameraControl>();
		crane.distance = 10;
		crane.height = 5;
		crane.rotationDamping = 3;
		crane.heightDamping = 2;
		// The chase camera starts switched off: it logs its view at every physics step once on.
		var second = At(Obj("FollowCamera", null, null, false), 0, 5, -12);
		second.AddComponent<Camera>();
		var follow = second.AddComponent<CameraFollow>();
		follow.heightDamping = 2;
		follow.rotationDamping = 3;

		// The controls, task display and missions page start visible. Pause, store, help and the
		// ring and shooter task backgrounds start hidden.
		var ui = Obj("GameUI");
		ui.AddComponent<ButtonClickEvent>();
		manager.Controls_UI = Obj("Controls_UI", ui);
		manager.TaskDisplay_UI = Obj("TaskDisplay_UI", ui);
		manager.Task_Boxes = With<Text>(manager.TaskDisplay_UI, "Task_Boxes");
		manager.TaskRingBg = Obj("TaskRingBg", manager.TaskDisplay_UI, null, false);
		manager.Task_Rings = With<Text>(manager.TaskRingBg, "Task_Rings");
		manager.TaskShooterBg = Obj("TaskShooterBg", manager.TaskDisplay_UI, null, false);
		manager.Task_Machines = With<Text>(manager.TaskShooterBg, "Task_Machines");
		manager.Pause_UI = Obj("Pause_UI", ui, null, false);
		manager.MissionsPage_UI = Obj("MissionsPage_UI", ui);
		manager.Storepage_UI = Obj("Storepage_UI", ui, null, false);
		manager.HelpPage = Obj("HelpPage", ui, null, false);

		manager.LevelComplete_UI = Obj("LevelComplete_UI", ui, null, false);
		var complete = manager.LevelComplete_UI.AddComponent<LevelCompletePage>();
		complete.LvlSetup = Obj("LvlSetup", manager.LevelComplete_UI, null, false);
		// These Text objects are stored by reflection, so each name must be a public field of
		// LevelCompletePage.
		foreach (var name in new[] { "LevelScore_V", "TotalScore_V", "HealthBonus", "StarBonus", "LevelNumber", "Cash_Avail" })
			typeof(LevelCompletePage).GetField(name).SetValue(complete, With<Text>(manager.LevelComplete_UI, name));

		manager.LevelFail_UI = Obj("LevelFail_UI", ui, null, false);
		var fail = manager.LevelFail_UI.AddComponent<LeveFailPage>();
		Children(fail, manager.LevelFail_UI, "YourDead_Png", "LvlFail_Png");
		fail.LevelNumber = With<Text>(manager.LevelFail_UI, "LevelNumber");
		fail.StarsCount = With<Text>(manager.LevelFail_UI, "StarsCount");
		fail.Cash_Avail = With<Text>(manager.LevelFail_UI, "Cash_Avail");

		var health = Obj("HealthBar", ui);
		health.AddComponent<HealthBarDec>().Bar = With<Image>(health, "Bar");

		var loading = Obj("LoadingPage", ui);
		loading.AddComponent<Loading>();
		loading.AddComponent<ProgressBar>().Bar = With<Image>(loading, "Bar");
		manager.LoadingBG = With<Image>(loading, "LoadingBG");
		manager.LoadingBG.enabled = false;
		manager.LoadingPageStuff = new GameObject[3];
		// The pieces stand at y=200, 0 and -200. MoveUIBase.CallStart slides each one down from
		// 1000 above its spot, so the first comes from 1200.
		for (int i = 0; i < 3; i++)
		{
			manager.LoadingPageStuff[i] = At(Obj("Piece" + (i + 1), loading), 0, 200 - 200 * i, 0);
			manager.LoadingPageStuff[i].AddComponent<MoveUIBase>();
		}
	}

	static void LevelSelection()
	{
		var handlerObj = Obj("LevelSelectionHandler");
		var canvas = Obj("Canvas");
		var handler = handlerObj.AddComponent<LevelSelectionHandler>();
		handler.MissionSelection = Obj("MissionSelection", canvas);
		handler.missionsObject = Obj("Missions", handler.MissionSelection);
		handler.CurrentBalance = With<Text>(canvas, "CurrentBalance");
		var videos = handlerObj.AddComponent<LevelSelectionFBS>();
		videos.WatchVideos = new Image[10];
		videos.texts = new Text[10];
		videos.Lock_lvl = new Image[10];
		// The ten missions are labelled "LEVEL 1" to "LEVEL 10". Their lock, video and count parts
		// go into LevelSelectionFBS's arrays at index i for level i + 1.
		for (int i = 0; i < 10; i++)
		{
			var mission = Obj("Mission" + (i + 1), handler.missionsObject);
			mission.AddComponent<Button>();
			With<Text>(mission, "Label").text = "LEVEL " + (i + 1);
			videos.Lock_lvl[i] = With<Image>(mission, "Lock");
			videos.WatchVideos[i] = With<Image>(mission, "Video");
			videos.texts[i] = With<Text>(mission, "Count");
		}
		// WeaponSelection and StorePopup hide themselves in Awake, so both start closed.
		Obj("WeaponSelection", canvas).AddComponent<WeaponSelection>();
		Obj("StorePopup", canvas).AddComponent<StorePopup>();
	}
}
