/*
 * Destroys its object selfDestructTime seconds after Start.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {
	public float selfDestructTime = 5f;

	void Start()
	{
		Invoke("selfDestruct", selfDestructTime);
	}

	void selfDestruct()
	{
		Destroy(this.gameObject);
	}
}
