/*
 * Drives the main menu scene. It restores the sound setting, signs in to Google Play Games, and
 * switches between the button panel and the character, challenge, about and top-score panels,
 * mostly by turning one panel on and the button panel off or back on. It keeps one ScoreManager
 * for the top list and for the distance, play and fire-death counters. Coin and progress changes
 * go to PrefsManager, and the buy alerts follow MinimanMarket's answer on whether any character
 * can be bought.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainMenuManager : MonoBehaviour
{
    ScoreManager scoreManager;

    public CharacterSelector characterSelector;
    public GameObject buttonPanel;
    public GameObject topsPanel;
    public GameObject topsInnerPanel;
    public GameObject[] manList;
    public GameObject sound_off;
    public GameObject sound_on;
    public GameObject loadingtext;

    public GameObject characterSelectPanelCheat;
    public GameObject AboutPanel;
    public GameObject ChallengePanel;
    public GameObject StartPanel;
    public GameObject HUD;

    public GameObject manBuyAlert;
    public GameObject manBuyAlertMinik;

    void Start()
    {
        LoadSoundSettings();

        // Created once per menu load and reused by LoadTops and the counter methods.
        scoreManager = new ScoreManager();
        // The first menu load in a run activates the platform and shows sign-in with its UI.
        // Because RandomProvider.isFirstTime is static, later loads only retry silently, and only
        // when the user is signed out.
        if (RandomProvider.isFirstTime) {
            GooglePlayGames.PlayGamesPlatform.Activate ();
            GoogleAuthenticate (false); 
            RandomProvider.isFirstTime = false;
		}
        else if (!GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            GoogleAuthenticate(true);
        }
        UpdateMinimanBuyAlert();
    }

    /// <summary>
    /// Market data is refreshed first so both alert badges reflect current coins and prices.
    /// </summary>
    public void UpdateMinimanBuyAlert()
    {
        MinimanMarket.Instance.UpdateData();
        manBuyAlert.SetActive(MinimanMarket.Instance.CanBuyAnyMiniman());
        manBuyAlertMinik.SetActive(MinimanMarket.Instance.CanBuyAnyMiniman());
    }

    public void ToggleSound (bool soundSwitch) {
		PlayerPrefs.SetInt ("SOUND", soundSwitch ? 1 : 0);
        sound_off.SetActive (soundSwitch);
        sound_on.SetActive (!soundSwitch);
        AudioListener listener = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioListener> ();
        // AudioListener.pause is global, so turning sound off silences every audio source in the
        // scene.
        AudioListener.pause = !soundSwitch;
	}

    void LoadSoundSettings()
    {
        // SOUND is stored as 1 or 0 and defaults to 1, so sound starts on.
        bool soundSwitch = PlayerPrefs.GetInt("SOUND", 1) == 1;
        ToggleSound(soundSwitch);
    }

    public void StartGame(bool isHardMode = false)
    {
        buttonPanel.SetActive(false);
        loadingtext.SetActive(true);
        // Clearing isNewReborn makes the loaded level start normally, without revival
        // invincibility or the coin charge.
        RandomProvider.isNewReborn = false;
        PrefsManager.SetHardMode(isHardMode);
		Application.LoadLevel("mainlevel");
    }

    /// <summary>
    /// The result callback is empty, so success or failure changes nothing here; silent asks for
    /// sign-in without the platform's UI.
    /// </summary>
    public void GoogleAuthenticate(bool silent)
    {
        GooglePlayGames.PlayGamesPlatform.Instance.Authenticate((bool success) => {
        }, silent);
    }

    public void GoogleShowLiderBoard()
    {
        // Sign-in starts non-silently when needed, and the leaderboard UI is requested without
        // waiting for its result.
        if (!GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            GoogleAuthenticate(false);
        }
        Social.ShowLeaderboardUI();
    }
    public void GoogleShowAchievements()
    {
        if (!GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            GoogleAuthenticate(false);
        }
        Social.ShowAchievementsUI();
    }

    public void GoogleLogOut()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
    }

    public void HideCharacterSelectPanelCheat()
    {
        characterSelectPanelCheat.SetActive(false);
        buttonPanel.SetActive(true);
    }

    public void ShowCharacterSelectPanelCheat()
    {
        characterSelectPanelCheat.SetActive(true);
        SetCharacter();
        buttonPanel.SetActive(false);

    }

    public void HideChallengePanel()
    {
        ChallengePanel.SetActive(false);
        buttonPanel.SetActive(true);
    }

    public void ShowChallengePanel()
    {
        ChallengePanel.SetActive(true);
        buttonPanel.SetActive(false);
    }

    public void ShowAboutPanel()
    {
        HUD.SetActive(false);
        StartPanel.SetActive(false);
        AboutPanel.SetActive(true);
        buttonPanel.SetActive(false);
        manBuyAlertMinik.SetActive(false);
    }

    public void HideAboutPanel()
    {
        HUD.SetActive(true);
        StartPanel.SetActive(true);
        AboutPanel.SetActive(false);
        buttonPanel.SetActive(true);
        // Restores the small alert hidden by ShowAboutPanel, but only when some character can be
        // bought.
        manBuyAlertMinik.SetActive(MinimanMarket.Instance.CanBuyAnyMiniman());
    }

    public void ShowCharacterSelectPanel()
    {
        UpdateMinimanBuyAlert();
        StartPanel.SetActive(false);
        buttonPanel.SetActive(false);
        characterSelector.ShowPanel(manList);
        manBuyAlertMinik.SetActive(false);
    }

    public void HideCharacterSelectorPanel()
    {
        UpdateMinimanBuyAlert();
        StartPanel.SetActive(true);
        characterSelector.HidePanel();
        buttonPanel.SetActive(true);
    }

    void ResetTopsPosition()
    {
        RectTransform rectTransform = topsInnerPanel.GetComponent<RectTransform>();
        Vector2 pos = rectTransform.anchoredPosition;
        // Puts the inner list back at y = -1000, so each opening starts from the same scroll
        // position.
        pos.y = -1000;
        rectTransform.anchoredPosition = pos;
    }

    public void HideTopsPanel()
    {
        topsPanel.SetActive(false);
        buttonPanel.SetActive(true);
    }

    public void ShowTopsPanel()
    {
        ResetTopsPosition();
        topsPanel.SetActive(true);
        buttonPanel.SetActive(false);
        LoadTops();
    }

    public void onCharacterSelect(int ind)
    {
        PrefsManager.MinimanSet(ind);
    }


    void SetCharacter()
    {
        int ind = PrefsManager.MinimanIndex();
        Toggle[] toggles = characterSelectPanelCheat.GetComponentsInChildren<Toggle>();
        // The saved index picks the toggle directly, so toggle order under the panel must match
        // character indices.
        toggles[ind].isOn = true;
    }

    void LoadTops()
    {
        // Each ListItem takes the score at the same position and is numbered from 1. A manIndex
        // outside 0 to manList.Length - 1 passes a null prefab, so that row shows text only; for
        // example, index 5 with four prefabs shows no character but still shows (5).
        List<HiScore> hiScores = scoreManager.HiScoreList;
        ListItem[] listItems = topsPanel.GetComponentsInChildren<ListItem>();

        for (int i = 0; i < listItems.Length; i++)
        {
            GameObject man = null;
            if (hiScores[i].manIndex >= 0)
            {
                if (hiScores[i].manIndex < manList.Length)
                {
                    man = manList[hiScores[i].manIndex];
                }
            }
            listItems[i].SetItem(i + 1, hiScores[i].distance, man, hiScores[i].manIndex);
        }
    }

    public void Add100Coins()
    {
        PrefsManager.Add100CoinsCheat();
    }

    public void ClearAllCheat()
    {
        PrefsManager.ClearAllCheat();
    }

    public void ClearCoinsCheat()
    {
        PrefsManager.ClearCoinsCheat();
    }

    public void AddDistanceCheat()
    {
        scoreManager.UpdateTotalDistance(1000f);
    }

	public void URLTestCheat()
	{
		Application.OpenURL("http://www.studio.example/");
	}
	
	public void URLFacebook()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio/");
	}
	
	public void URLVK()
	{
		Application.OpenURL("http://vk.com/examplestudio");
	}

	public void URLWeb()
	{
		Application.OpenURL("http://www.studio.example/");
	}
	
	public void URLtweeter()
	{
		Application.OpenURL("https://twitter.com/ExampleStudio/");
	}

    public void AddFireDeathsCheat()
    {
        scoreManager.AddFireDeath(50);
    }

    public void AddPlaysCheat()
    {
        scoreManager.AddPlay(50);
    }

    public void ChallengetoOneCheat()
    {
        // Writes challenge number 1 under SCHALLENGENUMBER directly, bypassing PrefsManager.
        PlayerPrefs.SetInt("SCHALLENGENUMBER", 1);
    }
}
