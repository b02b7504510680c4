/*
 * Scene-surviving singleton that hands out integers in a range and logs them in a ring buffer, so
 * a rebirth can replay them. logNum counts logged numbers and curNum is the next one to hand out.
 * While the two are equal, calls draw fresh numbers. After Revert moves curNum back, calls read
 * logged values until it catches up. Static fields carry run state across reloads.
 */
using UnityEngine;

public class RandomProvider : MonoBehaviour {

	private bool noDobles;
	private int min, max;
	[HideInInspector]
	public static bool isNewReborn = false;
	[HideInInspector]
	public static bool isReborn = false;
	[HideInInspector]
	public static int lastColor;
	[HideInInspector]
	public static float lastXPos;
	[HideInInspector]
	public static float lastScore;
	[HideInInspector]
	public static float[] lastTimes;
	[HideInInspector]
	public static int lastLandIndexNumber;
	[HideInInspector]
	public static int caveLengthLeft;
	[HideInInspector]
	public static bool isFirstTime = true;
	[HideInInspector]
	public static int adsCounter;

	private int rememberLength;
	private int[] randomLog;
	private int logNum;
	private int curNum;

	public static RandomProvider Instance;

	void Awake(){
		// A copy created by a scene reload destroys itself, so the first instance keeps its log.
		if (Instance){
			DestroyImmediate(gameObject);
		}else{
			Debug.Log("Init random provider: ");
			DontDestroyOnLoad(transform.gameObject);
			RandomProvider.Instance = this;
		}
	}

	public void RandomInit(int min, int max, bool noDobles, int rememberLength){
		if (this.rememberLength == rememberLength)
			return;
		this.min = min;
		this.max = max;
		this.noDobles = noDobles;
		this.rememberLength = rememberLength;
		InitLog();
	}

	public void AdjustMinMax(int newMin, int newMax){
		min = newMin;
		max = newMax;
	}

	private void InitLog(){
		randomLog = new int[rememberLength];
		// The first draw in slot 0 counts as logged, so GenerateNumber always has a previous value
		// to compare with.
		logNum = 1;
		curNum = 1;
		randomLog[0] = Random.Range(min, max);
	}

	public int Range(){
		if (isNew()){
			return NewNumber();
		}else{
			return LoadNumber();
		}
	}

	public int Range(int nextNumber){
		if (isNew()){
			LogNumber(nextNumber);
			return nextNumber;
		}else{
			return LoadNumber();
		}
	}

	private int NewNumber(){
		int rndNum = GenerateNumber();
		LogNumber(rndNum);
		return rndNum;
	}

	private int GenerateNumber(){
		int rndNum;
		while(true){
			rndNum = Random.Range(min, max);
			if (!noDobles)
				break;
			// With noDobles the draw repeats until it differs from the last logged number.
			if (rndNum != randomLog[(logNum - 1) % rememberLength])
				break;
		}
		return rndNum;
	}

	private void LogNumber(int rndNum){
		// Slots wrap modulo rememberLength; with 20 slots the 21st number overwrites the 1st.
		randomLog[logNum % rememberLength] =rndNum;
		logNum ++;
		curNum ++;
	}

	public bool isNew(){
		return logNum == curNum;
	}

	private int LoadNumber(){
		Debug.Log("CN: " + curNum + " LN: " + logNum);
		return randomLog[curNum ++ % rememberLength];
	}

	public void Revert(int revertCount){
		// Going back further than the buffer holds would read overwritten slots.
		if (revertCount > rememberLength)
			throw new System.IndexOutOfRangeException("revertCount is larger than rememberLenth!");
		curNum -= revertCount;
	}
}
