/*
 * Rewinds the level after a death by sliding left 0.8 units per physics step toward an end switch
 * placed 140 units back. Ground boxes it passes play their animation backwards. Boxes right of the
 * stored ball x add to revertCount. At the switch it rolls back RandomProvider by that count,
 * saves the cave length, marks the run reborn and reloads.
 */
using UnityEngine;

public class Reverter : MonoBehaviour {

	public Transform endSwitch;
	private bool revert;
	private float ballPos;
	private int revertCount;

	public void Revert () {
		ballPos = RandomProvider.lastXPos;
		Debug.Log("ball pos: "+ ballPos);
		Vector3 e = this.transform.position;
		e.x -= 140f;
		endSwitch.position = e;
		revertCount = 0;
		revert = true;
	}

	void FixedUpdate () {
		if (revert)
			this.transform.Translate(-0.8f, 0, 0);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "GroundBox"){
			Debug.Log("other pos: " + other.transform.position.x);
			if (other.transform.position.x > ballPos)		
				revertCount ++;
			Animation animation = other.gameObject.GetComponent<Animation>();
			animation.enabled = true;
			string name = animation.clip.name;
			// Starting at the clip's end with negative speed plays it backwards at 1.5 times
			// speed.
			animation[name].time = animation[name].length;
			animation[name].speed = -1.5f;
			animation.Play(name);
		}else if (other.CompareTag("Endswitch")){
			// The end switch itself counts as one more piece to roll back.
			revertCount ++;
			Debug.Log("Reverting: " + revertCount);
			RandomProvider.isReborn = true;
			RandomProvider.lastLandIndexNumber -= revertCount;
			RandomProvider.Instance.Revert(revertCount);
			CaveLand caveLand = GetComponentInParent<CaveLand>();
			RandomProvider.caveLengthLeft = caveLand.caveLengthLeft + 1;
			Debug.Log("CaveLengthLeft " + caveLand.caveLengthLeft);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
