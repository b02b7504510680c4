/*
 * Moves the player character. On the game start event it either runs normally or, after a revival
 * or with invincibleMinik, first enters invincibility. Normal mode unfreezes the body and, after a
 * 0.6 s delay unless reviving, applies a rightward impulse each physics step with horizontal speed
 * clamped. Invincibility makes the body kinematic, disables the collider, carries it along with
 * the camera, and shows a countdown until time runs out or the player taps; then normal mode
 * begins.
 */
using UnityEngine;
using System.Collections;

public class jumping : IGameStart
{
    public float speed = 10;
	public float move;
    public float push;
    public bool invincibleMinik = false;

    [HideInInspector]
    public bool gameStarted;

    following follow;

    float savedMove;
    Rigidbody2D rb2d;

    float currentSpeed;
    bool savedFixedAngle;
    Collider2D collider;
    RelentlessMove2 relentlessMove;
    SpriteRenderer sprite;
    bool invincibilityMode = false;
    float lastCameraPos = 0f;
    float invincibilityDuration = 3f;
    float invTime;
    float blinkTime = 0.1f;
    bool blink = false;

    void Awake()
    {
        relentlessMove = FindObjectOfType<RelentlessMove2>();
        collider = GetComponent<Collider2D>();
        rb2d = GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
        savedFixedAngle = rb2d.fixedAngle;
        // Rotation stays frozen until SetNormalGameMode restores the saved setting.
        rb2d.fixedAngle = true;
        savedMove = move;
        invincibilityMode = false;
        follow = transform.parent.gameObject.GetComponentInChildren<following>();
        gameStarted = false;
    }

    // Use this for initialization
    void Start()
    {
    }

    IEnumerator StartRunnig()
    {
        if (!RandomProvider.isNewReborn)
        {
            yield return new WaitForSeconds(0.6f);
        }
        currentSpeed = speed;
    }

    protected override void GameStart()
    {
        if (RandomProvider.isNewReborn)
        {
            SetInvincibility();

            MenuManager.menuManager.ClaimRebornMoney();
        }
        else
        if (invincibleMinik)
        {
            // A 10000-second duration makes the countdown effectively endless, so only a tap ends
            // it.
            invincibilityDuration = 10000;
            SetInvincibility();
        }
        else
        {
            SetNormalGameMode();
        }
    }

    void SetNormalGameMode()
    {
        gameStarted = true;
        rb2d.fixedAngle = savedFixedAngle;
        rb2d.isKinematic = false;
        move = savedMove;
        MenuManager.menuManager.DisableRebornText();
        StartCoroutine(StartRunnig());
    }

    void SetInvincibility()
    {
        
        rb2d.isKinematic = true;
        collider.enabled = false;
        invincibilityMode = true;
        StartCoroutine(MoveMinik());
        StartCoroutine(InvincibilityMode());
    }

    IEnumerator MoveMinik()
    {
        lastCameraPos = relentlessMove.GetPosition();

        if (follow != null)
        {
            follow.externMove = true;
        }

        while (invincibilityMode)
        {
            float deltaPos = relentlessMove.GetPosition() - lastCameraPos;
            lastCameraPos = relentlessMove.GetPosition();

            // Moving by exactly the camera's change this frame keeps the character's screen
            // position; follow is moved too, since externMove stops its own Update.
            transform.Translate(deltaPos, 0, 0);
            if (follow != null)
            {
                follow.TransportTo(transform.position);
            }

            yield return null;
        }
        if (follow != null)
        {
            follow.TransportTo(transform.position);
            follow.externMove = false;
        }
    }

    IEnumerator InvincibilityMode()
    {
        invTime = 0;
        MenuManager.menuManager.EnableRebornText();
        // Each loop adds blinkTime, so a 3 s duration runs 30 loops of 0.1 s; a tap clears
        // invincibilityMode and ends the loop early.
        while (invincibilityMode && invincibilityDuration > invTime)
        {
            Blink();
            invTime += blinkTime;
            yield return new WaitForSeconds(blinkTime);
        }
        ClearInvincibility();
        SetNormalGameMode();
    }

    void Blink()
    {
        // Shows the seconds left plus one, truncated: at invTime 0.5 with duration 3, 3.5 becomes
        // 3.
        MenuManager.menuManager.SetRebornText((int) ((1 + invincibilityDuration) - invTime));
    }

    void ClearInvincibility()
    {
        invincibilityMode = false;
        rb2d.isKinematic = false;
        collider.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (invincibilityMode && Input.GetMouseButtonDown(0))
        {
            invincibilityMode = false;
        }
    }
	void FixedUpdate ()
	{
        if (gameStarted)
        {
            rb2d.AddForce(Vector2.right * currentSpeed, ForceMode2D.Impulse);
            // With push 0, x velocity is clamped to 0..move. A push p raises the limit to move + p
            // and then adds p, so move 5 with push 2 allows at most 9.
            rb2d.velocity = new Vector2(Mathf.Clamp(rb2d.velocity.x, 0, move + push) + push, rb2d.velocity.y);
        }
    }
    void LateUpdate()
    {
        if (Mathf.Abs(push) > 0.1)
        {
            // Push shrinks by 20% each frame and snaps to 0 once within 0.1 of zero, so a kick
            // fades within a few frames.
            push = push * 0.8f;
        }
        else
        {
            push = 0f;
        }
    }
    public float GetXPos()
    {
        return transform.position.x;
    }
    public void StopMovement()
    {
        rb2d.isKinematic = true;
        savedMove = move;
        move = 0;
    }

}
