/*
 * Keeps the ten best runs and three running totals in PlayerPrefs. The constructor reads rows
 * HISCORE0 to HISCORE9 with their characters; SaveHiScore slots a finished run into its place,
 * rewrites the shifted rows, then adds its distance, fire death and play to the totals.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The table of the best runs, best first, and the totals of distance, fire deaths and plays, kept in PlayerPrefs.
/// </summary>
public class ScoreManager {

	public const int tableLength = 10;
	public const string totalDistanceKey = "TOTALDISTANCE";
	public const string fireDeathsKey = "FIREDEATHS";
	public const string playsKey = "PLAYS";

	public List<HiScore> HiScoreList { get; private set; }
	public bool IsHiScore { get; private set; }
	public HiScore CurrentHiScore { get { return HiScoreList[0]; } }

	public ScoreManager(){
		// Padded with empty rows, so the list always holds tableLength rows.
		HiScoreList = new List<HiScore>();
		for (int i = 0; i < tableLength; i++){
			HiScoreList.Add(new HiScore(PlayerPrefs.GetFloat("HISCORE" + i, 0f), PlayerPrefs.GetInt("HISCOREMAN" + i, -1)));
		}
	}

	public void SaveHiScore(float distance, int manIndex, bool diedByFire){
		IsHiScore = distance > CurrentHiScore.distance;
		// First row the run beats; a tie goes below it. With rows 300, 200, 0 a run of 250 gives
		// place 1; beating no row gives -1 and leaves the table alone.
		int place = HiScoreList.FindIndex(h => distance > h.distance);
		if (place >= 0){
			HiScoreList.Insert(place, new HiScore(distance, manIndex));
			// The insert pushed the old last row to index tableLength; dropping it keeps ten rows.
			HiScoreList.RemoveAt(tableLength);
			for (int i = place; i < tableLength; i++){
				PlayerPrefs.SetFloat("HISCORE" + i, HiScoreList[i].distance);
				PlayerPrefs.SetInt("HISCOREMAN" + i, HiScoreList[i].manIndex);
			}
		}
		UpdateTotalDistance(distance);
		AddFireDeath(diedByFire ? 1 : 0);
		AddPlay(1);
	}

	public void UpdateTotalDistance(float distance){
		PlayerPrefs.SetFloat(totalDistanceKey, PlayerPrefs.GetFloat(totalDistanceKey, 0f) + distance);
	}

	public void AddFireDeath(int count){
		PlayerPrefs.SetInt(fireDeathsKey, PlayerPrefs.GetInt(fireDeathsKey, 0) + count);
	}

	public void AddPlay(int count){
		PlayerPrefs.SetInt(playsKey, PlayerPrefs.GetInt(playsKey, 0) + count);
	}
}
