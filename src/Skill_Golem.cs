using UnityEngine;

/// <summary>
/// Smashes every falling stone in play: each scores and goes back to its start.
/// </summary>
public class Skill_Golem : MonoBehaviour {

	public void Activate () {
		foreach (Object_Script stone in FindObjectsOfType<Object_Script>())
			stone.Destroy();
	}
}
