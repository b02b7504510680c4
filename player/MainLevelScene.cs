// Scene "mainlevel", made up in code from the game's scripts as its scene file would: menus and HUD, music, the camera rig
// with the land and its rewind, ground pieces, coins, hazards and spawners, and the runner's Creator.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class MainLevelScene
{
	/// <summary>A ground piece 20 long with its top at y 0: it asks for the next piece when the runner reaches it.</summary>
	static GameObject Piece(string name, GameObject coin, bool withCoin = true)
	{
		// The 20-by-2 box offset by (10, -1) spans x 0 to 20 and y -2 to 0, so the top is at y 0.
		// NormalPos marks the right end at x 20, and CoinPos sits 1 above the middle.
		GameObject piece = Node(name, tag: "GroundBox");
		Box<BoxCollider2D>(piece, 20, 2, false, 10, -1);
		piece.AddComponent<Animation>().clip = new AnimationClip { name = name + "Rise" };
		Instantiator instantiator = piece.AddComponent<Instantiator>();
		instantiator.normalPos = Node("NormalPos", piece, 20, 0).transform;
		if (withCoin)
			instantiator.coinPos = Node("CoinPos", piece, 10, 1).transform;
		// The trigger is 100 tall near the left end, so the runner crosses it at any height.
		// GroundTrigger answers only its first entry.
		GameObject trigger = Node("LandTrigger", piece, 1, 1);
		Box<BoxCollider2D>(trigger, 2, 100, true);
		trigger.AddComponent<GroundTrigger>().coin = coin;
		return piece;
	}

	/// <summary>
	/// Parts are trigger boxes placed relative to their ground piece, so they become part of the
	/// piece's prefab.
	/// </summary>
	static GameObject Part(GameObject piece, string name, float x, float y, float width, float height)
	{
		GameObject part = Node(name, piece, x, y);
		Box<BoxCollider2D>(part, width, height, true);
		return part;
	}

	static ParticleSystem Particles(GameObject go)
	{
		go.AddComponent<Renderer>();
		return go.AddComponent<ParticleSystem>();
	}

	public static void Make()
	{
		GameObject coin = Node("Coin");
		Box<CircleCollider2D>(coin, 1, 1, true);
		coin.AddComponent<Coin>();
		// The coin is made a prefab here; GroundTrigger receives it to place at the CoinPos marks.
		Engine.Prefab(coin);

		GameObject plain = Piece("GroundPlain", coin);
		GameObject flat = Piece("GroundFlat", coin, false);
		GameObject fire = Piece("GroundFire", coin, false);
		// The flame sits at x 12 on its piece and kills by fire. Its particle system is handed to
		// the piece's Instantiator.
		GameObject flame = Part(fire, "Fire", 12, 0.5f, 1, 1);
		flame.AddComponent<Hazard>().isDeathByFire = true;
		fire.GetComponent<Instantiator>().fireEmitter = Particles(flame);
		GameObject windy = Piece("GroundWind", coin);
		Part(windy, "Wind", 10, 1, 4, 2).AddComponent<Wind>().windCoeff = 6;
		GameObject water = Piece("GroundWater", coin);
		WaterPusher pusher = Part(water, "Water", 10, 0.5f, 8, 1).AddComponent<WaterPusher>();
		pusher.waterCoeff = 3;
		pusher.waterSplashes = Particles(Node("Splashes", pusher.gameObject));
		GameObject speed = Piece("GroundSpeed", coin);
		Part(speed, "SpeedUp", 10, 1, 1, 2).AddComponent<SpeedSwitch>().speedChange = 0.1f;
		GameObject tribbles = Piece("GroundTribbles", coin);
		TribbleEmitter emitter = Part(tribbles, "TribbleEmitter", 5, 1, 1, 2).AddComponent<TribbleEmitter>();
		emitter.emitterPos = Node("EmitterPos", emitter.gameObject, 0, 2).transform;
		GameObject secret = Piece("GroundSecret", coin);
		// A solid box tagged "secretground" spans x 8 to 12 and y -1 to 0, just under the piece's
		// top.
		Box<BoxCollider2D>(Node("SecretGround", secret, 10, -0.5f, "secretground"), 4, 1);

		GameObject[] set1 = { plain, flat, fire }, set2 = { windy, water, speed }, set3 = { tribbles, secret };
		// The order matters for CaveLand: caves[0] is the start, caves[1] the end, and caves[2]
		// and caves[3] are the middle pieces. GetCaveObj(-3) returns CaveA, GetCaveObj(-4) returns
		// CaveB, and caveCount is 4.
		GameObject[] caves = { Piece("CaveStart", coin), Piece("CaveEnd", coin), Piece("CaveA", coin), Piece("CaveB", coin) };
		// Prefabs are made only after each piece has all its parts, so the parts are included.
		foreach (GameObject piece in set1.Concat(set2).Concat(set3).Concat(caves))
			Engine.Prefab(piece);

		GameObject music = Node("Music", tag: "Music");
		// The level's music starts silent, while the menu music plays at once.
		music.AddComponent<AudioSource>().volume = 0;
		Node("MusicMenu", tag: "Music_menu").AddComponent<AudioSource>().Play();
		Node("RandomProvider").AddComponent<RandomProvider>();

		// The camera, the land builder and the spawn points are children of the rig, so they keep
		// their offsets as the rig's velocity carries them.
		GameObject rig = Node("CameraRig");
		rig.AddComponent<RelentlessMove2>().velocity = new Vector2(10, 0);
		GameObject camera = Node("Main Camera", rig, 8, 3, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		camera.AddComponent<camerafon>().fonColors = new[] { new Color32(40, 60, 90, 255), new Color32(90, 40, 60, 255), new Color32(40, 90, 60, 255) };
		GameObject land = Node("LandBaron", rig);
		LandBaron baron = land.AddComponent<LandBaron>();
		baron.groundSet1 = set1;
		baron.groundSet2 = set2;
		baron.groundSet3 = set3;
		baron.enable2SetAfter = 5;
		baron.enable3SetAfter = 10;
		CaveLand caveLand = land.AddComponent<CaveLand>();
		caveLand.caveStart = caves[0];
		caveLand.caveEnd = caves[1];
		caveLand.caveMiddle = new[] { caves[2], caves[3] };
		// With these values, StartCave sets caveLengthLeft to 5. IsInCave then returns true five
		// times and leaves 0, where IsCaveEnd holds. A cave ending at land index 20 makes
		// UpdateNextCaveIndex put the next start at 40.
		caveLand.caveStartIndex = 15;
		caveLand.caveLength = 5;
		caveLand.caveGap = 20;
		// The Reverter's 100-tall trigger sits 60 to the right of the land builder. A kinematic
		// body is added so its trigger reports contacts.
		GameObject swipper = Node("Reverter", land, 60, 0);
		Box<BoxCollider2D>(swipper, 1, 100, true);
		Body(swipper, true);
		Reverter reverter = swipper.AddComponent<Reverter>();
		reverter.endSwitch = Node("EndSwitch", land, 0, -1000, "Endswitch").transform;
		Box<BoxCollider2D>(reverter.endSwitch.gameObject, 1, 100, true);

		// Rocks are dynamic bodies tagged "Destructible". Their spawn point rides the rig 25 ahead
		// and 12 up, with random spread only along x.
		GameObject rock = Node("Rock", tag: "Destructible");
		Body(rock);
		Box<BoxCollider2D>(rock, 1, 1);
		rock.AddComponent<SelfDestruct>();
		Spawner spawner = Node("Spawner").AddComponent<Spawner>();
		spawner.objectsToSpawn = new[] { Engine.Prefab(rock) };
		spawner.positionBase = Node("SpawnPoint", rig, 25, 12).transform;
		spawner.positionRandomBounds = new Vector3(5, 0, 0);
		spawner.forceBase = new Vector2(-2, 0);
		spawner.forceRandomBounds = new Vector2(1, 0);
		spawner.torqueRandomBounds = 1;
		spawner.timeOffset = 5;
		spawner.timePeriod = 8;
		spawner.startSelf = true;

		// Meteors are trigger circles that kill with the meteor death. The alarm label is handed
		// to their spawner further down.
		GameObject meteor = Node("Meteor");
		Body(meteor);
		Box<CircleCollider2D>(meteor, 1, 1, true);
		meteor.AddComponent<Hazard>().isMeteorDeath = true;
		meteor.AddComponent<SelfDestruct>();
		MeteorSpawner meteors = Node("MeteorSpawner").AddComponent<MeteorSpawner>();
		meteors.objectsToSpawn = new[] { Engine.Prefab(meteor) };
		meteors.positionBase = Node("MeteorPoint", rig, 30, 20).transform;
		meteors.positionRandomBounds = new Vector3(3, 0, 0);
		meteors.forceBase = new Vector2(-4, -2);
		meteors.timeOffset = 20;
		meteors.timePeriod = 30;
		meteors.meteorTimeOffset = 0.5f;
		meteors.meteorCount = 3;
		meteors.startSelf = true;

		// A tribble is a solid circle of radius 0.1 with a dynamic body.
		GameObject tribble = Node("Tribble", tag: "Destructible");
		Body(tribble);
		Box<CircleCollider2D>(tribble, 0.2f, 0.2f);
		tribble.AddComponent<TribbleDestroy>();
		Node("TribbleHolder").AddComponent<TribbleHolder>().tribbleObj = Engine.Prefab(tribble);

		// The chaser starts 30 behind the origin at 9 per second, one less than the rig's 10.
		GameObject chaser = Node("Chaser", null, -30, 0.5f);
		Body(chaser, true);
		chaser.AddComponent<RelentlessMove>().velocity = new Vector2(9, 0);
		GameObject cage = Node("Cage", chaser, 0, 2);
		cage.AddComponent<DistanceJoint2D>();
		cage.AddComponent<OpenCage>();
		GameObject fall = Node("FallZone", null, 0, -30);
		// The fall zone lies 30 below the ground and is a million wide, so a runner that falls off
		// anywhere meets it. Both Hazard flags stay false, so Die gets (false, false).
		Box<BoxCollider2D>(fall, 1000000, 2, true);
		fall.AddComponent<Hazard>();

		// One plain piece is placed at the origin, spanning x 0 to 20. Creator's start point at
		// (2, 1.5) is above it, and its LandTrigger at x 1 asks for the second piece.
		Object.Instantiate(plain, Vector3.zero, Quaternion.identity);
		MenuManager mm = Node("MenuManager").AddComponent<MenuManager>();
		mm.creator = Creator(2, 1.5f);
		mm.swipper = reverter;
		GameObject canvas = Node("Canvas");
		mm.StartPanel = Node("StartPanel", canvas);
		mm.StartPanel2 = Node("StartPanel2", canvas);
		Button("Play", mm.StartPanel2, mm.StartGame);
		Text tapText = Label("TapText", mm.StartPanel2);
		// RebornAutoStarter gets the very label it sits on.
		tapText.gameObject.AddComponent<RebornAutoStarter>().text = tapText;
		mm.HOWTOPLAYMenu = Node("HowToPlay", canvas, active: false);
		mm.RevertPanel = Node("RevertPanel", canvas, active: false);
		mm.buttonBloker = Node("ButtonBlocker", canvas, active: false);

		mm.HUD = Node("HUD", canvas);
		mm.distanceDisplay = Label("Distance", mm.HUD, "0");
		mm.coinsDisplay = Label("Coins", mm.HUD);
		mm.coinsAnimation = mm.coinsDisplay.gameObject.AddComponent<Animator>();
		// The HUD's Revert button calls the Reverter directly rather than going through
		// MenuManager.
		Button("Revert", mm.HUD, reverter.Revert);
		// The reborn text and the meteor alarm start hidden.
		mm.rebornTextPanel = Label("RebornText", mm.HUD, "", false).gameObject;
		meteors.alarm = Label("Alarm", mm.HUD, "METEORS!", false).gameObject;
		GameObject sparks = Node("Sparks", mm.HUD);
		Particles(sparks);
		sparks.AddComponent<ParticleOrder>();

		mm.LoseMenuPanel = Node("LoseMenu", canvas, active: false);
		mm.distanceText = Label("RunDistance", mm.LoseMenuPanel);
		mm.hiScoreText = Label("HiScore", mm.LoseMenuPanel);
		mm.distanceTextPause = Label("PauseDistance", mm.LoseMenuPanel);
		// Reborn and Ad are kept on MenuManager as well as wired to their calls; Restart and Menu
		// are only wired.
		mm.RebornButton = Button("Reborn", mm.LoseMenuPanel, mm.Reborn);
		mm.AdButton = Button("Ad", mm.LoseMenuPanel, mm.WatchAdWithReword);
		Button("Restart", mm.LoseMenuPanel, mm.RestartGame);
		Button("Menu", mm.LoseMenuPanel, mm.GotoMainMenu);
		mm.ChallangePanel = Node("ChallengeComplete", canvas, active: false);
		Label("ChallengeText", mm.ChallangePanel, "CHALLENGE COMPLETE!");
		Button("ChallengeRestart", mm.ChallangePanel, mm.RestartGame);
		Button("ChallengeMenu", mm.ChallangePanel, mm.GotoMainMenu);
	}
}
