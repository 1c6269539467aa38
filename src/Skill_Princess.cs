using UnityEngine;

/// <summary>
/// Heals duration points, up to the full hp.
/// </summary>
public class Skill_Princess : MonoBehaviour {

	public void Activate () {
		CharacterStatus status = GetComponent<CharacterStatus>();
		PlayerHealth health = GetComponent<PlayerHealth>();
		health.hp = Mathf.Min(health.hp + status.duration[status.ss-1], health.maxhp);
		health.hpBar.value = health.hp / health.maxhp;
	}
}
