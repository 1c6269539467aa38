/*
 * Moves the character in 2D from the virtual dpad and jump button. Each physics step does four
 * things: it checks for ground with a linecast to the GroundCheck child, pushes the body
 * horizontally up to a speed cap scaled from spd, flips the sprite to face the input direction,
 * and adds jump force when jumping from the ground.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	CharacterStatus status;
	
	[HideInInspector]
	public bool facingRight = true;
	
	[HideInInspector]
	public bool jump = false;

	[HideInInspector]
	public float moveForce = 365f;

	[HideInInspector]
	public float maxSpeed = 5f;

	[HideInInspector]
	public float jumpForce = 500f;
	
	public ParticleSystem fadeFX;		
	public AudioClip jumpClip;
	
	private Transform groundCheck;
	
	[HideInInspector]
	public bool grounded = false;
	
	VCDPadBase dpad;
	VCButtonBase btn_jump;

	Rigidbody2D rigbody;
	Animator anim;

	void Start()
	{
		rigbody = rigidbody2D;
		groundCheck = transform.Find("GroundCheck");
		anim = GetComponent<Animator>();
		status = GetComponent<CharacterStatus>();

		// For example, spd 3 gives moveForce 150 + 50 = 200 and maxSpeed 2 + 1.2 = 3.2.
		moveForce =  150 + ((status.spd-1) * 25);
		maxSpeed = 2f + ((status.spd-1) * .6f);

		dpad = VCDPadBase.GetInstance("dpad");
		btn_jump = VCButtonBase.GetInstance("jmp");
	}
	
	void FixedUpdate () {
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
		anim.SetBool("ground", grounded);
		
		float h = 0;
		if(dpad.Left)
			h = -1;
		
		if(dpad.Right)
			h = 1;
		
		anim.SetFloat("speed", Mathf.Abs(h));

		// h times velocity is the speed along the input direction, so force is added only while
		// below the cap that way. The next check then clamps any excess speed in either direction.
		if(h * rigbody.velocity.x < maxSpeed)
			rigbody.AddForce(Vector2.right * h * moveForce);
		
		if(Mathf.Abs(rigbody.velocity.x) > maxSpeed)
			rigbody.velocity = new Vector2(Mathf.Sign(rigbody.velocity.x) * maxSpeed, rigbody.velocity.y);
		
		if(h > 0 && !facingRight)
			Flip();
		else if(h < 0 && facingRight)
			Flip();
		
		// Jump sets the flag only when grounded; the flag is cleared and the force applied in the
		// same step.
		if(btn_jump.Pressed)
			Jump();

		
		if(jump && btn_jump.Pressed)
		{
			jump = false;
			rigbody.AddForce(new Vector2(0, jumpForce));

			if(jumpClip)
				AudioSource.PlayClipAtPoint(jumpClip, transform.position);
		}
	}
	
	void Flip()
	{
		facingRight = !facingRight;
		
		Vector3 scaleX = transform.localScale;
		scaleX.x *= -1;
		transform.localScale = scaleX;
		
		if(fadeFX)
		{
			Quaternion angleY = fadeFX.transform.localRotation;
			// Negates the y component of the effect's local rotation quaternion so it turns along
			// with the sprite flip.
			angleY.y *= -1;
			fadeFX.transform.localRotation = angleY;
		}
		
	}
	void Jump()
	{
		if(grounded)
		{
			jump = true;
		}
	}
}
