/*
 * Spawns a random prefab every timePeriod seconds after timeOffset, around positionBase, with a
 * random offset, impulse and spin. A spawn is skipped when a 3-unit circle at the chosen spot
 * touches a collider. StopSpawning cancels the repeat and returns the seconds until the next
 * spawn. StartSpawning(float) accepts that value as a new offset.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public float timeOffset;
	public float timePeriod;
	public GameObject[] objectsToSpawn;
	public Transform positionBase;
	public Vector3 positionRandomBounds;
	public Vector2 forceBase;
	public Vector2 forceRandomBounds;
	public float torqueRandomBounds;
	public bool startSelf;
	private float startTime;

	void Start()
	{
		if (startSelf)
			StartSpawning();
	}

	public void StartSpawning()
	{
		InvokeRepeating("Spawn", timeOffset, timePeriod);
		startTime = Time.time;
	}

	public void StartSpawning(float newTimeOffset)
	{
		timeOffset = newTimeOffset;
		StartSpawning();
	}

	public float StopSpawning()
	{
		CancelInvoke("Spawn");
		float totalTime = Time.time - startTime;
		// Offset 1, period 4, stopped after 7 s: (7 - 1) % 4 = 2, so 2 s remain.
		float timeToNextSpawn = timePeriod - ((totalTime - timeOffset) % timePeriod);
		// Before the first spawn, the time left is what remains of the offset.
		float timeToFirstSpawn = timeOffset - totalTime;
		if (totalTime > timeOffset){
			return timeToNextSpawn;
		}
		return timeToFirstSpawn;
	}

	private void Spawn()
	{
		Vector3 position = positionBase.position - RandomVector3(positionRandomBounds);
		// A zero direction makes the cast only test for overlap at the point.
		bool isColliding = Physics2D.CircleCast(position, 3f, Vector2.zero);
		if (isColliding){
			Debug.Log("Spawning Place occupied");
			return;
		}
		Debug.Log("Spawning");
		GameObject instance = (GameObject)Instantiate(objectsToSpawn[Random.Range(0, objectsToSpawn.Length)], position, Quaternion.identity);
		if (instance.GetComponent<Rigidbody2D>()){
			instance.GetComponent<Rigidbody2D>().AddForce(forceBase - RandomVector2(forceRandomBounds), ForceMode2D.Impulse);
			instance.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-torqueRandomBounds, torqueRandomBounds), ForceMode2D.Impulse);
		}
	}

	private Vector3 RandomVector3(Vector3 b)
	{
		return new Vector3(Random.Range(-b.x, b.x),
		                   Random.Range(-b.y, b.y),
		                   Random.Range(-b.z, b.z));
	}

	private Vector2 RandomVector2(Vector2 b)
	{
		return new Vector2(Random.Range(-b.x, b.x),
		                   Random.Range(-b.y, b.y));
	}
}
