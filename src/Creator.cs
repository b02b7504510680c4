using UnityEngine;

/// <summary>
/// Makes the runner of the selected character: at the start point when the scene starts, or at the death point for a
/// reborn, when the spawners also resume with the times MinimanDeath kept.
/// </summary>
public class Creator : MonoBehaviour {

	public GameObject[] minimans;
	public Transform startPoint;

	private GameObject miniman;

	void Start(){
		InstantiateMiniman(false);
	}

	public void InstantiateMiniman(bool isReborn){
		if (miniman != null)
			Destroy(miniman);
		Vector3 position = startPoint.position;
		if (isReborn)
			position.x = RandomProvider.lastXPos;
		miniman = (GameObject)Instantiate(minimans[PrefsManager.MinimanIndex()], position, Quaternion.identity);
		if (isReborn){
			// Same order as MinimanDeath.Die kept them: each Spawner, then the meteor spawner.
			Spawner[] spawners = FindObjectsOfType<Spawner>();
			for (int i = 0; i < spawners.Length; i++){
				spawners[i].StartSpawning(RandomProvider.lastTimes[i]);
			}
			FindObjectOfType<MeteorSpawner>().StartSpawning(RandomProvider.lastTimes[spawners.Length]);
		}
	}
}
