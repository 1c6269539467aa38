using UnityEngine;

/// <summary>
/// Time runs at half speed for duration seconds of game time.
/// </summary>
public class Skill_Wizard : MonoBehaviour {

	public void Activate () {
		CharacterStatus status = GetComponent<CharacterStatus>();
		Time.timeScale = 0.5f;
		Invoke("NormalTime", status.duration[status.ss-1]);
	}

	void NormalTime () {
		Time.timeScale = 1;
	}
}
