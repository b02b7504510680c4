/*
 * Lets the player jump on mouse click, but only once the game has started. Until GameStart runs,
 * the processInput delegate points at DoNothing. GameStart switches it to ProcessInput and sets
 * maxJumps to 1 in hard mode or 2 otherwise. Jumps refill whenever a ray cast along gravity finds
 * ground. Each jump zeroes vertical speed and pushes against the current gravity.
 */
using UnityEngine;


public class Jump : IGameStart {

	private System.Action processInput;

	public float jumpforse;
	public AudioClip[] jumpSounds;
	private AudioSource audio;
	private int maxJumps;
	private int jumpsAvaliable;
	private Rigidbody2D rb2d;
	private float lastJumpTime;
	private float jumpTimeMargin = .1f;

	void Awake(){
		rb2d = GetComponent<Rigidbody2D>();
		audio = GetComponent<AudioSource>();
		processInput = DoNothing;
	}

	private void DoNothing(){}

	protected override void GameStart(){
		maxJumps = PrefsManager.isHardMode() ? 1 : 2;
		processInput = ProcessInput;
	}

	void Update () {
		processInput();
	}

	private void ProcessInput(){
		// The 0.1 s margin stops an instant refill right after takeoff, while the 1.6-unit ray
		// still reaches the ground just left.
		if (jumpsAvaliable != maxJumps && isOnGround() && Time.time > lastJumpTime + jumpTimeMargin){
			jumpsAvaliable = maxJumps;
		}
		if (Input.GetMouseButtonDown(0)){
			TryJump();
		}
	}

	private void TryJump(){
		if (jumpsAvaliable > 0){
			Challenger.Instance.AddJump();
			audio.PlayOneShot(jumpSounds[Random.Range(0, jumpSounds.Length)]);
			lastJumpTime = Time.time;
			jumpsAvaliable = jumpsAvaliable - 1;
			rb2d.velocity = new Vector2(rb2d.velocity.x, 0);
			rb2d.AddForce(jumpforse * Vector2.up * 50 * GravitySGN());
		}
	}

	private int GravitySGN(){
		return Physics2D.gravity.y < 0 ? 1 : -1;
	}

	private bool isOnGround()
	{
		float hight = 1.6f;
		// Points down under normal gravity and up when gravity is flipped.
		Vector2 grav = - Vector2.up * GravitySGN();
		return RayCast(Vector3.zero, hight, grav);
	}

	private RaycastHit2D RayCast(Vector3 vecOffset, float maxDist, Vector2 dir)
	{
		return Physics2D.Raycast((Vector2)(transform.position - vecOffset), dir, maxDist);
	}

}
