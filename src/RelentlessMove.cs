/*
 * Sets the rigidbody's velocity every physics step. A reborn run starts halted, and GameStart
 * restores the velocity that Stop saved.
 */
using UnityEngine;

public class RelentlessMove : IGameStart {

	public Vector2 velocity;
	private Vector2 savedVelocity;

	void Awake(){
		savedVelocity = velocity;
	}

	public void Start(){
		if (RandomProvider.isReborn)
			Stop();
	}

	public void Stop(){
		savedVelocity = velocity;
		velocity = Vector2.zero;
	}

	protected override void GameStart(){
		velocity = savedVelocity;
	}

	void FixedUpdate() {
		GetComponent<Rigidbody2D>().velocity = velocity;
	}

	public float GetPosition(){
		return transform.position.x;
	}
}
