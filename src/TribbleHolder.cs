/*
 * Pools 400 tribble objects under one TribbleHolder; later copies destroy themselves. GetTribble
 * scans forward from the slot after the last one handed out for an inactive tribble. It places
 * that tribble, activates it and applies mass and force. If none is free up to the end, it checks
 * slot 0 only. Failing that, it instantiates an extra tribble tagged Destructible that stays
 * outside the pool.
 */
using UnityEngine;

/// <summary>
/// Caches the rigidbody and transform so handing out a tribble needs no GetComponent calls.
/// </summary>
public struct TribbleData{
	public GameObject tribble;
	public Rigidbody2D rigidBody;
	public Transform transform;
	public TribbleData(GameObject tribble){
		this.tribble = tribble;
		this.rigidBody = tribble.GetComponent<Rigidbody2D>();
		this.transform = tribble.GetComponent<Transform>();
	}
}

public class TribbleHolder : MonoBehaviour {
	public GameObject tribbleObj;
	private TribbleData[] tribbles;
	private int maxTribbles = 400;
	private int lastIndex;
	public static TribbleHolder tribbleHolder;

	void Awake(){
		Debug.Log("Init tribble holder");
		if (tribbleHolder == null){
			tribbleHolder = this;

			lastIndex = 0;
			InitiateTribbles();
		} else {
			Destroy(gameObject);
		}
	}

	private void ApplyParameters(Rigidbody2D rb2d, float mass, Vector2 force){
		rb2d.mass = mass;
		rb2d.AddForce(force);
	}

	public TribbleData GetTribble(Vector3 position, float mass, Vector2 force){
		TribbleData tribbleData;
		for (int i = lastIndex; i < maxTribbles; i ++){
			tribbleData = tribbles[i];
			if (!tribbleData.tribble.activeSelf){
				lastIndex = i + 1;
				tribbleData.transform.position = position;
				tribbleData.tribble.SetActive(true);
				ApplyParameters(tribbleData.rigidBody, mass, force);
				return tribbleData;
			}
		}
		// Reaching the end resets the scan start, so the next call begins at slot 0.
		lastIndex = 0;
		if (!tribbles[0].tribble.activeSelf){
			lastIndex = 1;
			tribbleData = tribbles[0];
			tribbleData.transform.position = position;
			tribbleData.tribble.SetActive(true);
			ApplyParameters(tribbleData.rigidBody, mass, force);
			return tribbleData;
		}
		// The extra tribble is neither stored nor parented here, so later calls never reuse it.
		tribbleData = new TribbleData((GameObject)Instantiate(tribbleObj, position, Quaternion.identity));
		tribbleData.tribble.tag = "Destructible";
		ApplyParameters(tribbleData.rigidBody, mass, force);
		return tribbleData;
	}

	private void InitiateTribbles(){
		Debug.Log("Initiate TRIBBLES");
		tribbles = new TribbleData[maxTribbles];
		for (int i = 0; i < maxTribbles; i++){
			tribbles[i] = new TribbleData(Instantiate<GameObject>(tribbleObj));
			// Parented under the holder, and inactive until GetTribble hands it out.
			tribbles[i].transform.parent = transform;
			tribbles[i].tribble.SetActive(false);
		}
	}
}
