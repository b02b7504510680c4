/*
 * Repeatedly raises a meteor shower. Each SpawnEvent shows the alarm and schedules meteorCount
 * meteors meteorTimeOffset apart. It hides the alarm one step after the last meteor. Meteors
 * appear around positionBase with a random offset, impulse and spin. StopSpawning cancels the
 * repeat and returns the time left until the next event, which MinimanDeath stores in
 * RandomProvider.lastTimes.
 */
using UnityEngine;

public class MeteorSpawner : MonoBehaviour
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
	public GameObject alarm;
	public float meteorTimeOffset;
	public int meteorCount;

	void Start()
	{
		if (startSelf)
			StartSpawning();
	}

	public void StartSpawning()
	{
		InvokeRepeating("SpawnEvent", timeOffset, timePeriod);
		startTime = Time.time;
	}

	public void StartSpawning(float newTimeOffset)
	{
		timeOffset = newTimeOffset;
		StartSpawning();
	}

	public float StopSpawning()
	{
		// Cancels only the repeating event; meteors and the alarm-off call already queued with
		// Invoke still run.
		CancelInvoke("SpawnEvent");
		float totalTime = Time.time - startTime;
		// Offset 2, period 5, stopped after 9 s: (9 - 2) % 5 = 2, so 3 s remain.
		float timeToNextSpawn = timePeriod - ((totalTime - timeOffset) % timePeriod);
		// Before the first spawn this is the time left on the offset.
		float timeToFirstSpawn = timeOffset - totalTime;
		if (totalTime > timeOffset){
			return timeToNextSpawn;
		}
		return timeToFirstSpawn;
	}

	private void SpawnEvent()
	{
		alarm.SetActive(true);
		for (int i = 0; i < meteorCount; i++){
			// With offset 0.5 and three meteors they fall at 0.5, 1.0 and 1.5 s, and the alarm
			// goes off at 2.0 s.
			Invoke("SpawnMeteor", meteorTimeOffset * (i+1));	
		}
		Invoke("DisableAlarm", meteorTimeOffset * (meteorCount + 1));
	}

	private void SpawnMeteor(){
		Vector3 position = positionBase.position - RandomVector3(positionRandomBounds);
		GameObject instance = (GameObject)Instantiate(objectsToSpawn[Random.Range(0, objectsToSpawn.Length)], position, Quaternion.identity);
		Rigidbody2D rb2d = instance.GetComponent<Rigidbody2D>();
		if (rb2d){
			rb2d.AddForce(forceBase - RandomVector2(forceRandomBounds), ForceMode2D.Impulse);
			rb2d.AddTorque(Random.Range(-torqueRandomBounds, torqueRandomBounds), ForceMode2D.Impulse);
		}
	}

	private void DisableAlarm(){
		alarm.SetActive(false);
	}

	private Vector3 RandomVector3(Vector3 b) {
		return new Vector3(Random.Range(-b.x, b.x),
		                   Random.Range(-b.y, b.y),
		                   Random.Range(-b.z, b.z));
	}

	private Vector2 RandomVector2(Vector2 b) {
		return new Vector2(Random.Range(-b.x, b.x),
		                   Random.Range(-b.y, b.y));
	}
}
