using UnityEngine;

/// <summary>
/// Kills the runner that touches it: fire, a meteor or the fall zone.
/// </summary>
public class Hazard : MonoBehaviour {

	public bool isDeathByFire;
	public bool isMeteorDeath;

	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag("Miniman")){
			other.GetComponentInParent<MinimanDeath>().Die(isDeathByFire, isMeteorDeath);
		}
	}
}
