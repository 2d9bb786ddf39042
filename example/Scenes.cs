/*
 * Register stores two click sounds as assets and the five scene builders under their names, and
 * Host runs a builder when its scene loads. Builders create objects through Obj, add the game's
 * components and set their fields directly. Hidden objects start inactive, so their components
 * wake only once something activates them. Objects given to Host.KeepOut leave the scene as
 * prefabs.
 */
using UnityEngine;
using UnityEngine.UI;

// the game's scenes, built in code with the objects, tags, components and values that the scene
// files would hold
public static class Scenes {

	public static void Register () {
		// missing art: blank clicks
		Host.AddAsset("click_letter", new AudioClip { length = 0.2f });
		// Assets are stored under their names, so Resources.Load("click_word") returns this clip.
		Host.AddAsset("click_word", new AudioClip { length = 0.5f });
		// Registration order gives the build indices: start 0, menu 1, ads 2, preview 3, game 4,
		// which Application.loadedLevel and LoadLevel(int) use.
		Host.Register("start", Start);
		Host.Register("menu", Menu);
		Host.Register("ads", Ads);
		Host.Register("preview", Garage);
		Host.Register("game", Game);
	}

	static void Start () {
		// The first scene holds only the ads manager, with Google Play ids; the stub SDKs count
		// any non-empty id and zone as having a video.
		AdsManager ads = Obj("AdsManager").AddComponent<AdsManager>();
		ads.bundleVersion = "1.0";
		ads.market = Market.GooglePlay;
		ads.adcolonyAppId_GP = "adcolony-app";
		ads.adcolonyZone_GP = "adcolony-zone";
		ads.adcolonyZoneV4VC_GP = "adcolony-zone-v4vc";
		ads.unityadsGameId_GP = "unityads-game";
		ads.unityadsZoneV4VC_GP = "rewardedVideo";
		ads.adsInMainMenu = ads.adsInGarage = ads.adsInLoading = true;
		ads.adsAtPause = ads.adsAtMissionEnd = ads.adsInGame = true;
		ads.delayBetweenAdsInMenu = 60;
		ads.delayBetweenAdsInGame = 120;
		ads.autoLoadNextScene = true;
		ads.levelName = "menu";
	}

	static void Menu () {
		// Buttons are centred labels stacked 0.15 apart, from 0.7 down to 0.25 of the screen
		// height; each returns its component so its target can be set.
		Button<LoadLevel>("Play", 0.7f, "Play").levelName = "game";
		Button<LoadLevel>("Garage", 0.55f, "Garage").levelName = "preview";
		Button<MoreApps>("MoreApps", 0.4f, "More Games");
		Button<GoGooglePlay>("Rate", 0.25f, "Rate").googlePlayLink = "https://play.google.com/store/apps/details?id=com.example.cars";
		Label("Title", 0.5f, 0.92f, "Car Game", 32).gameObject.AddComponent<ButtonHide>().hideTime = 1;
		GameObject logo = Obj("Logo");
		logo.transform.position = new Vector3(0.5f, 0.82f, 0);
		logo.AddComponent<GUITexture>().texture = new Texture2D(256, 64) { name = "logo" };
		GUIAspectRatioScale scale = logo.AddComponent<GUIAspectRatioScale>();
		scale.sizePercent = 40;
		AdsPeriodically ads = Obj("Ads").AddComponent<AdsPeriodically>();
		ads.loc = Location.MainMenu;
		ads.timeToShowAds = 25;
		Obj("Exit").AddComponent<ExitByEscBtn>();
	}

	static void Ads () {
		Obj("Ads").AddComponent<AdsRunAtStart>().loc = Location.MainMenu;
		Button<LoadLevel>("Back", 0.2f, "Back").levelName = "menu";
	}

	static void Garage () {
		GameObject[] cars = new GameObject[3];
		// Car0 is unlocked and free; Car1 costs 1000 and Car2 2000, both locked.
		for (int i = 0; i < cars.Length; i++){
			cars[i] = Obj("Car" + i);
			CarLocked carLocked = cars[i].AddComponent<CarLocked>();
			carLocked.carLocked = i > 0;
			carLocked.carPrice = i * 1000;
		}
		// MAIN carries the garage gui and PlayerMoney together because PlayerMoney finds the gui
		// to update with GetComponent on its own object.
		GameObject main = Obj("MAIN");
		main.AddComponent<GarageController>().cars = cars;
		GarageGUIController gui = main.AddComponent<GarageGUIController>();
		main.AddComponent<PlayerMoney>();
		gui.selectBtn = Obj("SelectBtn");
		gui.selectLbl = Obj("SelectLbl");
		// UIText objects come with their Text component but bypass Obj, so they get none of its
		// tagging or parenting.
		gui.priceLbl = UIText("PriceLbl").gameObject;
		gui.buyBtn = Obj("BuyBtn");
		gui.lockIcon = Obj("LockIcon");
		gui.dialogBuying = Hidden("DialogBuying");
		gui.dialogNoMoney = Hidden("DialogNoMoney");
		gui.dialogNoVideo = Hidden("DialogNoVideo");
		gui.dialogFreeCoins = Hidden("DialogFreeCoins");
		gui.moneyTxt = UIText("Money");
		gui.loadingGui = Hidden("Loading");
		Obj("Ads").AddComponent<AdsRunAtStart>().loc = Location.Garage;
	}

	static void Game () {
		GameObject main = Obj("MAIN", null, "MAIN");
		GameController game = main.AddComponent<GameController>();
		GUIController2 gui = main.AddComponent<GUIController2>();
		main.AddComponent<PlayerMoney>();
		main.AddComponent<AudioSource>();
		main.AddComponent<CarDriving>();

		GameObject carList = Obj("Cars");
		carList.AddComponent<GameCarList>();
		Transform[] driverMeshes = new Transform[3];
		for (int i = 0; i < driverMeshes.Length; i++){
			// Cars sit under Cars, tagged "Player", ten units apart along x: Car0 at 0, Car1 at
			// 10, Car2 at 20.
			GameObject car = Obj("Car" + i, carList.transform, "Player");
			car.transform.localPosition = new Vector3(i * 10, 0, 0);
			car.AddComponent<Rigidbody>().isKinematic = true;
			car.AddComponent<Collider>();
			Obj("DriverPoint", car.transform).transform.localPosition = new Vector3(0, 1, 0);
			Obj("CarCollider", car.transform, "CarCollider").AddComponent<Collider>();
			driverMeshes[i] = Obj("Driver", car.transform).transform;
		}
		Obj("StartPoint").transform.position = new Vector3(100, 0, 50);

		GameObject rig = Obj("Camera");
		rig.AddComponent<AutoCam>();
		game.cameraCar = Obj("ChaseCamera", rig.transform).transform;
		GameObject map = Obj("MapCamera");
		map.AddComponent<SmoothFollowCSharp>();
		game.mapCamera = map.transform;
		GameObject driverCam = Obj("DriverCamera");
		driverCam.AddComponent<CamFixTo>();
		driverCam.AddComponent<DriverCamera>().meshes = driverMeshes;
		game.driverCamera = driverCam.transform;
		game.carArrow = Obj("CarArrow");
		game.carArrow.AddComponent<CarArrow>();
		Obj("GPSArrow").AddComponent<GPSArrow>().player = rig.transform;

		// The entrance is a child of a new Entrance object and stands at x 96, four units short of
		// StartPoint at x 100.
		GameObject entrance = Obj("CarEntrance", Obj("Entrance").transform, "CarEntrance");
		entrance.transform.position = new Vector3(96, 0, 50);
		entrance.AddComponent<CarEntrance>();
		entrance.AddComponent<Collider>();
		GameObject walker = Obj("PlayerFPS", null, "PlayerFPS");
		walker.AddComponent<FPSInputController>();
		walker.AddComponent<Gun>();
		walker.AddComponent<Collider>();
		// KeepOut takes the walker out of the scene's objects, so it serves as the prefab the game
		// controller gets.
		Host.KeepOut(walker);
		game.playerFirstPersonPrefab = walker;
		for (int i = 0; i < 2; i++){
			Obj("Enemy" + i, null, "Enemy").AddComponent<Enemy>();
		}

		GameObject checkpoints = Obj("Checkpoints");
		checkpoints.AddComponent<Checkpoints2>();
		for (int i = 0; i < 3; i++){
			GameObject cube = Obj("Cube" + i, checkpoints.transform);
			cube.AddComponent<MeshRenderer>();
			cube.AddComponent<Collider>();
			cube.AddComponent<CheckCube>();
		}
		GameObject gold = Obj("Gold");
		gold.AddComponent<CheckPoints>();
		for (int i = 0; i < 3; i++){
			Obj("Gold" + i, gold.transform, "Stuff").AddComponent<MeshRenderer>();
		}

		gui.pauseGUI = Hidden("PauseGUI");
		gui.pedalsGUI = Obj("Pedals");
		gui.buttonsGUI = Obj("Buttons");
		gui.enterExitBtn = Hidden("EnterExitBtn");
		gui.changeCamBtn = Obj("ChangeCamBtn");
		gui.btnPause = Obj("BtnPause");
		gui.statisticPanel = Hidden("StatisticPanel");
		gui.messagesGUI = Obj("Messages");
		gui.money = UIText("Money").gameObject;
		GameObject message = new GameObject("FloatingMessage", typeof(RectTransform));
		message.AddComponent<Text>();
		message.AddComponent<FloatingMessages>();
		Host.KeepOut(message);
		gui.floatingMessages = message;

		// the race
		Transform raceGui = Obj("GUIController").transform;
		// The race gui object keeps the name GUIController because Timer finds it by that name to
		// send ShowMissionTimeIsOut.
		GUIController race = raceGui.gameObject.AddComponent<GUIController>();
		race.pedals = gui.pedalsGUI.transform;
		race.timerT = Label("Timer", 0.5f, 0.95f, "", 24, raceGui);
		// Timer sits on the timer label because it writes the remaining time to the GUIText there;
		// the label then starts inactive, as does the countdown that holds the timer.
		Timer timer = race.timerT.gameObject.AddComponent<Timer>();
		race.timerT.gameObject.SetActive(false);
		race.countdown = Label("Countdown", 0.5f, 0.6f, "", 48, raceGui);
		race.countdown.gameObject.AddComponent<Countdown>().timer = timer;
		race.countdown.gameObject.SetActive(false);
		race.missionStatus = Label("MissionStatus", 0.5f, 0.9f, "", 20, raceGui);
		race.labelYouWinT = Label("YouWin", 0.5f, 0.5f, "You Win!", 48, raceGui);
		race.labelYouWinT.gameObject.SetActive(false);
		race.buttonFinishT = Label("ButtonFinish", 0.5f, 0.3f, "Next Level", 32, raceGui);
		race.buttonFinishT.gameObject.AddComponent<ButtonFinish>();
		race.menuPause = Obj("PauseMenu", raceGui).transform;
		Label("Continue", 0.5f, 0.5f, "Continue", 32, race.menuPause).gameObject.AddComponent<Continue>();
		// Only the pause menu's items are turned off; the PauseMenu object itself stays active.
		foreach (Transform item in race.menuPause) item.gameObject.SetActive(false);
		race.menuTimeIsOut = Hidden("TimeIsOutMenu").transform;
		// Created inactive at the root, then moved under the race gui, keeping its local transform
		// values.
		race.menuTimeIsOut.SetParent(raceGui, false);
		Obj("Paused").AddComponent<Paused>();
		GameObject finish = Obj("Finish");
		finish.AddComponent<Collider>();
		// Three flags, as many as the RaceCheckpoint objects below, whose ids 0, 1 and 2 fit the
		// array's indices.
		finish.AddComponent<FinishTrigger>().checkpoint = new bool[3];
		for (int i = 0; i < 3; i++){
			GameObject check = Obj("RaceCheckpoint" + i);
			check.AddComponent<Collider>();
			check.AddComponent<CheckpointTrigger>().id = i;
		}
		AdsPeriodically ads = Obj("Ads").AddComponent<AdsPeriodically>();
		ads.loc = Location.InGame;
		ads.timeToShowAds = 45;
	}

	static GameObject Obj (string name, Transform parent = null, string tag = "Untagged") {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.SetParent(parent, false);
		return obj;
	}

	static GameObject Hidden (string name) {
		GameObject obj = Obj(name);
		// Made inactive while the scene is being built, so Host's load leaves it and its
		// components asleep.
		obj.SetActive(false);
		return obj;
	}

	// a gui text at a viewport position, its font fitted to the screen
	static Transform Label (string name, float x, float y, string text, int size, Transform parent = null) {
		GameObject obj = Obj(name, parent);
		// x and y are viewport fractions; on the 1280 by 720 screen, (0.5, 0.7) is the point 640,
		// 504 in pixels.
		obj.transform.position = new Vector3(x, y, 0);
		GUIText guiText = obj.AddComponent<GUIText>();
		guiText.text = text;
		guiText.fontSize = size;
		obj.AddComponent<GUITextResize>();
		return obj.transform;
	}

	static T Button<T> (string name, float y, string text) where T : Button1 {
		// Every button is a centred 32-point label carrying T, so a touch command hits it at its
		// rect's centre.
		return Label(name, 0.5f, y, text, 32).gameObject.AddComponent<T>();
	}

	static Text UIText (string name) {
		return new GameObject(name, typeof(RectTransform)).AddComponent<Text>();
	}
}
