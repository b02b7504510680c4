/*
 * Deactivates its object selfDestructTime seconds after each enable, so TribbleHolder can hand it
 * out again.
 */
using UnityEngine;

public class TribbleDestroy : MonoBehaviour
{
	public float selfDestructTime = 3f;

	private void SelfDestruct()
	{
		gameObject.SetActive(false);
	}

	void OnEnable(){
		Invoke("SelfDestruct", selfDestructTime);
	}

	void OnDestroy(){
	}
}
