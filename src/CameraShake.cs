/*
 * Shakes this object's position by up to 0.2 units on x and y, first after one second and then
 * every five seconds, each shake lasting duration seconds.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public float duration = 3;

	// Use this for initialization
	void Start () {
		ShakeCamera();
	}
	
	public void ShakeCamera () {
		InvokeRepeating("Shake",1,5);
	}

	void Shake(){
		iTween.ShakePosition(gameObject,new Vector3(0.2f,0.2f,0),duration);
	}
}
