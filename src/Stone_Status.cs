using UnityEngine;

public class Stone_Status : MonoBehaviour {
	public float damage;

	private Vector3 originalPosition;					// Used to store the original position
	private Quaternion originalRotation;				// Used to store the original rotation

	void Start () {
		originalPosition = transform.position;
		originalRotation = transform.rotation;
	}

	/// <summary>
	/// Puts the stone back where it started, at rest.
	/// </summary>
	public void OriginalPosition () {
		transform.position = originalPosition;
		transform.rotation = originalRotation;
		rigidbody2D.velocity = Vector2.zero;
	}
}
