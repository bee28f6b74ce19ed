// The game's four scenes, as the engine's scene files would hold them. A child object is named
// with its parent's path ("Heli1/Boom").
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Load (int level) {
		// The array's order gives the level numbers: 0 menu, 1 Info Scene, 2 Game2_new and 3
		// Game3, and both game levels are built by the same method. Engine.Load clears the old
		// scene and runs the chosen builder.
		Engine.scenes = new (string, System.Action)[] { ("Main Menu Scene", Menu), ("Info Scene", Info), ("Game2_new", Game), ("Game3", Game) };
		Engine.Load (level);
	}

	/// <summary>
	/// Every new GameObject joins the loaded scene's list as it is made. A hidden one is passed
	/// over by GameObject.Find and gets no Start, but Engine.Get still finds it.
	/// </summary>
	static GameObject Obj (string name, bool shown = true) {
		var g = new GameObject (name);
		g.SetActive (shown);
		return g;
	}

	/// <summary>
	/// Returns the new component, not the object, so callers reach the object through gameObject.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// The camera's sound toggles are separate objects, and each is made once per scene.
	/// </summary>
	static void Camera () {
		var sound = Add<PlaySound> ("Main Camera");
		sound.gameObject.AddComponent<AudioSource> ();
		sound.soundOnButton = Obj ("SoundOn");
		sound.soundOffButton = Obj ("SoundOff");
		sound.BGMusicOn = Obj ("MusicOn");
		sound.BGMusicOff = Obj ("MusicOff");
	}

	static void Menu () {
		Camera ();
		var menu = Add<MainMenuController> ("MainMenuController");
		menu.playButton = Obj ("Play");
		menu.moreGamesButton = Obj ("MoreGames");
		menu.progressBar = Add<UISlider> ("ProgressBar");
	}

	static void Info () {
		Camera ();
		var info = Add<InfoSceneScript> ("InfoSceneScript");
		info.p1 = Obj ("p1", false);
		info.p2 = Obj ("p2", false);
		info.p3 = Obj ("p3", false);
		info.p4 = Obj ("p4", false);
		info.alphaLoc = Obj ("AlphaLocation", false);
		info.julieLoc = Obj ("JulieLocation", false);
		info.bravoLoc = Obj ("BravoLocation", false);
		info.charlieLoc = Obj ("CharlieLocation", false);
		info.imgRed = Obj ("Red", false);
		info.help = Obj ("Help", false);
		info.imgjoypad = Obj ("Joypad", false);
		info.imgFire = Obj ("FireHelp", false);
		info.imgZoom = Obj ("ZoomHelp", false);
		info.imgGunChange = Obj ("GunChangeHelp", false);
		info.imgPause = Obj ("PauseHelp", false);
		info.imgMap = Obj ("Map", false);
		info.hand = Obj ("Hand", false);
		info.txtStory = Add<Text> ("StoryText");
		info.txtGo = Add<Text> ("GoText");
		info.storypanel = Obj ("StoryPanel");
		info.scenePanel = Obj ("ScenePanel");
		info.gamePanel = Obj ("GamePanel");
		info.bravoPanel = Obj ("BravoPanel");
		info.loading = Obj ("Loading1");
		info.loading2 = Obj ("Loading2");
		info.loading3 = Obj ("Loading3");
		info.loading4 = Obj ("Loading4");
		// The Go button's event calls btnGo.
		UIEventListener.Get (Obj ("Go")).onClick += go => info.btnGo ();
	}

	/// <summary>
	/// The blink object and its sprite are separate objects. The sprite is named with the "/Sprite"
	/// path and starts hidden, so a blink shows up as that object being shown.
	/// </summary>
	static GameObject Blink (string name) {
		var blink = Add<BlinkSprite> (name);
		blink.sprite = Obj (name + "/Sprite", false);
		return blink.gameObject;
	}

	/// <summary>
	/// The shot object is made before this runs, so it first joins the scene. Engine.Prefab then
	/// takes it out, so it gets no Start or Update, and only its "(Clone)" copies appear in the
	/// scene.
	/// </summary>
	static GameObject Weapon (string name, GameObject shot) {
		var launcher = Add<LaunchRocket> (name);
		launcher.Position = Obj (name + "/Position");
		launcher.Rocket = Engine.Prefab (shot);
		return launcher.gameObject;
	}

	static void Game () {
		var game = Add<GamePlayController> ("GamePlayController");
		// Tags set here are what FindGameObjectWithTag matches, and only on shown objects.
		game.gameObject.tag = "GamePlayController";
		game.gameObject.AddComponent<AudioSource> ();
		game.gateClosingSound = new AudioClip { name = "GateClosing" };
		game.pauseButton = Obj ("Pause");
		game.resumeButton = Obj ("Resume");
		game.replayButton = Obj ("Replay");
		game.mainMenuButton = Obj ("MainMenu");
		game.winPanel = Obj ("WinPanel");
		game.pausePanel = Obj ("PausePanel");
		game.playerControlObject = Obj ("PlayerControl");
		game.changeWeaponButton = Obj ("ChangeWeapon");
		game.shootButton = Obj ("Shoot");
		game.zoomButton = Obj ("Zoom");
		game.openGateObject = Obj ("OpenGate", false);
		game.player1Button = Obj ("Player1");
		game.player2Button = Obj ("Player2");
		game.player3Button = Obj ("Player3");
		game.player4Button = Obj ("Player4");
		// The lose and level-up panels' buttons share the branches of MainMenu and Replay.
		game.mainMenuFromLosePanel = Obj ("MainMenu");
		game.mainMenuFromLevelUp = Obj ("MainMenu");
		game.retryLevelButton = Obj ("Replay");
		game.nextLevelButton = Obj ("NextLevel");
		game.ImageCaptureButton = Obj ("Capture");
		game.player1DamageBar = Add<UISlider> ("Player1Bar");
		game.player2DamageBar = Add<UISlider> ("Player2Bar");
		game.player3DamageBar = Add<UISlider> ("Player3Bar");
		game.player4DamageBar = Add<UISlider> ("Player4Bar");
		game.TargetObjectDamageBar = Add<UISlider> ("TargetBar");
		game.gameOverPanel = Obj ("GameOverPanel", false);
		game.blinkPlayer = Blink ("PlayerBlink");
		// There are five blink slots: 0 to 3 for the guards and 4 for the target.
		game.blinkObject = new GameObject[5];
		game.selectedPlayerSprites = new GameObject[4];
		game.playerPositions = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			game.blinkObject[i] = Blink ("Player" + (i + 1) + "Blink");
			game.selectedPlayerSprites[i] = Obj ("Player" + (i + 1) + "Selected");
			game.playerPositions[i] = Obj ("Player" + (i + 1) + "Position");
			// Guards stand 20 apart on x: Player1Position is at 0 and Player3Position at 40.
			game.playerPositions[i].transform.position = new Vector3 (20 * i, 0, 0);
		}
		game.blinkObject[4] = Blink ("TargetBlink");

		var weapons = Add<WeaponManager> ("WeaponManager");
		weapons.gameObject.tag = "WeaponManager";
		weapons.zoomView = Obj ("ZoomView", false);
		// The rocket is built here because it needs a Rigidbody and LaunherStart. Instantiate
		// copies those components into each clone, while the bullet carries only its tag.
		var rocket = new GameObject ("Rocket");
		rocket.AddComponent<Rigidbody> ();
		rocket.AddComponent<LaunherStart> ();
		// Index 0 is the rifle and 1 the rocket launcher; WeaponManager cycles them as (index + 1)
		// % 2.
		weapons.weapons = new[] { Weapon ("Rifle", new GameObject ("Bullet") { tag = "Bullet" }), Weapon ("RocketLauncher", rocket) };

		var heli1 = Add<HelicopterEnemy> ("Heli1");
		heli1.gameObject.AddComponent<Helicopter> ();
		// Each enemy aims at one guard's position: Heli1 and Tank2 at Player1, Heli2 at Player2
		// and Tank1 at Player4, with none at Player3.
		heli1.targetToLookAt = game.playerPositions[0];
		heli1.Muzzle = Obj ("Heli1/Muzzle");
		heli1.Boom = Obj ("Heli1/Boom");
		var heli2 = Add<Heli2> ("Heli2");
		heli2.gameObject.AddComponent<Helicopter> ();
		heli2.targetToLookAt = game.playerPositions[1];
		heli2.Muzzle = Obj ("Heli2/Muzzle");
		heli2.Boom = Obj ("Heli2/Boom");
		var tank1 = Add<Tank2Script> ("Tank1");
		tank1.targetToLookAt = game.playerPositions[3];
		tank1.TankFire = Obj ("Tank1/Fire");
		tank1.Blast = Obj ("Tank1/Blast");
		var tank2 = Add<MyTankScript> ("Tank2");
		tank2.targetToLookAt = game.playerPositions[0];
		tank2.TankFire = Obj ("Tank2/Fire");
		tank2.Blast = Obj ("Tank2/Blast");

		var helper = Add<HelpingSoilderController> ("HelperSoldier");
		helper.gameObject.AddComponent<Animation> ();
		helper.gameObject.AddComponent<AudioSource> ();
		helper.fireClip = new AudioClip { name = "Fire" };
		helper.lightOfGun = Obj ("HelperSoldier/GunLight", false);
		// Two shown Wave1 objects at (40, 0, 60), away from the origin, give the helper soldier
		// something to turn toward.
		foreach (var name in new[] { "Enemy1", "Enemy2" }) {
			var enemy = Obj (name);
			enemy.tag = "Wave1";
			enemy.transform.position = new Vector3 (40, 0, 60);
		}
	}
}
