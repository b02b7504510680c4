using UnityEngine;

/// <summary>
/// The challenges, one after another: the current number is kept in PlayerPrefs SCHALLENGENUMBER (1 when unset). Each is
/// a goal on the jumps of a run, the distance of a run or the plays made while it is up.
/// </summary>
public class Challenger {

	public static readonly Challenger Instance = new Challenger();

	public const int JUMPS = 0;
	public const int DISTANCE = 1;
	public const int PLAYS = 2;

	// One row per challenge: what is counted and the goal.
	public static readonly int[,] challenges = {
		{JUMPS, 10},
		{DISTANCE, 200},
		{PLAYS, 3},
		{JUMPS, 30},
		{DISTANCE, 500},
		{PLAYS, 10},
		{DISTANCE, 1000}
	};

	private int jumps;
	private int distance;
	private int plays;

	public int ChallengeNumber(){
		return PlayerPrefs.GetInt("SCHALLENGENUMBER", 1);
	}

	public void AddJump(){
		jumps ++;
	}

	public void SetDistance(int distance){
		this.distance = distance;
	}

	public void AddPlay(){
		plays ++;
	}

	/// <summary>
	/// Called at the end of each run: true when the current goal is met, and then the next challenge is up. The run's
	/// jumps and distance start afresh either way.
	/// </summary>
	public bool isChallengeComplite(){
		int number = ChallengeNumber();
		bool complete = false;
		if (number <= challenges.GetLength(0)){
			int[] counts = {jumps, distance, plays};
			complete = counts[challenges[number - 1, 0]] >= challenges[number - 1, 1];
		}
		if (complete){
			PlayerPrefs.SetInt("SCHALLENGENUMBER", number + 1);
			plays = 0;
		}
		jumps = 0;
		distance = 0;
		return complete;
	}
}
