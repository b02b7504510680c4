/*
 * Tests for scene "mainlevel". Each one seeds PlayerPrefs or RandomProvider statics where it needs
 * to, loads the scene, clicks named buttons, advances engine time and then checks texts, objects,
 * prefs and Play Games progress. The GameTest constructor clears prefs, the engine and the
 * RandomProvider statics before every test, so no test depends on another. Several tests read
 * static state such as MenuManager.menuManager and RandomProvider.lastTimes, which is also why
 * GameTest turns off parallel test runs.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>The jobs of scene "mainlevel", played through its buttons and taps.</summary>
public class MainLevelTests : GameTest
{
	[Fact]
	public void LevelOpensWithCoinsColourAndTheSelectedRunner()
	{
		// Coins and the runner index are stored before the load, so the scene has to read them as
		// it starts.
		PrefsManager.AddCoin(7);
		PrefsManager.MinimanSet(3);
		Load("mainlevel");
		Assert.Equal("7", Text("Coins"));
		Assert.Equal("TAP   TO   PLAY", Text("TapText"));
		Assert.Equal("Miniman3", Find<MinimanDeath>().name);
		// RandomProvider.lastColor indexes camerafon.fonColors. Only the red channel is compared,
		// with the Color32 byte turned into a float: 255 gives 1.
		Color32 chosen = Find<camerafon>().fonColors[RandomProvider.lastColor];
		Assert.Equal(chosen.r / 255f, Find<Camera>().backgroundColor.r);
	}

	[Fact]
	public void PlayStartsEveryGameStartAndTheMusic()
	{
		// Signing in first lets the achievement increment be recorded, and the progress read here
		// is the baseline for the +1 check below.
		PlayGamesPlatform.Activate().Authenticate(ok => { }, false);
		double apprentice = PlayGamesPlatform.Instance.GetProgress("ACHIEVEMENT_APPRENTICE_ID");
		Load("mainlevel");
		Click("Play");
		Engine.Run(3);
		Assert.False(Active("StartPanel2") || Active("StartPanel"));
		// After 3 s both the runner and RelentlessMove2 are past x 10. RelentlessMove only has to
		// be past -20, so it can trail well behind.
		Assert.True(Runner().position.x > 10 && Find<RelentlessMove2>().GetPosition() > 10);
		Assert.True(Find<RelentlessMove>().GetPosition() > -20);
		Assert.False(Find<DistanceJoint2D>().enabled);
		AudioSource[] music = GameObject.FindGameObjectWithTag("Music").GetComponents<AudioSource>();
		Assert.True(music[0].isPlaying && music[0].volume > 0.5f);
		Assert.False(GameObject.FindGameObjectWithTag("Music_menu").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(apprentice + 1, PlayGamesPlatform.Instance.GetProgress("ACHIEVEMENT_APPRENTICE_ID"));
		// The constructor sets adsCounter to 0, so a single Play must raise it to exactly 1.
		Assert.Equal(1, RandomProvider.adsCounter);
	}

	[Fact]
	public void RunnerRunsAtItsSpeedAndJumpsTwice()
	{
		Load("mainlevel");
		// The first call clicks Play, jumps from the ground, and then measures an air tap. A gain
		// of more than 3 means a second jump took place.
		Assert.True(TapInTheAir() > 3);
		// The horizontal speed must equal 10 when rounded to one decimal place.
		Assert.Equal(10, Runner().GetComponent<Rigidbody2D>().velocity.x, 1);
		// The second call skips the start and taps again after 0.6 s. Both jumps are spent, so the
		// velocity keeps dropping and the change is negative.
		Assert.True(TapInTheAir() < 0);
	}

	[Fact]
	public void GroundGoesOnAheadOfTheRunner()
	{
		Load("mainlevel");
		Click("Play");
		Engine.Run(2.5f);
		// The front of the ground is the largest x among objects tagged GroundBox. It has to stay
		// more than 10 units ahead of the runner.
		float front = Engine.Objects.Where(go => go.CompareTag("GroundBox")).Max(go => go.transform.position.x);
		Assert.True(front > Runner().position.x + 10);
	}

	[Fact]
	public void TouchedCoinIsCountedAndAnimated()
	{
		Load("mainlevel");
		Click("Play");
		// A copy of GroundTrigger's coin prefab is placed at (8, 1, 0) on the runner's path.
		// "!coin" is true once the object is destroyed, and the wait lasts at most 3 s.
		GameObject coin = (GameObject)Object.Instantiate(Find<GroundTrigger>().coin, new Vector3(8, 1), Quaternion.identity);
		RunUntil(() => !coin, 3);
		Assert.Equal(1, PrefsManager.CurrentCoinCount());
		Assert.Equal("1", Text("Coins"));
		Assert.Equal("Get", Find<Animator>().lastTrigger);
	}

	[Fact]
	public void EffectPiecesActOnTheRunner()
	{
		Load("mainlevel");
		Click("Play");
		// The 0.1 s run lets the level lay its ground. Then every piece ahead of x 0 is destroyed
		// so a hand-built row can go there, and ToArray snapshots the list before Destroy runs.
		Engine.Run(0.1f);
		LandBaron baron = Find<LandBaron>();
		foreach (GameObject piece in Engine.Objects.Where(go => go.CompareTag("GroundBox") && go.transform.position.x > 0).ToArray())
			Object.Destroy(piece);
		string[] row = { "GroundSpeed", "GroundWater", "GroundTribbles", "GroundSecret", "GroundWind" };
		for (int i = 0; i < row.Length; i++)
		{
			// The pieces go at x = 20 * i + 20, which gives 20, 40, 60, 80 and 100. Single throws
			// if a name is missing from groundSet2 and groundSet3 or appears twice.
			GameObject piece = (GameObject)Object.Instantiate(baron.groundSet2.Concat(baron.groundSet3).Single(p => p.name == row[i]), new Vector3(20 * i + 20, 0), Quaternion.identity);
			// Turning off each piece's GroundTrigger collider keeps those triggers from firing as
			// the runner passes.
			piece.GetComponentInChildren<GroundTrigger>().GetComponent<Collider2D>().enabled = false;
		}
		float highest = 0;
		// The condition records the highest y the runner reaches on every check. It ends once the
		// runner is past x 125, beyond the last piece at 100, or after 20 s.
		RunUntil(() => (highest = Mathf.Max(highest, Runner().position.y)) > 0 && Runner().position.x > 125, 20);
		// One assert for each piece in order: speed sets timeScale to 1.1, water makes splashes,
		// tribbles are active, secret ground is removed, and wind lifted the runner above y 2.
		Assert.Equal(1.1f, Time.timeScale, 3);
		Assert.True(Find<WaterPusher>().waterSplashes.particleCount > 0);
		Assert.Contains(Find<TribbleHolder>().GetComponentsInChildren<TribbleDestroy>(), t => t.gameObject.activeSelf);
		Assert.DoesNotContain(Engine.Objects, go => go.CompareTag("secretground"));
		Assert.True(highest > 2);
	}

	[Fact]
	public void DistanceIsShownWhileRunning()
	{
		Load("mainlevel");
		Click("Play");
		Engine.Run(2);
		// The shown distance must lie between 0.5 and 3.5 units behind the runner's x.
		Assert.InRange(int.Parse(Text("Distance")), Runner().position.x - 3.5f, Runner().position.x - 0.5f);
	}

	[Fact]
	public void DeathSavesTheHiScoreAndShowsTheLoseMenu()
	{
		Load("mainlevel");
		PlayToDeath();
		// A fresh ScoreManager must see the run saved at death, which is more than 10 long.
		float distance = new ScoreManager().CurrentHiScore.distance;
		Assert.True(distance > 10);
		Assert.Equal("NEW HI SCORE!!", Text("HiScore"));
		Assert.Equal(distance.ToString("0"), Text("RunDistance"));
		// Death pauses the game by setting timeScale to 0, and this death counts as one fire
		// death.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt(ScoreManager.fireDeathsKey));
		// No coins were added, and reborn costs 100 (see the next test), so only the Ad button
		// shows.
		Assert.True(Active("Ad") && !Active("Reborn") && !Active("HUD"));
		// Two times are logged, and reborn restores the first one as Spawner.timeOffset.
		Assert.Equal(2, RandomProvider.lastTimes.Length);
		Assert.False(Active("Miniman0"));
	}

	[Fact]
	public void RebornTakesCoinsAndStartsAfterTheCountdownOrATap()
	{
		PrefsManager.AddCoin(150);
		Load("mainlevel");
		PlayToDeath();
		// lastXPos is the x at death, and reborn must put the runner back there.
		float deathX = RandomProvider.lastXPos;
		int coins = PrefsManager.CurrentCoinCount();
		Click("Reborn");
		Assert.Equal(coins - 100, PrefsManager.CurrentCoinCount());
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(RandomProvider.lastTimes[0], Find<Spawner>().timeOffset);
		Assert.Equal(deathX, Runner().position.x);
		Engine.Run(0.5f);
		// Half a second in, the countdown reads "Start in 3" and the runner's collider is still
		// off.
		Assert.StartsWith("Start in 3", Text("RebornText"));
		Assert.False(Runner().GetComponent<Collider2D>().enabled);
		// A tap ends the countdown early: the collider comes back on and the countdown text hides.
		Engine.Tap();
		Engine.Run(0.2f);
		Assert.True(Runner().GetComponent<Collider2D>().enabled && !Active("RebornText"));
		RunUntil(() => Active("LoseMenu"));
	}

	[Fact]
	public void AdsShowEveryFewGamesAndTheRewardedOnePays()
	{
		PrefsManager.AddCoin(60);
		Load("mainlevel");
		// Setting the counter one below gamesPerAd makes the next Play reach it, so this death
		// shows an interstitial in the console output.
		RandomProvider.adsCounter = AdManager.gamesPerAd - 1;
		string output = Output(PlayToDeath);
		Assert.Contains("Ad shown: interstitial", output);
		int coins = PrefsManager.CurrentCoinCount();
		Click("Ad");
		Assert.Equal(coins + AdManager.rewardCoins, PrefsManager.CurrentCoinCount());
		// The reward hides the Ad button. With 60 coins plus the reward, Reborn then shows.
		Assert.True(Active("Reborn") && !Active("Ad"));
		Click("Restart");
		// After a restart the counter has moved past the mark, so the next death shows no
		// interstitial.
		Assert.DoesNotContain("interstitial", Output(PlayToDeath));
	}

	[Fact]
	public void RewindReloadsAndStartsItselfWithTheSameGroundAhead()
	{
		Load("mainlevel");
		Click("Play");
		Engine.Run(2.6f);
		Find<jumping>().StopMovement();
		// The runner is stopped, then the names of the pieces ahead are recorded, ordered by x.
		string[] ahead = Engine.Objects.Where(go => go.CompareTag("GroundBox") && go.transform.position.x > 0).OrderBy(go => go.transform.position.x).Select(go => go.name).ToArray();
		Color colour = Find<Camera>().backgroundColor;
		MenuManager level = MenuManager.menuManager;
		Click("Revert");
		// Revert reloads the level, and the wait ends when the static MenuManager.menuManager
		// points to the new instance.
		RunUntil(() => MenuManager.menuManager != level, 10);
		// The reloaded level counts itself in instead of waiting for a tap, and it keeps the same
		// background colour.
		Assert.Equal("START  IN  3", Text("TapText"));
		Assert.Equal(colour, Find<Camera>().backgroundColor);
		Engine.Run(0.1f);
		LandBaron baron = Find<LandBaron>();
		// GrantLand is called once for each recorded piece and must give the same names in the
		// same order.
		Assert.Equal(ahead, ahead.Select(piece => baron.GrantLand().name).ToArray());
		// Once the 3 s countdown is over, the runner is back at speed 10.
		Engine.Run(3.8f);
		Assert.Equal(10, Runner().GetComponent<Rigidbody2D>().velocity.x, 1);
	}

	[Fact]
	public void RestartReloadsTheLevelAndMenuGoesBack()
	{
		Load("mainlevel");
		PlayToDeath();
		MenuManager level = MenuManager.menuManager;
		Click("Restart");
		// Restart creates a new MenuManager, sets timeScale from 0 back to 1, and waits for a tap
		// again.
		Assert.NotSame(level, MenuManager.menuManager);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("TAP   TO   PLAY", Text("TapText"));
		PlayToDeath();
		Click("Menu");
		Assert.Equal("mainmenu3", Application.loadedLevelName);
	}

	[Fact]
	public void ACompletedChallengeShowsItsPanelAndTheNextIsUp()
	{
		PlayerPrefs.SetInt("SCHALLENGENUMBER", 3);
		Load("mainlevel");
		// Challenge 3 is stored. Up to four runs are played, with a restart between runs, and the
		// loop stops as soon as the challenge panel shows, after which challenge 4 is up.
		for (int run = 0; run < 4 && !Active("ChallengeComplete"); run++)
		{
			if (run > 0)
				Click("Restart");
			PlayToDeath();
		}
		Assert.True(Active("ChallengeComplete") && !Active("LoseMenu"));
		Assert.Equal(4, Challenger.Instance.ChallengeNumber());
	}
}
