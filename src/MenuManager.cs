/*
 * Controls the level's menus and HUD and is reached through the static menuManager. StartGame
 * hides the start panels, switches the music and fires gameStartEvent. When the character dies,
 * MinimanDeathEvent records the run with Challenger and ScoreManager, freezes time, and shows
 * either the challenge panel or the lose menu. From there the player can pay 100 coins to revive,
 * which restores time and fires gameStartEvent again, or can reload the level or the main menu.
 * Coins, distance and distance achievements are tracked while running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour
{

	
	public GameObject LoseMenuPanel; //панель проиграша в паузе
   

    public GameObject StartPanel; //стартовый фон меню
	public GameObject StartPanel2; //стартовый стартовое меню 
	
	public GameObject RevertPanel; //оборотная панель меню

	public GameObject ChallangePanel; //панель для челенджей
	



    public GameObject HUD;  //Текстура HUD 

    public GameObject RebornButton; //кнопка реборна за монеты;

    public GameObject AdButton; //кнопка за рекламу

    public GameObject HOWTOPLAYMenu; //кнопка как играть

	public GameObject rebornTextPanel;

	/// <summary>
	/// Assigned in Awake, so it points to the most recently awakened MenuManager.
	/// </summary>
	public static MenuManager menuManager;
    public static PrefsManager prefsManager;

	public Text distanceText;				//текущая дистанция
	public Text distanceTextPause;  		//текущая дистанция с паузы
	public Text hiScoreText;				//лучший результат

	public Text distanceDisplay;			//дистанция пробежки
	public Text coinsDisplay;				//сколько монет

    public Animator coinsAnimation;

	public delegate void GameStartEvent();
    /// <summary>
    /// Raised by StartGame and again by Reborn, so listeners run once per start and once per
    /// revival.
    /// </summary>
    public static event GameStartEvent gameStartEvent;

    float savedTimeScale;

    public Reverter swipper;

	public Creator creator;

    AudioSource music;
    AudioSource music_menu;

    public GameObject buttonBloker;

    const string achievementApprentice = "ACHIEVEMENT_APPRENTICE_ID";
    const string achievementJourneyman = "ACHIEVEMENT_JOURNEYMAN_ID";
    const string achievementMaster = "ACHIEVEMENT_MASTER_ID";
    const string achievementWalk = "ACHIEVEMENT_WALK_ID";
    const string achievementRun = "ACHIEVEMENT_RUN_ID";
    const string achievementSprint = "ACHIEVEMENT_SPRINT_ID";
    const string achievementWakeUp = "ACHIEVEMENT_WAKE_UP_ID";
    const string achievementSecondChance = "ACHIEVEMENT_SECOND_CHANCE_ID";

    bool run500 = false;
    bool run1000 = false;
    bool run2000 = false;
    bool run5000 = false;

    void Awake()
    {
        menuManager = this;
        prefsManager = new PrefsManager();
        ResetParameters();
        music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        music_menu = GameObject.FindGameObjectWithTag("Music_menu").GetComponent<AudioSource>();
    }

    void Start()
    {
        coinsDisplay.text = PrefsManager.CurrentCoinCount().ToString();
    }

    void PauseGame()
    {
        // The previous scale is saved so UnPauseGame can restore it; if it was already 0,
        // UnPauseGame falls back to 1 rather than leaving the game frozen.
        savedTimeScale = Time.timeScale;
        Debug.LogFormat("Saved timescale: {0}", savedTimeScale);
        Time.timeScale = 0;
    }

    void UnPauseGame()
    {
        if (savedTimeScale != 0)
        {
            Time.timeScale = savedTimeScale;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    void ResetParameters()
    {
        // Time.timeScale persists across scene loads, so a scene left while paused would stay
        // frozen. This resets it to 1 and sets both gravities to -9.81 on y.
        Time.timeScale = 1;
        Physics2D.gravity = new Vector2(0f, -9.81f);
        Physics.gravity = new Vector3(0f, -9.81f, 0f);
    }
	
	public void WatchAdWithReword()
	{
		AdButton.SetActive(false);
		AdManager.Instance.ShowRewardedAd();
	}

    public void CheckRebornButtonEnable()
    {
        RebornButton.SetActive(PrefsManager.CurrentCoinCount() >= 100);
    }

    public void ShowChallangeComplete()
    {
        ChallangePanel.SetActive(true);
    }

	public void MinimanDeathEvent(float dist, float pos, bool diedByFire)
	{
        // Challenger gets the rounded distance, so 512.6 becomes 513; plays are counted only for
        // runs that are not revivals.
        Challenger.Instance.SetDistance(Mathf.RoundToInt(dist));

        if (!RandomProvider.isReborn)
        {
            Challenger.Instance.AddPlay();
        }
		// Static RandomProvider fields keep the last x position and score across a scene load.
		RandomProvider.lastXPos=pos;
		RandomProvider.lastScore=dist;

        PauseGame();
        
        SaveData(dist, diedByFire);

        if (Challenger.Instance.isChallengeComplite())
        {
            ShowChallangeComplete();
        }
        else
        { 
            ShowLoseMenu();
        }
	}

    public void SaveData(float distance, bool isDiedByFire) {
        int manIndex = PrefsManager.MinimanIndex();
        ScoreManager scoreManager = new ScoreManager();
        scoreManager.SaveHiScore(distance, manIndex, isDiedByFire);
        DisplayHighScore(scoreManager.CurrentHiScore, distance, scoreManager.IsHiScore);
    }

    public void ShowLoseMenu()
    {
        AdManager.Instance.ShowNormalAd();

        HUD.SetActive(false);

        AdButton.SetActive(AdManager.Instance.isRewardedAdReady());
        // The coin revival button appears only with at least 100 coins, the amount
        // ClaimRebornMoney takes.
        RebornButton.SetActive(PrefsManager.CurrentCoinCount() >= 100);

        LoseMenuPanel.SetActive(true);
    }

    void DisplayHighScore(HiScore highScore, float distance, bool isHiScore)
    {
        // On a new record, both texts show the record's distance; otherwise hiScoreText shows the
        // stored best and distanceText shows this run.
        if (isHiScore)
        {
            hiScoreText.text = "NEW HI SCORE!!";
            distanceText.text = highScore.distance.ToString("0");
        }
        else
        {
            hiScoreText.text = highScore.distance.ToString();
            distanceText.text = distance.ToString("0");
        }
    }

    public void RestartGame() {
        ResetParameters();
        RandomProvider.isNewReborn = false;
        Application.LoadLevel(Application.loadedLevel);
    }

	public void StartGame()
	{
        buttonBloker.SetActive(true);
        ReportGameStart();
        gameStartEvent();
        StartPanel.SetActive (false); 
		StartPanel2.SetActive (false); 
        music_menu.Stop();
        music.Play();
        StartCoroutine(soundEaseIn());
        RandomProvider.adsCounter++;
	}

    void ReportGameStart()
    {
        // Each of the three achievements gets one step per started run; results are ignored.
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievementApprentice, 1, (bool success) =>
        {
        });
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievementJourneyman, 1, (bool success) =>
        {
        });
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievementMaster, 1, (bool success) =>
        {
        });
    }
	
            

    IEnumerator soundEaseIn()
    {
        // Raises volume by 0.03 every 0.1 s until it reaches 0.6; from 0 that is about 20 steps,
        // or two seconds.
        while (music.volume < 0.6f)
        {
            music.volume += 0.03f;
            yield return new WaitForSeconds(0.1f);
        }
    }
	
	public void Reborn()
	{
        // Tells the character's GameStart to enter invincibility and charge the revival coins
        // instead of starting normally.
        RandomProvider.isNewReborn = true;

        StartCoroutine(soundEaseIn());

		HUD.SetActive (true); 
        LoseMenuPanel.SetActive(false);
        creator.InstantiateMiniman(true);
        
        Social.ReportProgress(achievementSecondChance, 100, (bool success) =>
        {

        });
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues.Add("rebornClick", 1);
        UnityAnalytics.CustomEvent("useReborn", eventValues);
        UnPauseGame();
        gameStartEvent();		
	}
	
    public void ClaimRebornMoney()
    {
        // Takes 100 coins by adding -100 and shows the new total; jumping calls this when a
        // revival starts.
        PrefsManager.AddCoin(-100);
        coinsDisplay.text = PrefsManager.CurrentCoinCount().ToString();
    }

    public void GotoMainMenu()
	{
        ResetParameters();
		// Clearing isReborn lets the next level pick a fresh random background colour.
		RandomProvider.isReborn = false;
		Application.LoadLevel("mainmenu3");
	}

    public void UpdateGotCoin(int coinCost = 1) {
        int coinCount = PrefsManager.AddCoin(coinCost);
        coinsDisplay.text = coinCount.ToString();
        coinsAnimation.SetTrigger("Get");
    }

    public void UpdateDistance(float distance)
    {
        distanceDisplay.text = distance.ToString("0");
        distanceTextPause.text = distance.ToString("0");
        // Each threshold reports its achievement once per level load, since the flags are instance
        // fields reset only by a reload. At distance 1200, for example, the 500 and 1000
        // achievements fire and their flags block repeats.
        if(!run500 && distance>500)
        {
            Social.ReportProgress(achievementWalk, 100, (bool success) => {
            });
            run500 = true;
        }
        if(!run1000 && distance>1000)
        {
            Social.ReportProgress(achievementRun, 100, (bool success) => {
            });
            run1000 = true;
        }
        if (!run2000 && distance > 2000)
        {
            Social.ReportProgress(achievementSprint, 100, (bool success) => {
            });
            run2000 = true;
        }
        if (!run5000 && distance > 5000)
        {
            Social.ReportProgress(achievementWakeUp, 100, (bool success) => {
            });
            run5000 = true;
        }
    }

	public void EnableRebornText ()
	{
		rebornTextPanel.SetActive (true);
	}

	public void SetRebornText (int time)
	{
		// For time 3, the text reads Start in 3, then a line break, then or tap.
		rebornTextPanel.GetComponent<Text>().text = string.Format ("Start in {0}\nor tap", time);
	}

	public void DisableRebornText ()
	{
		rebornTextPanel.SetActive (false);
	}
}
