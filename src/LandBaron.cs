/*
 * Picks the next ground piece as the player advances. GrantLand counts pieces and widens the
 * random range to include groundSet2 and groundSet3 once the count passes their thresholds. It
 * then draws an index through RandomProvider, so a reborn run replays the logged picks. Negative
 * indexes are cave pieces from CaveLand: -1 at a cave start, -2 at its end, and -caveCount up to
 * -3 inside.
 */
using UnityEngine;

public class LandBaron : MonoBehaviour {

	public GameObject[] groundSet1;
	public GameObject[] groundSet2;
	public GameObject[] groundSet3;
	public int enable2SetAfter;
	public int enable3SetAfter;

	private int landCount;
	private int landIndexNumber;
	private CaveLand caveLand;

	void Start () {
		caveLand = GetComponent<CaveLand>();
		if (RandomProvider.isReborn){
			landIndexNumber = RandomProvider.lastLandIndexNumber;
		}else{
			landIndexNumber = 0;
		}
		// RandomInit ignores a repeat call with the same remember length, so after a scene reload
		// the existing log is kept for replay.
		RandomProvider.Instance.RandomInit(0, groundSet1.Length, true, 20);
		AdjustHoldings();
	}

	public GameObject GrantLand(){
		landIndexNumber ++;
		AdjustHoldings();
		int nextNum = GetNextNumber();
		return GetLandByIndex(nextNum);
	}

	private int GetNextNumber(){
		// Cave choices are made only for fresh numbers; during a replay the logged value already
		// holds the cave index.
		if (isInCave() && RandomProvider.Instance.isNew()){
			if (isCaveStart()){
				return RandomProvider.Instance.Range(-1);
			}else if (isCaveEnd()){
				caveLand.UpdateNextCaveIndex(landIndexNumber);
				return RandomProvider.Instance.Range(-2);
			}else{
				RandomProvider.Instance.AdjustMinMax(-caveLand.caveCount, -2);
			}
		}
		return RandomProvider.Instance.Range();
	}

	private bool isInCave(){
		if (isCaveStart())
			caveLand.StartCave();
		return caveLand.IsInCave();
	}

	private bool isCaveStart(){
		return (caveLand.caveStartIndex == landIndexNumber);
	}

	private bool isCaveEnd(){
		return caveLand.IsCaveEnd();
	}

	private GameObject GetLandByIndex(int index){
		if (index < 0)
		{
			return caveLand.GetCaveObj(index);
		}
		else if (index < groundSet1.Length)
		{
			return groundSet1[index];
		}
		else
		{
			// Indexes past groundSet1 run into groundSet2 and then groundSet3, the order
			// AdjustHoldings adds them; with lengths 5 and 4, index 7 gives groundSet2[2].
			index -= groundSet1.Length;
			if (index < groundSet2.Length)
				return groundSet2[index];
			else
			{
				index -= groundSet2.Length;
				return groundSet3[index];
			}
		}
	}

	private void AdjustHoldings(){
		landCount = groundSet1.Length;
		if (landIndexNumber > enable2SetAfter)
			landCount += groundSet2.Length;
		if (landIndexNumber > enable3SetAfter)
			landCount += groundSet3.Length;
		RandomProvider.Instance.AdjustMinMax(0, landCount);
		RandomProvider.lastLandIndexNumber = landIndexNumber; 

	}

}
