/*
 * Runs a repeating fire-breath cycle. The first burst starts after 1 or 2 seconds, since the
 * integer Random.Range excludes its maximum. Each burst plays the particles and checks for the
 * player every 0.4 s from its first second on. After 3 s the checks stop and the next burst is
 * scheduled 3 s later.
 */
using UnityEngine;

public class Dragon_script : MonoBehaviour {

	public GameObject chin;
	public ParticleSystem fire;

	public float dps;

	Transform fireTrans;
	Transform point1;
	Transform point2;

	// Use this for initialization
	void Start () {
		fireTrans = fire.transform;
		point1 = fireTrans.Find("1");
		point2 = fireTrans.Find("2");
		fire.playOnAwake = false;
		fire.Stop();
		Invoke("StartFire",Random.Range(1,3));
	}

	void Firing(){
		// Tests the box between child points "1" and "2" of the fire, limited to the Player layer
		// and a z depth of -1 to 1.
		Collider2D player = Physics2D.OverlapArea(new Vector2(point1.position.x,
		                                                      point1.position.y),
		                                          new Vector2(point2.position.x,
		                                                      point2.position.y),
		                                          1 << LayerMask.NameToLayer("Player"),
		                                          -1,
		                                          1);
		if (player != null){
			// The player collider must carry PlayerHealth, and dps is dealt per 0.4 s tick, about
			// five ticks per burst.
			player.GetComponent<PlayerHealth>().TakeDamage(dps);
		}
	}

	void StartFire(){
		fire.Play();
		InvokeRepeating("Firing",1,0.4f);
		Invoke("StopFire",3);
	}

	void StopFire(){
		// Cancels every pending Invoke on this script, which stops the repeating Firing.
		CancelInvoke();
		Invoke("StartFire",3);
	}
}
