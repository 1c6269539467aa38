using UnityEngine;

/// <summary>
/// Blinks 4 units the way the hero faces.
/// </summary>
public class Skill_Ninja : MonoBehaviour {

	public void Activate () {
		Vector3 pos = transform.position;

		if (GetComponent<PlayerMovement>().facingRight)
			pos.x += 4;
		else
			pos.x -= 4;

		transform.position = pos;
	}
}
