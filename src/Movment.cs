/*
 * Drives the player with A and D for horizontal speed and Space for jumps. It respawns the player
 * at the last checkpoint on spike contact. Collisions tagged "ground" clear the jump lock, and
 * triggers tagged "ChekPoint" move the respawn point. Death is read by Goal, and Dogmoved is read
 * by Bork and obsticale.
 */
using UnityEngine;


public class Movment : MonoBehaviour
{
    public bool Dogmoved;
    public int Death;
    public float moveSpeed;
    public float jumpHeight;
    private Rigidbody2D rb;
    // IsJumping flag used to check if player is in middle of jumping
    private bool isJumping = false;
   
    public Vector2 chekPoint;
    
    void Start()
    {
       rb = GetComponent<Rigidbody2D>();
        // The spawn position serves as the respawn point until a checkpoint is touched.
        chekPoint = transform.position;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        CollisionHelper(collision);
    }

    /// <summary>
    /// Running the same checks while contact persists lets a player still resting on ground clear
    /// the jump lock.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {
        CollisionHelper(collision);
    }
    private void CollisionHelper(Collision2D collision)
    {
        if (collision.gameObject.tag == "Spikes")
        {
            // Velocity is zeroed as well, so falling speed is not carried into the respawn.
            transform.position = chekPoint;
            rb.velocity = Vector2.zero;
            Death++;
        }


        if (collision.gameObject.tag == "ground")
        {
            isJumping = false;
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "ChekPoint")
        {
            chekPoint = collision.gameObject.transform.position;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // moving forwards
        if (Input.GetKey(KeyCode.D))
        {
            // The y velocity is kept so walking does not cancel a jump or fall.
            rb.velocity = new Vector2(moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
        }

        // stop walking right
        if (Input.GetKeyUp(KeyCode.D))
        {
            rb.velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
        }

        // moving backwards
        if (Input.GetKey(KeyCode.A))
        {
            // This check comes after D's, so with both keys held the player moves left.
            rb.velocity = new Vector2(-moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
        }

        // stop walking left
        if (Input.GetKeyUp(KeyCode.A))
        {
            rb.velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
        }

        // jump
        if (Input.GetKey(KeyCode.Space) && !isJumping)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpHeight);
            isJumping = true;
        }
        // Releasing Space while still rising cuts upward speed to zero, giving short hops: with
        // jumpHeight 10, releasing at y velocity 4 sets it to 0, while a release during descent
        // changes nothing.
        if (Input.GetKeyUp(KeyCode.Space))
            //This check whether the speed is going upwards
            if (rb.velocity.y > 0)
            {
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }

    }
}
