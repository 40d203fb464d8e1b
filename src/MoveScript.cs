/*
 * Applies walking, jumps and knockback to the object's Rigidbody2D by rewriting its velocity.
 * Ground contact is a counter: OnCollisionStay2D sets it to 3 for a contact whose normal is within
 * 45 degrees of up, and each Update subtracts 1, so the object stays grounded for a few frames
 * after leaving the ground. A sleeping body also counts as grounded.
 */
using UnityEngine;

/**
 * Script for moving
 * and jump methods implementations
 * 
 * @requires No dependencies;
 * @provides No exports;
 */
public class MoveScript : MonoBehaviour
{
    public float MoveSpeed = 5.0f;
    public float JumpSpeed = 50.0f;
    public float BoostSpeed = 50.0f;
    public bool CanDoubleJump = true;
    private float knockbackTimer;
    private float jumpTimer;
    private bool jumping;
    private int onGround;

    // Use this for initialization
    void Start()
    {

    }

    public bool OnGround()
    {
        return onGround > 0 || GetComponent<Rigidbody2D>().IsSleeping();
    }

	public void move(float moveX, bool jump, bool boost = false)
	{
        Rigidbody2D rigidbody = GetComponent<Rigidbody2D>();
        
        float velocityX = rigidbody.velocity.x;
        float velocityY = rigidbody.velocity.y;

        if (OnGround())
        {
            if (knockbackTimer <= 0.0f)
            {
                velocityX = moveX * MoveSpeed;

                if (jump)
                {
                    velocityY = JumpSpeed;
                    jumping = true;
                }

                jumpTimer = 0.0f;
            }
        }
        else
        {
            // In the air, input accelerates at 30 units per second squared, and a step that would
            // reach MoveSpeed is skipped. At 60 fps, moveX 1 adds 0.5 per frame.
            float plannedSpeed = velocityX + moveX * Time.deltaTime * 30;
            if (Mathf.Abs(plannedSpeed) < MoveSpeed)
            {
                velocityX = plannedSpeed;
            }
            jumpTimer += Time.deltaTime;

            if (boost)
            {
                float maxJumpTime = 0.25f;
                if (jumping && jumpTimer < maxJumpTime)
                {
                    // Holding boost within 0.25 seconds of leaving the ground adds upward speed
                    // that tapers linearly to zero; releasing it ends the boost for that jump.
                    velocityY += Time.deltaTime * BoostSpeed * (1.0f - jumpTimer / maxJumpTime);
                }

            }
            else
            {
                jumping = false;
            }
        }

		rigidbody.velocity = new Vector2 (velocityX, velocityY);
        // The knockback timer counts down only while move is being called, so ground control stays
        // suspended for 0.2 seconds of move calls.
        knockbackTimer -= Time.deltaTime;
	}

    void Update()
    {
        onGround -= 1;
    }

    public void Knockback(Vector2 dir)
    {
        Vector2 knocker;
        if (OnGround())
        {
            knocker = new Vector2(Mathf.Sign(-dir.x), 1) * 10;
        }
        else
        {
            knocker = new Vector2(Mathf.Sign(-dir.x), 0) * 10;
        }
        Vector2 velocity = GetComponent<Rigidbody2D>().velocity + knocker;
        velocity.x = Mathf.Clamp(velocity.x, -MoveSpeed, MoveSpeed);
        GetComponent<Rigidbody2D>().velocity = velocity;
        knockbackTimer = 0.2f;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
    }

    void OnCollisionStay2D(Collision2D coll)
    {

        if (Mathf.Abs(Vector2.Angle(Vector2.up, coll.contacts[0].normal)) < 45)
        {
            this.onGround = 3;
        }

    }

    void OnCollisionExit2D(Collision2D coll)
    {

    }
}
