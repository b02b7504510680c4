/*
 * Tests for scene "mainmenu3". Each one loads the scene, clicks named buttons and checks
 * PlayerPrefs, AudioListener.pause, which panels are active, the Play Games sign-in state, and
 * console output captured through Output.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of scene "mainmenu3", pressed through its buttons.</summary>
public class MainMenuTests : GameTest
{
	[Fact]
	public void MenuOpensWithStoredSoundSignInAndBuyAlert()
	{
		// A stored SOUND of 0 pauses audio at load, and the menu then offers SoundOn to turn it
		// back on.
		PlayerPrefs.SetInt("SOUND", 0);
		Load("mainmenu3");
		Assert.True(AudioListener.pause);
		Assert.True(Active("SoundOn"));
		Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
		Assert.False(Active("BuyAlert"));

		// After a sign-out, the next load prints that silent sign-in failed. With 100 coins, the
		// buy alerts now show.
		PlayGamesPlatform.Instance.SignOut();
		PrefsManager.AddCoin(100);
		string output = Output(() => Load("mainmenu3"));
		Assert.Contains("silent sign-in failed", output);
		Assert.True(Active("BuyAlert") && Active("BuyAlertMinik"));
	}

	[Fact]
	public void SoundToggles()
	{
		Load("mainmenu3");
		Click("SoundOff");
		// Each toggle stores SOUND as 0 or 1 and sets AudioListener.pause to match.
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
		Assert.True(AudioListener.pause && Active("SoundOn") && !Active("SoundOff"));
		Click("SoundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void PlayHardLoadsTheLevelInHardMode()
	{
		Load("mainmenu3");
		Click("PlayHard");
		Assert.True(PrefsManager.isHardMode());
		Assert.Equal("mainlevel", Application.loadedLevelName);
	}

	[Fact]
	public void TopsListSavedRunsWithTheirCharacter()
	{
		// Rows are sorted by distance, largest first. Each shows the distance rounded and the
		// character index in brackets, so 120.4 with runner 2 reads "120 (2)". Empty rows read "0
		// (-1)".
		new ScoreManager().SaveHiScore(120.4f, 2, false);
		new ScoreManager().SaveHiScore(300, 9, false);
		Load("mainmenu3");
		Click("Tops");
		Assert.Equal("1.", Text("Row1Number"));
		Assert.Equal("300 (9)", Text("Row1Text"));
		Assert.Equal("120 (2)", Text("Row2Text"));
		Assert.Equal("0 (-1)", Text("Row5Text"));
		// Row 2 gets exactly one image for runner 2, and runner 9 gets no image.
		Assert.Single(Engine.Objects, go => go.name == "ManImage2" && go.transform.parent.name == "Row2");
		Assert.DoesNotContain(Engine.Objects, go => go.name == "ManImage9");
	}

	[Fact]
	public void ShopBuysAnAffordableCharacterAndSelectsIt()
	{
		PrefsManager.AddCoin(150);
		Load("mainmenu3");
		Click("Characters");
		Assert.Equal("150", Text("ShopCoins"));
		// With 150 coins, runner 0 is owned and selected. Runner 2 costs 300, so it shows a lock
		// and no Buy button.
		Assert.True(Active("Select0") && Active("Selected0") && Active("Lock2") && !Active("Buy2"));
		Assert.Equal("300 COINS", Text("Price2"));
		Click("Buy1");
		Click("BuyYes");
		// Runner 1 cost 100 coins, leaving 50 of 150. Buying it also selects it, which renames the
		// MinimanDeath object.
		Assert.Equal(50, PrefsManager.CurrentCoinCount());
		Assert.Equal("50", Text("ShopCoins"));
		Assert.True(Active("Select1") && Active("Selected1") && !Active("Buy1") && !Active("BuyDialog"));
		Assert.Equal("Miniman1", Find<MinimanDeath>().name);
		Click("Select0");
		Assert.Equal("Miniman0", Find<MinimanDeath>().name);
		Click("ShopBack");
		Assert.False(Active("CharacterSelector"));
	}

	[Fact]
	public void AboutAndChallengePanelsShowAndHide()
	{
		Load("mainmenu3");
		Click("About");
		// The About panel hides the button panel and the HUD, and the back buttons bring the
		// button panel back.
		Assert.True(Active("AboutPanel") && !Active("ButtonPanel") && !Active("HUD"));
		Click("AboutBack");
		Click("Challenge");
		Assert.True(Active("ChallengePanel"));
		Click("ChallengeBack");
		Assert.True(Active("ButtonPanel") && !Active("ChallengePanel") && !Active("AboutPanel"));
	}

	[Fact]
	public void GameServiceSignsOutAndBackInForAchievements()
	{
		Load("mainmenu3");
		Click("SignOut");
		Assert.False(PlayGamesPlatform.Instance.authenticated);
		// Opening achievements while signed out signs the player back in first.
		Assert.Contains("achievements", Output(() => Click("Achievements")));
		Assert.True(PlayGamesPlatform.Instance.authenticated);
		Assert.Contains("leaderboard", Output(() => Click("Leaderboard")));
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		Load("mainmenu3");
		string output = Output(() => { foreach (string link in new[] { "Facebook", "VK", "Web", "Twitter", "Cheats", "TestURL" }) Click(link); });
		// Six links are clicked but only five "OpenURL: http" lines are expected. Splitting on the
		// marker gives one more part than it has matches.
		Assert.Equal(5, output.Split("OpenURL: http").Length - 1);
		Assert.Contains("facebook.com", output);
	}

	[Fact]
	public void CheatsSetTheStoredValues()
	{
		PrefsManager.MinimanSet(1);
		Load("mainmenu3");
		Click("Cheats");
		// Toggle1 starts on because runner 1 was stored, and clicking Toggle2 stores index 2.
		Assert.True(Engine.Objects.Single(go => go.name == "Toggle1").GetComponent<Toggle>().isOn);
		Click("Toggle2");
		Assert.Equal(2, PrefsManager.MinimanIndex());
		Click("Add100Coins");
		Click("AddDistance");
		Click("AddFireDeaths");
		Click("AddPlays");
		// Each cheat adds a fixed amount: 100 coins, 1000 distance, 50 fire deaths and 50 plays.
		Assert.Equal(100, PrefsManager.CurrentCoinCount());
		Assert.Equal(1000f, PlayerPrefs.GetFloat(ScoreManager.totalDistanceKey));
		Assert.Equal(50, PlayerPrefs.GetInt(ScoreManager.fireDeathsKey));
		Assert.Equal(50, PlayerPrefs.GetInt(ScoreManager.playsKey));
		Click("ClearCoins");
		Assert.Equal(0, PrefsManager.CurrentCoinCount());
		PlayerPrefs.SetInt("SCHALLENGENUMBER", 4);
		// ChallengeToOne resets challenge 4 to 1, and ClearAll deletes keys such as plays and the
		// challenge number.
		Click("ChallengeToOne");
		Assert.Equal(1, Challenger.Instance.ChallengeNumber());
		Click("ClearAll");
		Assert.False(PlayerPrefs.HasKey(ScoreManager.playsKey) || PlayerPrefs.HasKey("SCHALLENGENUMBER"));
		Click("CheatBack");
		Assert.True(Active("ButtonPanel"));
	}
}
