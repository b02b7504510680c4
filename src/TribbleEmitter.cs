/*
 * When a Miniman-tagged collider enters, emits tribbles through TribbleHolder, one every emittRate
 * seconds. Each is pushed up by vertForce plus a random sideways force. curParticleIndex is never
 * reset, so this emitter releases at most 110 in total, even across repeated triggers.
 */
using UnityEngine;
using System.Collections;

public class TribbleEmitter : MonoBehaviour {
	public float emittRate = 0.04f;
	public float vertForce = 90f;
	public float horzForceleft = -30f;
	public float horzForceright = 30f;
	public float mass = 0.1f;
	public Transform emitterPos;
	public GameObject particle;
	private int curParticleIndex = 0;
	private int maxParticles = 110;

	void Start () {
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag("Miniman")){
			StartEmitter();
		}
	}

	private void StartEmitter(){
		Debug.Log("Starting Emitter");
		StartCoroutine(EmitParticles());
	}

	private IEnumerator EmitParticles(){
		while(curParticleIndex < maxParticles){
			float horzForce = Random.Range(horzForceleft, horzForceright);
			TribbleHolder.tribbleHolder.GetTribble(emitterPos.position, mass, new Vector2(horzForce, vertForce));
			curParticleIndex += 1;
			yield return new WaitForSeconds(emittRate);
		}
	}
}
