// Scene "mainmenu3", made up in code from the game's scripts as its scene file would: the menu, its panels and a button
// for each call a player makes.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class MainMenuScene
{
	public static void Make()
	{
		// The menu camera carries the listener, as the level's camera does.
		GameObject camera = Node("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		GameObject canvas = Node("Canvas");
		MainMenuManager mm = Node("MainMenuManager").AddComponent<MainMenuManager>();

		mm.StartPanel = Node("StartPanel", canvas);
		mm.HUD = Node("HUD", canvas);
		// Each sound button passes a fixed argument through a lambda, because ToggleSound takes a
		// bool.
		mm.sound_off = Button("SoundOff", mm.HUD, () => mm.ToggleSound(false));
		mm.sound_on = Button("SoundOn", mm.HUD, () => mm.ToggleSound(true));
		mm.manBuyAlertMinik = Node("BuyAlertMinik", mm.HUD);
		mm.loadingtext = Label("Loading", canvas, "LOADING...", false).gameObject;

		// These names are what Program.Click matches when given "click NAME".
		GameObject buttons = mm.buttonPanel = Node("ButtonPanel", canvas);
		Button("Play", buttons, () => mm.StartGame(false));
		Button("PlayHard", buttons, () => mm.StartGame(true));
		Button("Tops", buttons, mm.ShowTopsPanel);
		Button("Characters", buttons, mm.ShowCharacterSelectPanel);
		mm.manBuyAlert = Node("BuyAlert", buttons);
		Button("About", buttons, mm.ShowAboutPanel);
		Button("Challenge", buttons, mm.ShowChallengePanel);
		Button("Leaderboard", buttons, mm.GoogleShowLiderBoard);
		Button("Achievements", buttons, mm.GoogleShowAchievements);
		Button("SignIn", buttons, () => mm.GoogleAuthenticate(false));
		Button("SignOut", buttons, mm.GoogleLogOut);
		Button("Cheats", buttons, mm.ShowCharacterSelectPanelCheat);
		Button("Facebook", buttons, mm.URLFacebook);
		Button("VK", buttons, mm.URLVK);
		Button("Web", buttons, mm.URLWeb);
		Button("Twitter", buttons, mm.URLtweeter);

		mm.topsPanel = Node("TopsPanel", canvas, active: false);
		mm.topsInnerPanel = Node("TopsInner", mm.topsPanel);
		// Five rows, Row1 to Row5, each with a number label and a text label for the tops panel.
		for (int i = 1; i <= 5; i++)
		{
			ListItem row = Node("Row" + i, mm.topsInnerPanel).AddComponent<ListItem>();
			row.number = Label("Row" + i + "Number", row.gameObject);
			row.text = Label("Row" + i + "Text", row.gameObject);
		}
		Button("TopsBack", mm.topsPanel, mm.HideTopsPanel);
		// One empty prefab per character, in index order, stands for its image.
		mm.manList = Enumerable.Range(0, characterCount).Select(i => Engine.Prefab(Node("ManImage" + i))).ToArray();

		CharacterSelector shop = mm.characterSelector = Node("CharacterSelector", canvas, active: false).AddComponent<CharacterSelector>();
		shop.coinsDisplay = Label("ShopCoins", shop.gameObject);
		shop.selector = Node("Selector", shop.gameObject);
		// The foreach variable is fresh on each pass, so each lambda keeps its own index: Select2
		// calls SelectMiniman(2).
		foreach (int i in Enumerable.Range(0, characterCount))
		{
			SelectorButton man = Node("Man" + i, shop.gameObject).AddComponent<SelectorButton>();
			man.manIndex = i;
			man.selectButton = Button("Select" + i, man.gameObject, () => shop.SelectMiniman(i));
			man.buyButton = Button("Buy" + i, man.gameObject, () => shop.ShowBuyDialog(i));
			man.lockImage = Node("Lock" + i, man.gameObject);
			man.selectedMark = Node("Selected" + i, man.gameObject);
			man.priceText = Label("Price" + i, man.gameObject);
			// This is reassigned on every pass, so it ends as the last character's object.
			shop.characterSelectorButton = man.gameObject;
		}
		shop.buyDialog = Node("BuyDialog", shop.gameObject, active: false);
		Button("BuyYes", shop.buyDialog, shop.BuyMiniMan);
		Button("BuyNo", shop.buyDialog, shop.HideBuyDialog);
		Button("ShopBack", shop.gameObject, mm.HideCharacterSelectorPanel);

		GameObject cheats = mm.characterSelectPanelCheat = Node("CheatPanel", canvas, active: false);
		foreach (int i in Enumerable.Range(0, characterCount))
		{
			// The toggle is added on the button's own object. A second listener marks it on after
			// onCharacterSelect runs.
			Toggle toggle = Button("Toggle" + i, cheats, () => mm.onCharacterSelect(i)).AddComponent<Toggle>();
			toggle.GetComponent<Button>().onClick.AddListener(() => toggle.isOn = true);
		}
		Button("Add100Coins", cheats, mm.Add100Coins);
		Button("ClearAll", cheats, mm.ClearAllCheat);
		Button("ClearCoins", cheats, mm.ClearCoinsCheat);
		Button("AddDistance", cheats, mm.AddDistanceCheat);
		Button("AddFireDeaths", cheats, mm.AddFireDeathsCheat);
		Button("AddPlays", cheats, mm.AddPlaysCheat);
		Button("ChallengeToOne", cheats, mm.ChallengetoOneCheat);
		Button("TestURL", cheats, mm.URLTestCheat);
		Button("CheatBack", cheats, mm.HideCharacterSelectPanelCheat);

		mm.AboutPanel = Node("AboutPanel", canvas, active: false);
		Button("AboutBack", mm.AboutPanel, mm.HideAboutPanel);
		mm.ChallengePanel = Node("ChallengePanel", canvas, active: false);
		Button("ChallengeBack", mm.ChallengePanel, mm.HideChallengePanel);

		// The menu also gets a Creator, at (-3, 1.5); its Start puts the selected runner in the
		// menu scene.
		Creator(-3, 1.5f);
	}
}
