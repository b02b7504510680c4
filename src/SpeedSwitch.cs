/*
 * Adds speedChange to the global time scale each time a Miniman-tagged collider enters.
 */
using UnityEngine;

public class SpeedSwitch : MonoBehaviour {

	public float speedChange;

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Miniman"){
			Time.timeScale += speedChange;
		}
	}
}
