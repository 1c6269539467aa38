/*
 * Slides an obstacle horizontally at a constant speed and reacts to what it hits. Touching the
 * player resets the Game_Manager combo and deals damage, and touching a wall destroys the
 * obstacle.
 */
using UnityEngine;

public class ObjectSide_Status : MonoBehaviour {

    public direction dir;					
	public float speed;                
    public GameObject explosion_effect;
	public float damage;
	private Game_Manager manager;
	
    private Transform trans;
    private Stone_Destroyer stone;
    private Object_Script spawner;

	private Vector3 originalPosition;					// Used to store the original position								
	private Quaternion originalRotation;				// Used to store the original rotation

	private void Start()
    {
		spawner = GetComponent<Object_Script>();
		stone = GetComponentInParent<Stone_Destroyer>();
        trans = transform;

        // Compares the enum's name, so only a dir of right flips the sign and sends the object
        // toward negative x.
        if (dir.ToString() == "right")
        {
            speed = -speed;
        }
	}

    // Move each frame
	private void Update()
    {
        Vector3 move = trans.position;
        move.x += Time.deltaTime * speed;
        trans.position = move;
	}

	private void OnCollisionEnter2D(Collision2D other) 
    {
        // The manager is looked up by object name on each collision.
        manager = GameObject.Find("Manager").GetComponent<Game_Manager>();

        if (other.gameObject.tag == "player")
        {
            manager.combo = 0;
            other.gameObject.GetComponent<PlayerHealth>().TakeDamage(damage);
        }
        else if (other.gameObject.tag == "wall")
        {
            Destroy(gameObject);
        }
	}
}
