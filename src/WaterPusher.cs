/*
 * While a Miniman-tagged object stays in this water trigger, sets the ball's push to waterCoeff
 * and moves the splashes to its x. Destructible bodies get 100 units of force per physics step, to
 * the right when waterCoeff is positive and to the left otherwise.
 */
using UnityEngine;

public class WaterPusher : MonoBehaviour {

	public ParticleSystem waterSplashes;
	public float waterCoeff;
	private jumping ball;
	private bool isDirRight = false;
	public int splashpower = 1;

	void Start () {
		ball = FindObjectOfType<jumping>();
		if (waterCoeff > 0)
			isDirRight = true;
		waterSplashes.GetComponent<Renderer>().sortingLayerName = "frontlayer";
	}
	
	void Update () {	
	}

	void OnTriggerStay2D (Collider2D other) {
		if (other.tag == "Miniman"){
			ball.push = waterCoeff;
			waterSplashes.Emit(splashpower);
			Vector3 newpos = waterSplashes.transform.position;
			newpos.x = other.transform.position.x;
			waterSplashes.transform.position = newpos;
		}else if (other.tag == "Destructible"){
			Vector2 dir = isDirRight ? Vector2.right : - Vector2.right;
			waterSplashes.Emit(splashpower);
			other.attachedRigidbody.AddForce(100 * dir);
		}
	}
}
