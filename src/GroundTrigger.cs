using UnityEngine;

/// <summary>
/// On a ground piece: when the runner reaches it, the next piece is asked of LandBaron and placed by this piece's
/// Instantiator, so the level goes on without end.
/// </summary>
public class GroundTrigger : MonoBehaviour {

	public GameObject coin;

	private bool granted = false;

	void OnTriggerEnter2D(Collider2D other){
		if (!granted && other.CompareTag("Miniman")){
			granted = true;
			GetComponentInParent<Instantiator>().CreateGroundObject(FindObjectOfType<LandBaron>().GrantLand(), coin);
		}
	}
}
