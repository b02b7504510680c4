using UnityEngine;

/// <summary>
/// The caves beside LandBaron: cave pieces by negative index (-1 start, -2 end, -3 down to -caveCount the middle ones).
/// A cave starts at land index caveStartIndex and is caveLength pieces long; the next one starts caveGap pieces after its end.
/// </summary>
public class CaveLand : MonoBehaviour {

	public GameObject caveStart;
	public GameObject caveEnd;
	public GameObject[] caveMiddle;
	public int caveStartIndex;
	public int caveLength;
	public int caveGap;
	[HideInInspector]
	public int caveLengthLeft;

	public int caveCount { get { return caveMiddle.Length + 2; } }

	void Awake(){
		// A rewound level goes on from the cave state saved by the Reverter.
		if (RandomProvider.isReborn)
			caveLengthLeft = RandomProvider.caveLengthLeft;
	}

	public GameObject GetCaveObj(int index){
		if (index == -1)
			return caveStart;
		if (index == -2)
			return caveEnd;
		return caveMiddle[-index - 3];
	}

	public void StartCave(){
		caveLengthLeft = caveLength;
	}

	/// <summary>
	/// Asked once per land piece: true while a cave lasts, counting down its pieces.
	/// </summary>
	public bool IsInCave(){
		if (caveLengthLeft <= 0)
			return false;
		caveLengthLeft --;
		return true;
	}

	public bool IsCaveEnd(){
		return caveLengthLeft == 0;
	}

	public void UpdateNextCaveIndex(int landIndex){
		caveStartIndex = landIndex + caveGap;
	}
}
