/*
 * Player controller whose Move and Climb only store velocities, which Update applies after
 * sampling four overlap circles: ground, ladder, and the two movement layers. The flags then set
 * gravity and velocity in order. A ladder turns gravity off and allows climbing, and being neither
 * grounded nor on a ladder forces a fixed fall. objectId and make are shared with the hammer
 * scripts, and objectId also picks which carried-object icon is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovementScript : MonoBehaviour {

    public float moveSpeed;
    float moveVelocity;
    public float climbSpeed;
    float climbVelocity;
    float gravityStore;

    public int objectId;
    public bool hasKey;

    public bool onLadder;
    public bool onGround;
    public bool onDrop;
    public bool canMove;
    public bool canNotMove;
    public bool creating;
    public bool notPlayed;
    public bool make;

    public Transform groundCheck;
    public Transform ladderCheck;
    public Transform moveCheck;

    public LayerMask whatIsGround;
    public LayerMask whatIsLadder;
    public LayerMask whatCanMove;
    public LayerMask whatCanNotMove;

    public GameObject boxIcon;
    public GameObject ladderIcon;

    public AudioClip hammerSound;
    public AudioClip completeBox;

    float groundRadius = 0.2f;
    float LadderRadius = 0.2f;
    float moveCheckRadius = 0.2f;

    Rigidbody2D myRgb2D;
    Animator anim;
    AudioSource audioSource;

    // Use this for initialization
    void Start () {
        myRgb2D = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
        gravityStore = myRgb2D.gravityScale;
        creating = false;
        make = false;
    }

    // Update is called once per frame
    void Update () {
        onGround = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
        onLadder = Physics2D.OverlapCircle(ladderCheck.position, LadderRadius, whatIsLadder);
        canMove = Physics2D.OverlapCircle(moveCheck.position, moveCheckRadius, whatCanMove);
        canNotMove = Physics2D.OverlapCircle(moveCheck.position, moveCheckRadius, whatCanNotMove);

        // Horizontal speed is set every frame while the current vertical speed is kept. The ladder
        // and drop blocks below can override it later in the same frame.
        myRgb2D.velocity = new Vector3(moveVelocity, myRgb2D.velocity.y);

        anim.SetBool("Drop", onDrop);
        anim.SetFloat("MoveSpeed", Mathf.Abs(moveVelocity));
        anim.SetFloat("ClimbSpeed", Mathf.Abs(climbVelocity));

        if(myRgb2D.IsSleeping())
        {
            myRgb2D.WakeUp();
        }

        if(!onGround && !onLadder)
        {
            onDrop = true;
        }

        if(onGround || onLadder)
        {
            onDrop = false;
            notPlayed = false;
        }

        if (onLadder)
        {
            
            myRgb2D.gravityScale = 0f;
            myRgb2D.velocity = new Vector3(moveVelocity, climbVelocity);
        }

        if(!onLadder)
        {
            myRgb2D.gravityScale = gravityStore;
            climbVelocity = 0;
        }

        // This block runs last, so falling overrides any input: velocity becomes (0, -4) and
        // creating is cleared.
        if (onDrop)
        {

            myRgb2D.velocity = new Vector3(0, -4);
            creating = false;
        }

        // Carrying a box shows the box icon and carrying a ladder shows the ladder icon. objectId
        // 0 hides both.
        if (objectId == 1)
        {
            boxIcon.SetActive(true);
        }
        else if (objectId == 2)
        {
            ladderIcon.SetActive(true);
        }
        else
        {
            boxIcon.SetActive(false);
            ladderIcon.SetActive(false);
        }
    }
    
    public void Move(float moveInput)
    {
        // Example: moveSpeed 5 and input -1 give a velocity of -5, applied on the next Update.
        moveVelocity = moveSpeed * moveInput;
    }

    public void Climb(float climbInput)
    {
        // Input is ignored when not on a ladder, where Update also resets climbVelocity to 0 every
        // frame.
        if (onLadder)
        {
            climbVelocity = climbSpeed * climbInput;
        }
    }

    public void DropSound(int play)
    {
        // notPlayed stops the sound repeating during one fall, and Update clears it on landing.
        if (play == 1 && notPlayed == false)
        {
            audioSource.Play();
            notPlayed = true;
        }
    }
    
    /// <summary>
    /// Codes 1 and 2 play sounds at 0.3 volume. Code 3 sets make to whether an object is carried,
    /// and HammerScript2 checks make before taking another object.
    /// </summary>
    public void Hammering(int hammer)
    {
        if(hammer == 1)
        {
            audioSource.PlayOneShot(hammerSound, 0.3f);
        }
        if(hammer == 2)
        {
            audioSource.PlayOneShot(completeBox, 0.3f);
        }
        if (hammer == 3 && objectId == 0)
        {
            make = false;
        }
        else if(hammer == 3 && objectId == 1)
        {
            make = true;
        }
        else if(hammer == 3 && objectId == 2)
        {
            make = true;
        }
    }
}
