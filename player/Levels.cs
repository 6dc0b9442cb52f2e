// The levels as the player builds them: blank placeholders with the names, tags, components,
// children and field values that the game's scripts look up. No scene files, no art.
// Level 0 is the menu, 1 the race, 2 the Mesh Baker examples.
using DigitalOpus.MB.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Levels {

	public static void Build (int level) {
		if (level == 0) {
			Menu ();
		} else if (level == 1) {
			Race ();
		} else if (level == 2) {
			MeshBakerExamples ();
		}
	}

	static void Menu () {
		GameObject menuObject = Make ("MainMenu", null);
		MainMenu menu = menuObject.AddComponent<MainMenu> ();
		Shop shop = menuObject.AddComponent<Shop> ();
		menuObject.AddComponent<Share> ();
		menuObject.AddComponent<AudioSource> ();
		menu.ButtonClick = Clip ("ButtonClick");
		Make ("Admob", null).AddComponent<GoogleMobileAdsImplement> ();
		Make ("GAv4", null).AddComponent<GoogleAnalyticsV4> ();
		menu.MusicObject = Make ("Music", null);
		Music (menu.MusicObject, "MenuMusic");
		menu.Car = Shown (Make ("Car", null));

		GameObject canvas = Make ("Canvas", null);
		menu.Menu = Make ("Menu", canvas);
		menu.C = Label ("Coins", menu.Menu, "0");
		Buttons (menu.Menu, "Play_Btn", "RateUs_Btn", "MoreGames_Btn", "Share_Btn", "Fb_Btn", "Exit", "Game1", "Game2", "Game3");
		GameObject sound = Make ("Sound_Btn", menu.Menu);
		menu.SoundOn = Make ("SoundOn", sound);
		menu.SoundOff = Make ("SoundOff", sound);
		GameObject music = Make ("Music_Btn", menu.Menu);
		menu.MusicOn = Make ("MusicOn", music);
		menu.MusicOff = Make ("MusicOff", music);

		menu.Shop_Menu = Make ("Shop_Menu", canvas, false);
		menu.ShopBG = Make ("ShopBG", menu.Shop_Menu);
		menu.CarElements = Make ("CarElements", menu.Shop_Menu);
		shop.CarList = Make ("CarList", menu.CarElements);
		// Placed so that the list offset that Play_Btn sets for the selected car centres it.
		float[] places = { 0, -250, 250, -500, 500 };
		shop.Cars = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			shop.Cars[i] = Shown (At (Make ("ShopCar" + (i + 1), shop.CarList), places[i], 0, 0));
		}
		shop.CarPrices = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			shop.CarPrices[i] = Label ("Price" + (i + 2), shop.CarList, (i + 2) * 1000 + " coins").gameObject;
		}
		Buttons (menu.Shop_Menu, "Start_Btn");

		menu.LoadingScreen = Label ("LoadingScreen", canvas, "Loading...", false).gameObject;
		menu.ExitPopup = Make ("ExitPopup", canvas, false);
		Buttons (menu.ExitPopup, "Yes_btn", "Close_Exit");
		menu.RateUsPopUp = Make ("RateUsPopUp", canvas, false);
		Buttons (menu.RateUsPopUp, "Yes_RU_PopUp", "No_RU_PopUp");
	}

	static void Race () {
		GameObject canvas = Make ("Canvas", null);
		GameObject play = Make ("GamePlay", canvas);
		GameObject managerObject = Make ("GameManager", null);
		GameManager gm = managerObject.AddComponent<GameManager> ();
		managerObject.AddComponent<AudioSource> ();
		gm.Crash = new[] { Clip ("Crash1"), Clip ("Crash2") };
		gm.Horns = new[] { Clip ("Horn1"), Clip ("Horn2"), Clip ("Horn3") };
		gm.MonsterTruck_Sound = Clip ("MonsterTruck");
		gm.RemainingTimeSound = Clip ("HurryUp");
		gm.StartEngineSound = Clip ("StartEngine");
		gm.Sound = Clip ("Go");

		gm.GamePlay = play;
		gm.Msg = Label ("Msg", play, "Ready");
		gm.Msg_Shadow = Label ("Msg_Shadow", play, "Ready");
		gm.TotalCoinText = Label ("TotalCoinText", play, "0");
		gm.Distance = Bar ("Distance", play, 1690, 0);
		gm.DistanceText = Label ("DistanceText", play, "0 m");
		gm.DistanceText_Shadow = Label ("DistanceText_Shadow", play, "0 m");
		gm.TotalDistanceCovered = Label ("TotalDistanceCovered", play, "0 m");
		gm.TotalDistanceCovered_Shadow = Label ("TotalDistanceCovered_Shadow", play, "0 m");
		// The clock's texts and bar are the slider's children: CountTime reads two Texts and an Image.
		gm.TimePeriod = Bar ("TimePeriod", play, 35, 35);
		gm.TimeText = Label ("TimeText", gm.TimePeriod.gameObject, "35 s");
		gm.TimeText_Shadow = Label ("TimeText_Shadow", gm.TimePeriod.gameObject, "35 s");
		gm.TimeText.fontSize = gm.TimeText_Shadow.fontSize = 20;
		Make ("TimeBar", gm.TimePeriod.gameObject).AddComponent<Image> ();
		gm.StopWatch = Make ("StopWatch", play);
		gm.StopWatch.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
		gm.HurryUpMsg = Label ("HurryUpMsg", play, "Hurry Up!", false).gameObject;
		gm.Pausebtn = Make ("PauseBtn", play, false);
		gm.Button_Left = Make ("ButtonLeft", play, false);
		gm.Button_Right = Make ("ButtonRight", play, false);
		gm.PausePopUp = Make ("PausePopUp", canvas, false);
		gm.GameOverPopup = Make ("GameOver", canvas, false);

		GameObject ce = Label ("CE", play, "CheckPoint", false).gameObject;
		ce.AddComponent<AudioSource> ();
		ce.AddComponent<CheckPoint_Extended> ().SoundEffect1 = Clip ("TimeExtended");
		GameObject checkPoint = At (Make ("CheckPoint", Make ("Track", null)), 1690, 0, 0);
		Box (checkPoint, 4, 10, 40, true);
		checkPoint.AddComponent<AudioSource> ();
		CheckPoint cp = checkPoint.AddComponent<CheckPoint> ();
		cp.CE = ce;
		cp.Sound = Clip ("CheckPoint");

		Player (gm, play);

		GameObject follower = Make ("Follower", null);
		follower.AddComponent<CarFollower> ();
		Music (follower, "RaceMusic");
		gm.PlayerPositions = new GameObject[5];
		gm.SpawnPoints = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Lane 0 is the leftmost: driving along +x, left is +z.
			gm.PlayerPositions[i] = At (Make ("Lane" + i, follower), 0, 0, 8 - 4 * i);
			gm.SpawnPoints[i] = At (Make ("SpawnPoint" + i, follower), 100, 0, 8 - 4 * i);
		}
		GameObject destroyer = At (Make ("Destroyer", follower), -40, 0, 0);
		Box (destroyer, 2, 20, 60, true);
		destroyer.AddComponent<Rigidbody> ().isKinematic = true;
		destroyer.AddComponent<CarDestroyer> ();
		gm.CarPosition = Make ("CarPosition", follower);
		Make ("CarHeight", follower).AddComponent<CarHeight> ();

		gm.Road1 = Road ("Road01", 0);
		gm.Road2 = Road ("Road02", 329.92f);

		GameObject coin = Shown (Make ("Coin", null, true, "Coins"));
		Box (coin, 1.5f, 1.5f, 1.5f, true);
		coin.AddComponent<AudioSource> ();
		coin.AddComponent<Coins> ().Sound = Clip ("Coin");
		Host.MakePrefab (coin);
		gm.Coins = coin;

		GameObject crash = Make ("CrashParticles", null);
		Host.MakePrefab (crash);
		GameObject traffic = Make ("Traffic", null);
		gm.EnemyCars = new GameObject[40];
		for (int i = 0; i < 40; i++) {
			gm.EnemyCars[i] = Shown (Make ("EnemyCar" + (i + 1), traffic, false, "Cars"));
			Box (gm.EnemyCars[i], 4, 2, 2);
			Enemy (gm.EnemyCars[i], crash);
		}

		gm.PickUps = new[] { PickUp ("Boost"), PickUp ("shield"), PickUp ("coin_magnet"), Ramp ("Ramp", crash), Ramp ("RampJeep", crash) };
		gm.PickUps[0].transform.rotation = Quaternion.Euler (0, 270, 0);
		CoinMagnet_Shield_Boost boost = gm.PickUps[0].GetComponent<CoinMagnet_Shield_Boost> ();
		boost.B1 = Shown (Make ("B1", gm.PickUps[0]));
		boost.B2 = Shown (Make ("B2", gm.PickUps[0]));
		gm.PickUps[0].GetComponent<MeshRenderer> ().enabled = false;

		// The monster truck pick-up sits on the jeep ramp, in front of its jumper.
		GameObject jeep = gm.PickUps[4];
		GameObject truck = At (Make ("MonsterTruckPickUp", jeep), -4, -2.5f, 0);
		Box (truck, 2, 2, 3, true);
		JeepR jeepR = truck.AddComponent<JeepR> ();
		jeepR.CarBodyParts = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			jeepR.CarBodyParts[i] = Shown (Make ("JeepPart" + (i + 1), jeep));
		}
		jeep.GetComponent<EnemyCarAI> ().MonsterTruck = truck;
	}

	// The player's car: it drives along +x, its model turned as the scripts reset it.
	static void Player (GameManager gm, GameObject play) {
		GameObject car = Make ("Player", null, true, "Player");
		car.transform.rotation = Quaternion.Euler (0, -90, 0);
		Car_Controller cc = car.AddComponent<Car_Controller> ();
		car.AddComponent<Rigidbody> ();
		Box (car, 4, 2, 2);
		car.AddComponent<AudioSource> ();
		cc.Sound = Clip ("LittleBoost");
		cc.Boost_Sound = Clip ("Boost");

		GameObject model = Make ("Model", car, true, "Model");
		cc.Cars = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			cc.Cars[i] = Shown (Make ("Car" + (i + 1), model, false));
		}
		gm.MonsterJeep = Shown (Make ("MonsterJeep", car, false, "Model"));
		Box (At (Make ("Left", car), 0, 0, 1.2f), 3, 1.5f, 0.5f).gameObject.AddComponent<LR_Hit> ();
		Box (At (Make ("Right", car), 0, 0, -1.2f), 3, 1.5f, 0.5f).gameObject.AddComponent<LR_Hit> ();
		Box (At (Make ("CarPusher", car), 2.2f, 0, 0), 0.6f, 1.5f, 1.8f).gameObject.AddComponent<CarPusher> ();
		cc.Ray1 = At (Make ("Ray1", car), 2.6f, 0, 0.8f);
		cc.Ray2 = At (Make ("Ray2", car), 2.6f, 0, -0.8f);
		cc.Cam = Make ("Camera", car);
		cc.Cam.AddComponent<MotionBlur> ();
		cc.Sparkles_Yellow = Make ("Sparkles_Yellow", car, false);
		cc.Sparkles_Green = Make ("Sparkles_Green", car, false);
		cc.Sparkles_Purple = Make ("Sparkles_Purple", car, false);
		cc.Sparkles_Blue = Make ("Sparkles_Blue", car, false);
		cc.HighSpeed = Make ("HighSpeed", car, false);
		cc.Boost_P = Make ("Boost_P", car, false);
		cc.Magnet_P = Make ("Magnet_P", car, false);
		cc.Sheild_P = Make ("Sheild_P", car, false);
		Make ("LittleBoost_P", car, true, "lilBoost");

		cc.GamePlay_Pause = gm.Pausebtn;
		cc.GamePlay_Left = gm.Button_Left;
		cc.GamePlay_Right = gm.Button_Right;
		cc.QuitGameGUI = gm.GameOverPopup;
		cc.Disbg1 = Make ("DistanceBg1", play);
		cc.Disbg2 = Make ("DistanceBg2", play);
		cc.Disbg3 = Make ("DistanceBg3", play);
		cc.LittleBoostBar = Make ("LittleBoostBar", play, false);
		cc.ComboBar_s = Bar ("ComboBar", cc.LittleBoostBar, 35, 0);
		cc.BoostBar = Make ("BoostBar", play, false);
		cc.BoostBar_s = Bar ("BoostBarSlider", cc.BoostBar, 200, 0);
		cc.Boost_img = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			cc.Boost_img[i] = Make ("BoostImage" + (i + 1), play, false);
		}
		cc.BoostMsg = Label ("BoostMsg", play, "", false);
		cc.BoostMsg_Shadow = Label ("BoostMsg_Shadow", cc.BoostMsg.gameObject, "");
	}

	// A road piece 329.92 long; the box at its far end is what the Destroyer meets.
	static GameObject Road (string name, float x) {
		GameObject road = Shown (At (Make (name, null, true, "Road"), x, 0, 0));
		Box (road, 1, 4, 40).center = new Vector3 (164.96f, 0, 0);
		return road;
	}

	static void Enemy (GameObject go, GameObject crash) {
		go.AddComponent<Rigidbody> ();
		EnemyCarAI ai = go.AddComponent<EnemyCarAI> ();
		ai.Hit_Particle = Make ("HitParticle", go, false);
		ai.Destroy_Particles = crash;
	}

	static GameObject PickUp (string name) {
		GameObject go = Shown (Make (name, null, false, "Powerups"));
		Box (go, 2, 6, 3, true);
		go.AddComponent<AudioSource> ();
		CoinMagnet_Shield_Boost pickUp = go.AddComponent<CoinMagnet_Shield_Boost> ();
		pickUp.Sound = Clip ("PickUp");
		pickUp.BoostSound = Clip ("BoostPickUp");
		return go;
	}

	// A ramp rides 3 above the road, turned as GameManager turns it; its jumper reaches down to
	// the car.
	static GameObject Ramp (string name, GameObject crash) {
		GameObject ramp = Shown (Make (name, null, false, "Cars"));
		ramp.transform.rotation = Quaternion.Euler (270, 270, 0);
		Box (ramp, 6, 1, 3);
		Enemy (ramp, crash);
		GameObject jumper = At (Make ("Jumper", ramp, false), 0, -2.5f, 0);
		Box (jumper, 6, 2, 3, true);
		jumper.AddComponent<CarRamp> ();
		ramp.GetComponent<EnemyCarAI> ().RampCollider = jumper;
		ramp.AddComponent<JumpStopper> ().Jumper = jumper;
		return ramp;
	}

	static void MeshBakerExamples () {
		GameObject descriptions = Make ("Descriptions", null);
		descriptions.AddComponent<MB_PrepareObjectsForDynamicBatchingDescription> ();
		descriptions.AddComponent<MB_BatchPrepareObjectsForDynamicBatchingDescription> ();
		descriptions.AddComponent<MB_ExampleSkinnedMeshDescription> ();
		Shown (Make ("Mover", null)).AddComponent<MB_ExampleMover> ().axis = 1;
		GameObject target = Make ("BakeTarget", null);
		MB3_TextureBaker textureBaker = target.AddComponent<MB3_TextureBaker> ();
		for (int i = 1; i <= 3; i++) {
			textureBaker.objectsToCombine.Add (Shown (At (Make ("Block" + i, target), 3 * i, 0, 10)));
		}
		Make ("MeshBaker", target).AddComponent<MB3_MeshBaker> ();
		Make ("Baker", null).AddComponent<BakeTexturesAtRuntime> ().target = target;
	}

	static GameObject Make (string name, GameObject parent, bool active = true, string tag = "Untagged") {
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3 ();
			go.transform.localRotation = Quaternion.identity;
		}
		go.SetActive (active);
		return go;
	}

	static GameObject At (GameObject go, float x, float y, float z) {
		go.transform.position = (go.transform.parent ? go.transform.parent.position : new Vector3 ()) + new Vector3 (x, y, z);
		return go;
	}

	static GameObject Shown (GameObject go) {
		go.AddComponent<MeshRenderer> ();
		return go;
	}

	static void Buttons (GameObject parent, params string[] names) {
		foreach (string name in names) {
			Make (name, parent);
		}
	}

	static Text Label (string name, GameObject parent, string text, bool active = true) {
		Text label = Make (name, parent, active).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Slider Bar (string name, GameObject parent, float max, float value) {
		Slider bar = Make (name, parent).AddComponent<Slider> ();
		bar.maxValue = max;
		bar.value = value;
		return bar;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	// A source that plays on start, as a scene's music does.
	static void Music (GameObject go, string clip) {
		AudioSource source = go.AddComponent<AudioSource> ();
		source.clip = Clip (clip);
		source.Play ();
	}

	static BoxCollider Box (GameObject go, float x, float y, float z, bool trigger = false) {
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
		return box;
	}
}
