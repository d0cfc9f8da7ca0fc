/*
 * Moves a 2D character from input. Update reads the jump button and horizontal axis, sets the
 * sprite's facing and walking animation, and stores the input in fields. FixedUpdate turns those
 * fields into physics impulses, jumping only when a ray from either foot hits the Platforms layer,
 * and it clamps horizontal speed.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerMovement : MonoBehaviour
{
    public float jumpForce = 3;
    public float horizontalForce = 2;
    public float maxHorizontalSpeed = 3;
    public float feetDistance = 0.75f;
    public float groundCheckDistance = 0.55f;

    SpriteRenderer sprite;
    Rigidbody2D body;
    private Animator anim;
    AudioSource audioSrc;
    public AudioClip clip;

    /// <summary>
    /// Update sets this and FixedUpdate consumes it, so a press between physics steps still reaches
    /// the physics code.
    /// </summary>
    bool wantsJump;
    float horizontalInput;

    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        audioSrc = GetComponent<AudioSource>();
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            wantsJump = true;
            audioSrc.PlayOneShot(clip);  
        }

        horizontalInput = Input.GetAxis("Horizontal");

        // Zero input matches neither branch, so the sprite keeps its last facing.
        if (horizontalInput < 0)
        {
            sprite.flipX = true;

        }

        if (horizontalInput > 0)
        {
            sprite.flipX = false;

        }


        if (horizontalInput == 0)
        {
            anim.SetBool("isWalking", false);
        }
        else
        {
            anim.SetBool("isWalking", true);
        }

    }

    void FixedUpdate()
    {
        if (wantsJump)
        {

            // The rays start feetDistance to either side of the centre. For example, at x=2 they
            // cast from x=1.25 and x=2.75, reaching 0.55 units down.
            RaycastHit2D hit = Physics2D.Raycast(new Vector3(transform.position.x - feetDistance, transform.position.y, transform.position.z), Vector2.down, groundCheckDistance, LayerMask.GetMask("Platforms"));
            RaycastHit2D hit2 = Physics2D.Raycast(new Vector3(transform.position.x + feetDistance, transform.position.y, transform.position.z), Vector2.down, groundCheckDistance, LayerMask.GetMask("Platforms"));

            if (hit || hit2)
            {
                body.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            }


            // This is cleared whether or not ground was hit, so a press made in the air is dropped
            // rather than held.
            wantsJump = false;
        }

        body.AddForce(new Vector2(horizontalInput * horizontalForce, 0), ForceMode2D.Impulse);

        float newHorizontalSpeed = body.velocity.x;

        // Only x is clamped, so vertical speed from jumping or falling is kept.
        newHorizontalSpeed = Mathf.Clamp(newHorizontalSpeed, -maxHorizontalSpeed, maxHorizontalSpeed);

        body.velocity = new Vector2(newHorizontalSpeed, body.velocity.y);
    }
}
