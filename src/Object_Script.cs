/*
 * Handles a rock's impact. Any collision spawns the first explosion effect, destroys the rock,
 * adds score and plays a sound. A player hit resets the combo and deals the damage read from
 * Stone_Status, while any other hit raises the combo.
 */
using UnityEngine;

public class Object_Script : MonoBehaviour {

	private Stone_Status stone;
	public float score;
	public GameObject[] explosion_effect;
	public AudioClip sound;
	private Game_Manager manager;
	private PlayerMovement player;
	private float damage;
	
    private void Start()
    {
		// Replaces whatever clip the inspector held with the bigBoom resource.
		sound = Resources.Load("bigBoom") as AudioClip;
		manager = GameObject.Find ("Manager").GetComponent<Game_Manager> ();
		stone = gameObject.GetComponent<Stone_Status> ();
	}

	private void OnCollisionEnter2D(Collision2D other) 
    {
		manager = GameObject.Find ("Manager").GetComponent<Game_Manager> ();
		damage = gameObject.GetComponent<Stone_Status> ().damage;
		stone = gameObject.GetComponent<Stone_Status> ();
		bool small_rock = gameObject.name.Contains ("lilrock");
		if (other.gameObject.tag == "ground") 
        {
			manager.combo += 1;
			Instantiate (explosion_effect [0], transform.position, transform.rotation);
			Destroy (gameObject);
		}
		else if (other.gameObject.tag == "player") 
        {
			manager.combo = 0;
			other.gameObject.GetComponent<PlayerHealth> ().TakeDamage (damage);
	        Instantiate (explosion_effect [0], transform.position, transform.rotation);
            Destroy(gameObject);
		}
		else 
        {
			manager.combo += 1;
			Instantiate (explosion_effect [0], transform.position, transform.rotation);
			Destroy (gameObject);
		}

		// Object.Destroy is deferred to the end of the frame, so transform is still readable here.
		// Score is added even after a player hit.
		manager.UpdateCombo ();
		manager.UpdateScore (score);
		AudioSource.PlayClipAtPoint(sound, transform.position);
	}

	/// <summary>
	/// Unlike Object.Destroy, this removes nothing and hands the rock back through
	/// OriginalPosition. It needs Start to have set manager and stone.
	/// </summary>
	public void Destroy()
	{
        manager.combo++;
		manager.UpdateCombo ();
		manager.UpdateScore (score);
		Instantiate (explosion_effect [0], transform.position, transform.rotation);
		stone.OriginalPosition ();
	}
}
