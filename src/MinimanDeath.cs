/*
 * Handles the player's death and distance reporting. GameStart records the starting x, except on a
 * new reborn run, and reports the rounded distance to MenuManager every 0.05 s. Die acts once: it
 * plays a sound, stops the mover, and stops every Spawner and the MeteorSpawner while saving their
 * times to the next spawn. It also fades the music and runs the animation hook. After
 * animationTime, SetLose reports the result and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class MinimanDeath : IGameStart {

	public bool gameStarted;
	private float startPosition;

	public bool notDie;
	private bool diedByFire = false;
	private bool alreadyDead = false;
	protected jumping runner;
	public AudioClip[] deathSound;
	private AudioSource audio;
	private AudioSource music;
	protected float animationTime = 1;

	private string achievementDarwinPrizeWinner = "ACHIEVEMENT_ID_PLACEHOLDER";

	void Awake(){
		runner = GetComponentInChildren<jumping>();
		audio = GetComponentInChildren<AudioSource>();
		GameObject o = GameObject.FindGameObjectWithTag("Music");
		if (o != null){
			music = o.GetComponent<AudioSource>();
		}
		alreadyDead = false;
	}

	protected override void GameStart(){
		gameStarted = true;
		// On a new reborn run startPosition stays 0, so distance counts from x = 0.
		if (!RandomProvider.isNewReborn) 
			startPosition = runner.GetXPos();
		InvokeRepeating("UpdateDistance", 0f, 0.05f);
	}

	public void Die(bool isDeathByFire, bool isMeteorDeath = false){
		if (!alreadyDead){
			audio.PlayOneShot(deathSound[Random.Range(0, deathSound.Length)]);
			diedByFire = isDeathByFire;
			FindObjectOfType<RelentlessMove2>().Stop();
			Spawner[] spawners = FindObjectsOfType<Spawner>();
			MeteorSpawner meteorSpawner = FindObjectOfType<MeteorSpawner>();
			// One slot per Spawner plus a last slot for the meteor spawner, in the order
			// FindObjectsOfType returns them.
			RandomProvider.lastTimes = new float[spawners.Length + 1];
			for (int i = 0; i < spawners.Length; i++){
				RandomProvider.lastTimes[i] = spawners[i].StopSpawning();
			}
			RandomProvider.lastTimes[spawners.Length] = meteorSpawner.StopSpawning();
			runner.StopMovement();
			if (isMeteorDeath)
				Social.ReportProgress(achievementDarwinPrizeWinner, 100.0f, (bool success) => {});
			StartCoroutine(soundEaseOut());
			DeathAnimation();
			Invoke("SetLose", animationTime);
			Debug.Log("died first time");
		}else{
			Debug.Log("died second time");
		}
		// Set after the check, so any later hit only logs.
		alreadyDead = true;
	}

	private IEnumerator soundEaseOut(){
		// Drops 0.03 every 0.1 s, so full volume 1 fades out in about 3.4 s.
		while (music.volume > 0.0f){
			music.volume = music.volume -  0.03f;
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Empty hook for subclasses; SetLose still follows after animationTime.
	/// </summary>
	protected virtual void DeathAnimation(){
	
	}

	public void InstaDeath(){
		SetLose();
	}

	private void SetLose(){
		Debug.Log("SetLose");
		MenuManager.menuManager.MinimanDeathEvent(GetDistance(), runner.GetXPos(), diedByFire);
		gameObject.SetActive(false);
	}

	public float GetDistance(){
		if (gameStarted)
			return runner.GetXPos() - startPosition;
		return 0f;
	}

	private void UpdateDistance(){
		MenuManager.menuManager.UpdateDistance(Mathf.RoundToInt(GetDistance()));
	}

}
