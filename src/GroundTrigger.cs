using UnityEngine;

/// <summary>
/// On a ground piece: when the runner reaches it (any part of it, so also while it is invincible), the next piece is
/// asked of LandBaron and placed by this piece's Instantiator, so the level goes on without end.
/// </summary>
public class GroundTrigger : MonoBehaviour {

	public GameObject coin;

	private bool granted = false;

	void OnTriggerEnter2D(Collider2D other){
		if (!granted && other.GetComponentInParent<MinimanDeath>()){
			granted = true;
			GetComponentInParent<Instantiator>().CreateGroundObject(FindObjectOfType<LandBaron>().GrantLand(), coin);
		}
	}
}
