/*
 * Moves the player sideways by pushing its Rigidbody2D with force from the Horizontal axis. It
 * mirrors localScale to face the direction of travel and feeds horizontal speed to the Animator.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float velocidad =  10;
    private Rigidbody2D rigidBody;
    private BoxCollider2D boxCollider;
    private Animator animator;
    public bool interactuar;

    // Start is called before the first frame update
    void Start()
    {
        this.interactuar =  true;
        rigidBody = GetComponent<Rigidbody2D>();
        boxCollider = GetComponent<BoxCollider2D>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The absolute value makes left and right movement drive the same animation; grounded is
        // always set true.
        animator.SetFloat("velocidad", Mathf.Abs(rigidBody.velocity.x));
        animator.SetBool("grounded", true);
    }

    void FixedUpdate()
    {
        float mov = Input.GetAxis("Horizontal");
        // The axis value, from -1 to 1, scales a force rather than setting velocity, so speed
        // builds up through physics.
        rigidBody.AddForce(Vector2.right * velocidad * mov);

        // The 0.1 dead zone keeps the current facing for small or zero input.
        if(mov > 0.1f)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);

        }
        if(mov < -0.1f)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);                
        }
    }

    /// <summary>
    /// Sets velocity directly: false moves left and true moves right, keeping the vertical speed.
    /// </summary>
    public void Move (bool direction)
    {
        if (!direction)
        {
            this.rigidBody.velocity = new Vector2(-velocidad, rigidBody.velocity.y);
        }
        else
        {
            this.rigidBody.velocity = new Vector2 (velocidad, rigidBody.velocity.y);
        }
    }

    public void setInteractuar(bool  bandera)
    {
        interactuar = bandera;
    }

}
