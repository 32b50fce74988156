/*
 * Moves the player every frame from the arrow keys and Space, flips it to face the way it walks,
 * and runs a two-stage jump. Update first calls CheckMotionLimits, which sets the blocked flags
 * from where the player sits in the main camera's viewport, then ApplyMotion, which reads those
 * flags to skip blocked directions. The jump state returns to OnGround only once the player's
 * world y drops below -3.25.
 */
using UnityEngine;

public class PlayerMovementController : MonoBehaviour
{
	[SerializeField]
	private GameObject player;                      // player game object
    private Vector3 PlayerViewportPoint;            // Player viewport from Camera
	[SerializeField]
	private float speedX;							// speed towards X axis in second per unit
	[SerializeField]
	private float speedZ;							// speed towards Z axis in second per unit
	[SerializeField]
	private float JumpForce;						// Vertical jump force
	private JumpStates JumpState;					// Jump status: on ground, first jump or second jump
	private bool isFlipped;							// is player flipped
	private bool isWalking;							// is player walking
    private bool WalkLeftBlocked;
    private bool WalkRightBlocked;
    private bool WalkUpBlocked;
    private bool WalkDownBlocked;
    [SerializeField]
    private float MinViewportX;
    [SerializeField]
    private float MinViewportZ;
    [SerializeField]
    private float MaxViewportZ;

    private Camera cam;
	private Animator animator;                      // player animation animator
	// Use this for initialization, use start instead constructor
	void Start ()
	{
		// The jump counter must start on the ground so that the first Space press triggers a
		// normal jump.
		JumpState = JumpStates.OnGround;
		animator = player.GetComponentInChildren<Animator> ();
        cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Lebug.DelCategory ("Controls");
		Lebug.Log ("JumpState", JumpState, "Controls");

        CheckMotionLimits();
        ApplyMotion();
	}

    private void CheckMotionLimits() {
        // The flags are cleared every frame, so a limit blocks movement only while the player is
        // still past it.
        WalkLeftBlocked = WalkRightBlocked = WalkUpBlocked = WalkDownBlocked = false;
        PlayerViewportPoint = cam.WorldToViewportPoint(player.transform.position);
        Lebug.Log("PlayerViewportPoint", PlayerViewportPoint, "Camera");

        if (PlayerViewportPoint.x <= MinViewportX) {
            WalkLeftBlocked = true;
        }

        // The z of a viewport point is the distance from the camera in world units, not a 0–1
        // fraction, so MinViewportZ and MaxViewportZ are set as depths.
        if (PlayerViewportPoint.z <= MinViewportZ) {
            WalkDownBlocked = true;
        }

        if (PlayerViewportPoint.z >= MaxViewportZ) {
            WalkUpBlocked = true;
        }
    }

    private void ApplyMotion() {
        isWalking = false;
        if (Input.GetKey(KeyCode.RightArrow))
        {
            isWalking = true;
            Lebug.Log("right", "press", "Controls");
            if (isFlipped)
            {
                // Facing is stored in the x scale; setting it to exactly 1 replaces any other x
                // scale on the player.
                player.transform.localScale = new Vector3(1, 1, 1);
                isFlipped = false;
            }
            // The step is scaled by frame time, so with speedX = 4 at 60 fps each frame moves
            // about 0.067 units.
            player.transform.Translate(speedX * Time.deltaTime, 0, 0);
        }

        if (Input.GetKey(KeyCode.LeftArrow) && !WalkLeftBlocked)
        {
            isWalking = true;
            Lebug.Log("left", "press", "Controls");
            if (!isFlipped)
            {
                player.transform.localScale = new Vector3(-1, 1, 1);
                isFlipped = true;
            }
            player.transform.Translate(-speedX * Time.deltaTime, 0, 0);
        }

        if (Input.GetKey(KeyCode.UpArrow) && !WalkUpBlocked)
        {
            isWalking = true;
            Lebug.Log("up", "press", "Controls");
            player.transform.Translate(0, 0, speedZ * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.DownArrow) && !WalkDownBlocked)
        {
            isWalking = true;
            Lebug.Log("down", "press", "Controls");
            player.transform.Translate(0, 0, -speedZ * Time.deltaTime);
        }

        animator.SetBool("isWalking", isWalking);

        // check the key of space jumping
        if (Input.GetKeyDown(KeyCode.Space) && JumpState != JumpStates.InSecondJump)
        {
            // A press in the second jump is ignored. Any other press fires the matching event and
            // moves JumpState to the next enum value.
            if (JumpState == JumpStates.InFirstJump)
                EventManager.TriggerEvent("PlayerDJump");
            else
                EventManager.TriggerEvent("PlayerJump");

            // Update jump state
            JumpState++;

            // An impulse adds to the current velocity, so a second jump in the air adds to what is
            // left of the first.
            player.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, JumpForce), ForceMode2D.Impulse);
            animator.SetBool("isJumping", true);
        }
        else if (player.transform.position.y < -3.25)
        {
            // This branch is an else-if, so the landing reset never runs in the frame a jump
            // starts.
            animator.SetBool("isJumping", false);
            JumpState = JumpStates.OnGround;
        }
    }
}
