/*
 * Places ground pieces at normalPos in one of two ways. The first draws from a pool of 100
 * inactive copies held in static fields, so every Instantiator shares it. The second instantiates
 * a fresh piece and sometimes parents a coin to it. A pooled piece inherits this component's
 * selfInverted flag, so inverted ground keeps producing inverted ground.
 */
using UnityEngine;

public class Instantiator : MonoBehaviour {

	public Transform normalPos;
	public Transform coinPos;
	public bool selfInverted = false;
	public ParticleSystem fireEmitter;

	/// <summary>
	/// Percent chance of a coin: Random.Range(0,100) yields 0 to 99, so 35 passes for 35 of the 100
	/// values.
	/// </summary>
	public static int coinChance = 35;

	/// <summary>
	/// Static, so one pool and one next-index counter serve all instances; the pool is filled from
	/// whichever obj arrives when it is empty or used up.
	/// </summary>
	private static GameObject[] buffer;
	private static int num = 0;

	void Start(){
		if (fireEmitter && selfInverted)
		{
			// Mirrors the emitter's gravity to match the upside-down piece.
			fireEmitter.gravityModifier = - fireEmitter.gravityModifier; 
		}
		GetComponent<Animation>().Play();
	}


	public void CreateGroundObject(GameObject obj)
	{
		// Takes the next pooled object in order; the pool is filled from obj on first use and again
		// once all its objects are handed out.
		if (buffer == null || num >= buffer.Length)
			InitBuffer(obj);
		GameObject buff = buffer[num];
		buff.transform.position = normalPos.position;
		buff.SetActive(true);
		num ++;
		if(selfInverted)
			buff.transform.localScale = new Vector3(1f,-1f,1f);
		// Sets the flag before the piece's first frame, so its own Start can flip its emitter.
		buff.GetComponent<Instantiator>().selfInverted = selfInverted;
	}

	private void InitBuffer(GameObject obj)
	{
		Debug.Log("InitBuffer");
		buffer = new GameObject[100];
		num = 0;
		for (int i = 0; i < buffer.Length; i++)
		{
			GameObject buff = (GameObject)Instantiate(obj, new Vector3(-100, -100), Quaternion.identity);
			buff.SetActive(false);
			buffer[i] = buff;
		}
	}

	public void CreateGroundObject(GameObject obj, GameObject coin)
	{
		GameObject newObject = (GameObject)Instantiate(obj, normalPos.position, Quaternion.identity);
		if (coinPos!=null && Random.Range(0,100) < coinChance)
		{
			GameObject newCoin = (GameObject)Instantiate(coin, coinPos.position, Quaternion.identity);
			newCoin.transform.parent = newObject.transform;
		}
	}
}
