/*
 * Moves the transform along x at velocity.x per second, starting at rest. Awake saves the
 * configured velocity and zeroes it. GameStart restores the saved velocity after 0.5 s, and Stop
 * saves the current velocity and halts.
 */
using UnityEngine;
using System.Collections;

public class RelentlessMove2 : IGameStart {

	public Vector2 velocity;
	private Vector2 savedVelocity;

	void Awake(){
		savedVelocity = velocity;
		velocity = Vector2.zero;
	}

	public void Start(){
	}

	public void Stop(){
		savedVelocity = velocity;
		velocity = Vector2.zero;
	}

	protected override void GameStart(){
		StartCoroutine(StartRunnig());
	}

	private IEnumerator StartRunnig(){
		yield return new WaitForSeconds(0.5f);
		velocity = savedVelocity;
	}

	void Update(){
		Vector3 pos = transform.position;
		pos.x += velocity.x * Time.deltaTime;
		transform.position = pos;
	}

	public float GetPosition(){
		return transform.position.x;
	}
}
