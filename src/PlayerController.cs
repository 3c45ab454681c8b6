/*
 * Moves a 2D player from horizontal input with capped, damped velocity, flips it to face its
 * direction of travel, and jumps when a ground check overlaps the ground layer. Movement and
 * jumping pause while any object whose name contains Interface exists. It also drives the
 * animator's Speed, Jump and Attack parameters and opens pop-up windows on request.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	private float runMaxSpeed = 7.5f;
	private float speedAdditive = 1.6f;
	private float speedDecriment = 1.2f;
	private float jumpForce = 300.0f;
	private Rigidbody2D rigi;
	private Animator anim;
	private bool negativeMove;
	private bool grounded;
	private float groundRadius = 0.2f;
	public Transform GroundCheck;
	public LayerMask whatIsGround;
	public GameObject popUpWindow;
	public bool codingInterfaceOpen;
	public AudioClip jump1;
	public AudioClip jump2;

	// Use this for initialization
	void Start () {
		codingInterfaceOpen = false;
		rigi = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
	}

	void FixedUpdate () {
		if (uni.objSrch ("Interface") == null) {
			// grounded is set here in the physics step and read by Update, so a jump uses the
			// latest physics result.
			grounded = Physics2D.OverlapCircle (GroundCheck.position, groundRadius, whatIsGround);



			float hori_move = 0;
			hori_move = Input.GetAxis ("Horizontal");

			// negativeMove tracks the facing; the x scale flips only when the input sign disagrees
			// with it, so it does not flip every step.
			if ((negativeMove && hori_move>0)||(!negativeMove && hori_move <0))
		    {
		        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		        negativeMove = !negativeMove;
		    }

			// Example: at velocity 7 with full right input, 7 + 1.6 = 8.6 is clamped to 7.5 and
			// then divided by 1.2 to give 6.25. The division also slows the player when there is
			// no input.
			float newVelocity = rigi.velocity.x + hori_move*speedAdditive;
			if (newVelocity > runMaxSpeed) {
				newVelocity = runMaxSpeed;
			} else if (newVelocity < - runMaxSpeed) {
				newVelocity = -runMaxSpeed;
			}
			rigi.velocity = new Vector2 (newVelocity/speedDecriment, rigi.velocity.y);


			anim.SetFloat ("Speed",hori_move);
		}
	}

	// Update is called once per frame
	void Update () {
		

		if (grounded && uni.objSrch ("Interface") == null) {
			if (Input.GetKeyDown (KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.Space)||Input.GetKeyDown(KeyCode.W)) {
				rigi.AddForce (new Vector2 (0, jumpForce));
				anim.SetBool ("Jump", true);

				float randNo = Random.value;
				// Each jump picks one of the two clips with even odds.
				if (randNo >= 0.5f) { 
			    	GetComponent<AudioSource>().PlayOneShot (jump1, 1f);
				   } else {
		    		GetComponent<AudioSource>().PlayOneShot (jump2, 1f);
					  }
			} else
				anim.SetBool ("Jump", false);
		}

		if (Input.GetKeyDown(KeyCode.F))
		{
			anim.SetBool("Attack", true);
		}
		
		if (Input.GetKeyUp(KeyCode.F))
		{
			anim.SetBool("Attack", false);
		}
	}

	/// <summary>
	/// Called by an event on the attack animation.
	/// </summary>
	void playAttackSound() {
		FindObjectOfType<AudioManager>().Play("Attack");
	}

	public void createWindow(string text, string type) {
		// Only one pop-up exists at a time. Text and type are set on the prefab itself before
		// instancing, so the copy carries them.
		if (uni.objSrch ("PopUpWindow") == null) {
			popUpWindow.GetComponent<PopUpWindowScript> ().text = text;
			popUpWindow.GetComponent<PopUpWindowScript> ().type = type;
			GameObject.Instantiate (popUpWindow, uni.objSrch ("Main Camera").transform);
		}
	}
}
