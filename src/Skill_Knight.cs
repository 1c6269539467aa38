using UnityEngine;

/// <summary>
/// A shield: no damage is taken for duration seconds.
/// </summary>
public class Skill_Knight : MonoBehaviour {

	public void Activate () {
		CharacterStatus status = GetComponent<CharacterStatus>();
		GetComponent<PlayerHealth>().shielded = true;
		Invoke("EndShield", status.duration[status.ss-1]);
	}

	void EndShield () {
		GetComponent<PlayerHealth>().Vulnerable();
	}
}
