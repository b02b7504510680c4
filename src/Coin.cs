using UnityEngine;

/// <summary>
/// A coin the runner picks up by touching it.
/// </summary>
public class Coin : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag("Miniman")){
			MenuManager.menuManager.UpdateGotCoin();
			Destroy(gameObject);
		}
	}
}
