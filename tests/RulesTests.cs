/*
 * Tests of the rules the scene tests depend on, mostly by calling ScoreManager, MinimanMarket,
 * LandBaron, RandomProvider, Challenger, the spawners, MinimanDeath and Instantiator directly
 * instead of through buttons. A few load "mainlevel" only to get the scene's objects, then drive
 * time with Engine.Run.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>The rules under the jobs: scores, shop, jumps, land, rewind log, challenges, spawners, death.</summary>
public class RulesTests : GameTest
{
	[Fact]
	public void HiScoreTableFilesRunsInPlaceAndKeepsItsLength()
	{
		// Each save is made through a new ScoreManager, so the table is read back from prefs each
		// time. A 300 run beats the stored 100, while a 200 run is not the top score.
		new ScoreManager().SaveHiScore(100, 1, false);
		ScoreManager scores = new ScoreManager();
		scores.SaveHiScore(300, 2, true);
		Assert.True(scores.IsHiScore);
		Assert.Equal(300, scores.CurrentHiScore.distance);
		scores = new ScoreManager();
		scores.SaveHiScore(200, 3, false);
		Assert.False(scores.IsHiScore);
		// The table is sorted largest first and padded to tableLength with zero runs whose
		// character index is -1.
		Assert.Equal(new[] { 300f, 200f, 100f, 0f }, new ScoreManager().HiScoreList.Take(4).Select(h => h.distance));
		Assert.Equal(ScoreManager.tableLength, new ScoreManager().HiScoreList.Count);
		Assert.Equal(-1, new ScoreManager().HiScoreList[3].manIndex);
		// Totals add up across saves: distance 100 + 300 + 200 = 600, one fire death from the save
		// passed true, and three plays.
		Assert.Equal(600f, PlayerPrefs.GetFloat(ScoreManager.totalDistanceKey));
		Assert.Equal(1, PlayerPrefs.GetInt(ScoreManager.fireDeathsKey));
		Assert.Equal(3, PlayerPrefs.GetInt(ScoreManager.playsKey));
	}

	[Fact]
	public void ThresholdPricesAreReachedNotSpent()
	{
		MinimanMarket market = MinimanMarket.Instance;
		market.UpdateData();
		Assert.False(market.CanBuyAnyMiniman());
		// With 50 fire deaths and 40 coins, runner 4 can be bought, but runner 1 cannot, since it
		// costs 100 coins in the shop test.
		new ScoreManager().AddFireDeath(50);
		PrefsManager.AddCoin(40);
		market.UpdateData();
		Assert.True(market.CanBuyAnyMiniman());
		market.BuyMiniman(4);
		market.BuyMiniman(1);
		Assert.True(market.IsOwned(4) && !market.IsOwned(1));
		// Buying runner 4 spends neither fire deaths nor coins, and afterwards nothing else is
		// affordable.
		Assert.Equal(50, PlayerPrefs.GetInt(ScoreManager.fireDeathsKey));
		Assert.Equal(40, PrefsManager.CurrentCoinCount());
		Assert.False(market.CanBuyAnyMiniman());
	}

	[Fact]
	public void HardModeGivesOneJump()
	{
		PrefsManager.SetHardMode(true);
		Load("mainlevel");
		// In hard mode, even the first air tap gives no lift, because only the ground jump exists.
		Assert.True(TapInTheAir() < 0);
	}

	[Fact]
	public void LandGivesCavesAfterSetsJoinAndNoPieceTwiceInARow()
	{
		Load("mainlevel");
		LandBaron baron = Find<LandBaron>();
		// 60 pieces are drawn without playing. The first four come from groundSet1, groundSet3
		// appears later, and no piece follows itself.
		string[] land = Enumerable.Range(0, 60).Select(i => baron.GrantLand().name).ToArray();
		Assert.All(land.Take(4), piece => Assert.Contains(piece, baron.groundSet1.Select(p => p.name)));
		Assert.Contains(land, piece => baron.groundSet3.Any(p => p.name == piece));
		for (int i = 1; i < land.Length; i++)
			Assert.NotEqual(land[i - 1], land[i]);
		int start = Array.IndexOf(land, "CaveStart");
		// A cave is CaveStart, then three pieces that are each CaveA or CaveB, then CaveEnd. There
		// are exactly two caves in the 60 draws.
		Assert.Equal("CaveEnd", land[start + 4]);
		Assert.All(land.Skip(start + 1).Take(3), piece => Assert.Contains(piece, new[] { "CaveA", "CaveB" }));
		Assert.Equal(2, land.Count(piece => piece == "CaveStart"));
	}

	[Fact]
	public void RevertedRandomLogReplaysTheSamePicks()
	{
		Load("mainlevel");
		RandomProvider random = RandomProvider.Instance;
		int[] picks = Enumerable.Range(0, 6).Select(i => random.Range()).ToArray();
		// Reverting 4 of 6 logged picks makes the next four calls replay picks 2 to 5. isNew is
		// false while replaying and turns true once the log runs out.
		random.Revert(4);
		Assert.False(random.isNew());
		Assert.Equal(picks.Skip(2), Enumerable.Range(0, 4).Select(i => random.Range()).ToArray());
		Assert.True(random.isNew());
	}

	[Fact]
	public void ChallengeMovesOnOnlyWhenItsGoalIsMet()
	{
		PlayerPrefs.SetInt("SCHALLENGENUMBER", 2);
		// Challenge 2 is not met by 150 but is met by 250, and only a met goal moves the number
		// on, from 2 to 3.
		Challenger.Instance.SetDistance(150);
		Assert.False(Challenger.Instance.isChallengeComplite());
		Assert.Equal(2, Challenger.Instance.ChallengeNumber());
		Challenger.Instance.SetDistance(250);
		Assert.True(Challenger.Instance.isChallengeComplite());
		Assert.Equal(3, Challenger.Instance.ChallengeNumber());
	}

	[Fact]
	public void SpawnerSkipsAnOccupiedPlace()
	{
		Load("mainlevel");
		Spawner spawner = Find<Spawner>();
		// With zero random bounds, every spawn lands exactly at positionBase, where a ground piece
		// is placed as a blocker. Within 5.1 s the spawner reports the place occupied and makes no
		// Rock. Once the blocker is destroyed, exactly one Rock appears after one timePeriod.
		spawner.positionRandomBounds = Vector3.zero;
		GameObject blocker = (GameObject)Object.Instantiate(Find<LandBaron>().groundSet1[1], spawner.positionBase.position, Quaternion.identity);
		Assert.Contains("Spawning Place occupied", Output(() => Engine.Run(5.1f)));
		Assert.DoesNotContain(Engine.Objects, go => go.name == "Rock");
		Object.Destroy(blocker);
		Engine.Run(spawner.timePeriod);
		Assert.Single(Engine.Objects, go => go.name == "Rock");
	}

	[Fact]
	public void MeteorAlarmGoesBeforeTheMeteorsAndOffAfter()
	{
		Load("mainlevel");
		MeteorSpawner meteors = Find<MeteorSpawner>();
		// The alarm comes on after timeOffset, before any meteor. meteorCount meteors then fall
		// meteorTimeOffset apart, and the alarm goes off one interval after the last.
		Engine.Run(meteors.timeOffset + 0.1f);
		Assert.True(Active("Alarm"));
		Assert.DoesNotContain(Engine.Objects, go => go.name == "Meteor");
		Engine.Run(meteors.meteorTimeOffset * meteors.meteorCount);
		Assert.Equal(meteors.meteorCount, Engine.Objects.Count(go => go.name == "Meteor"));
		Engine.Run(meteors.meteorTimeOffset);
		Assert.False(Active("Alarm"));
	}

	[Fact]
	public void DistanceAchievementsAreReportedOnPassingEachMark()
	{
		PlayGamesPlatform.Activate().Authenticate(ok => { }, false);
		PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_RUN_ID", 0, ok => { });
		Load("mainlevel");
		// The mark is passed only above 1000: 1000 leaves progress at 0, while 1001 reports 100
		// and updates the Distance text.
		MenuManager.menuManager.UpdateDistance(1000);
		Assert.Equal(0, PlayGamesPlatform.Instance.GetProgress("ACHIEVEMENT_RUN_ID"));
		MenuManager.menuManager.UpdateDistance(1001);
		Assert.Equal(100, PlayGamesPlatform.Instance.GetProgress("ACHIEVEMENT_RUN_ID"));
		Assert.Equal("1001", Text("Distance"));
	}

	[Fact]
	public void MeteorDeathIsReportedAndASecondHitIgnored()
	{
		PlayGamesPlatform.Activate().Authenticate(ok => { }, false);
		Load("mainlevel");
		Click("Play");
		Engine.Run(1);
		MinimanDeath death = Find<MinimanDeath>();
		// The second death call is ignored with a console message. A meteor death reports its
		// achievement, opens the lose menu after about a second and counts no fire death.
		death.Die(false, true);
		Assert.Contains("died second time", Output(() => death.Die(true)));
		Assert.Equal(100, PlayGamesPlatform.Instance.GetProgress("ACHIEVEMENT_ID_PLACEHOLDER"));
		Engine.Run(1.1f);
		Assert.True(Active("LoseMenu"));
		Assert.Equal(0, PlayerPrefs.GetInt(ScoreManager.fireDeathsKey));
	}

	[Fact]
	public void PooledGroundIsFilledOnFirstUseAndRefilled()
	{
		Load("mainlevel");
		Instantiator piece = Find<Instantiator>();
		GameObject prefab = Find<LandBaron>().groundSet1[1];
		// 101 requests give 101 active pieces at normalPos, and 200 objects in all. The pool is
		// filled with 100 on first use and refilled with 100 when exhausted, leaving 99 spare.
		for (int i = 0; i < 101; i++)
			piece.CreateGroundObject(prefab);
		Assert.Equal(101, Engine.Objects.Count(go => go.name == prefab.name && go.activeSelf && go.transform.position.x == piece.normalPos.position.x));
		Assert.Equal(200, Engine.Objects.Count(go => go.name == prefab.name));
	}

	[Fact]
	public void StoppedSpawnersReturnTheTimeToTheirNextSpawn()
	{
		Load("mainlevel");
		Spawner spawner = Find<Spawner>();
		MeteorSpawner meteors = Find<MeteorSpawner>();
		// Starting with 5 s and stopping at 3 s leaves 2 s. Starting again with 5 s and stopping
		// at 7 s lands 2 s after the spawn at 5, so timePeriod - 2 remain, compared to two decimal
		// places.
		spawner.StartSpawning(5);
		meteors.StartSpawning(5);
		Engine.Run(3);
		Assert.Equal(2, spawner.StopSpawning(), 2);
		Assert.Equal(2, meteors.StopSpawning(), 2);
		spawner.StartSpawning(5);
		meteors.StartSpawning(5);
		Engine.Run(7);
		Assert.Equal(spawner.timePeriod - 2, spawner.StopSpawning(), 2);
		Assert.Equal(meteors.timePeriod - 2, meteors.StopSpawning(), 2);
	}
}
