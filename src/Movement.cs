/*
 * Turns player input into 2D physics movement for a character. Update reads the buttons and sets
 * flags, and FixedUpdate applies the matching forces and animator triggers and then clears those
 * flags. A timed speed boost doubles the movement values and halves the time scale until the
 * countdown in Update runs out. takeDamage treats maxHp as current health and drives an hp bar
 * slider and its colour.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
    public float def;
    public GameObject hpBar;
    /// <summary>
    /// Set in Update and consumed in FixedUpdate, so a press made between physics steps still
    /// produces one jump.
    /// </summary>
    [HideInInspector] public bool jump;
    public int jumpCount;
    [HideInInspector] public bool doubleJump;
    [HideInInspector] public bool blink;
    [HideInInspector] public bool speedUp;
    [HideInInspector] public bool isActive;
    public float duration;
	public bool facingRight = true;
	public float moveForce = 365f;
	public float maxSpeed = 5f;
	public float jumpForce;
    public float doubleJumpForce;
	/// <summary>
	/// Holds current health as well as the starting value: takeDamage subtracts from it, and the
	/// bar shows it divided by 10.
	/// </summary>
	public float maxHp = 10f;
    [HideInInspector] public Transform groundCheck;
    [HideInInspector] public bool grounded;
    [HideInInspector] public Animator anim;

    private void Awake()
    {
        groundCheck = transform.Find("groundCheck");
        anim = GetComponent<Animator>();
    }

    private void Update()
    {
        // True when the line from the body to the groundCheck child crosses anything on the Ground
        // layer, so Awake must have found that child first.
        grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));

        // Only an object named "Alchemist" can double jump, and only after a ground jump set
        // jumpCount to 1. The press is read here, as a frame may run no FixedUpdate.
        if (Input.GetButtonDown("Jump") && jumpCount == 1 && this.gameObject.name == "Alchemist")
        {
            doubleJump = true;
        }

        if (Input.GetButtonDown("Jump") && grounded)
        {
            jump = true;
            // A jumpCount of 1 records one jump taken from the ground, and the double jump is
            // allowed only while it holds.
            jumpCount = 1;
        }

        if (Input.GetButtonDown("Fire1"))
        {
            blink = true;
        }

        // isActive stays true until speedOff, so a second press cannot double the values again
        // during a boost.
        if (Input.GetButtonDown("Fire2") && !isActive)
        {
            isActive = true;
            speedUp = true;
            speedOn();
        }

        if(speedUp)
        {
            // Time.deltaTime is scaled by Time.timeScale, which speedOn sets to 0.5, so a duration
            // of 5 lasts about 10 real seconds.
            duration -= Time.deltaTime;

            if(duration < 0)
            {
                speedOff();
            }
        }
    }

	void FixedUpdate ()
	{
		float h = Input.GetAxis ("Horizontal");
        anim.SetFloat("speed", Mathf.Abs(h));
		
		// Force is added only while velocity along the input direction is below maxSpeed. With h =
		// 1, x velocity 5 and maxSpeed 5, no force is added, but pushing the other way still adds
		// force.
		if (h * rigidbody2D.velocity.x < maxSpeed)
			rigidbody2D.AddForce (Vector2.right * h * moveForce);
		
		if (Mathf.Abs (rigidbody2D.velocity.x) > maxSpeed)
			rigidbody2D.velocity = new Vector2 (Mathf.Sign (rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
		
		if (h > 0 && !facingRight)
			Flip ();
		else if (h < 0 && facingRight)
			Flip ();

		if (jump) {
            anim.SetTrigger("doJump");
            

			rigidbody2D.AddForce (new Vector2(0f, jumpForce));
            
			jump = false;
		}
        
        if (doubleJump) 
        {
			anim.SetTrigger("doDoubleJump");

            rigidbody2D.AddForce(new Vector2(0f, doubleJumpForce));
            jumpCount = 0;
            doubleJump = false;
		}

        if (blink)
        {
            blink = false;
            // Both colliders and gravity stay off until enableCollider turns the colliders back on
            // and Blink resets gravity to 1.
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<CircleCollider2D>().enabled = false;
            rigidbody2D.gravityScale = 0;
            anim.SetTrigger("doBlink");
        }
	}
    public void speedOn()
    {
        Debug.Log("Speed Up On");

        duration = 5;
        maxSpeed *= 2;
        jumpForce *= 2;
        moveForce *= 2;

        Time.timeScale = 0.5f;
    }

    public void speedOff()
    {
        Debug.Log("Speed Up Off");
        maxSpeed /= 2;
        jumpForce /= 2;
        moveForce /= 2;
        duration = 5;

        isActive = false;
        speedUp = false;

        Time.timeScale = 1;
    }

    public void Blink()
    {
        Vector3 pos = transform.position;

        if (facingRight)
        {
            pos.x += 4;
        }
        else
        {
            pos.x -= 4;
        }
        
        transform.position = pos;
        rigidbody2D.gravityScale = 1;
    }

    public void enableCollider()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<CircleCollider2D>().enabled = true;
    }
	private void Flip ()
	{
		facingRight = !facingRight;
		Vector3 scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;
	}
    public void AnimationEnd()
    {
        Time.timeScale = 0;
    }
    

	public void takeDamage(float damage)
	{
		maxHp -= damage;
		// Maps health onto the slider's range assuming 10 full HP. For example, 6 damage from 10
		// leaves 4, which is shown as 0.4 and coloured red because it is not above 0.5.
		float normalHp = maxHp / 10;

		hpBar.transform.Find ("hp_bar").GetComponent<UISlider>().value = normalHp;
		Debug.Log ("HP Updated");

		if (normalHp <= 0) 
		{
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<CircleCollider2D> ().enabled = false;
			GetComponent<Rigidbody2D> ().gravityScale = 0;
			anim.SetTrigger ("die");
		}
	
		if (normalHp > 0.5) 
		{
			hpBar.transform.Find("hp_bar").GetComponent<UISprite> ().color = new Color(0, 255, 0);
		}
	
		else if (normalHp <= 0.5)
		{
            hpBar.transform.Find("hp_bar").GetComponent<UISprite>().color = new Color(255, 0, 0);
		}
	}
}
