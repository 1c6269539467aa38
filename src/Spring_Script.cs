using UnityEngine;

/// <summary>
/// Follows its target (a Mammoth) and goes when the target is gone.
/// </summary>
public class Spring_Script : MonoBehaviour {
	public Transform target;

	void Update () {
		if (!target) {
			Destroy(gameObject);
			return;
		}
		transform.position = target.position;
	}
}
