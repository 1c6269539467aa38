using UnityEngine;

public class AntiCheat {
	/// <summary>
	/// Gold below 0 is a value the game never writes, so it is set back to 0.
	/// </summary>
	public static void CheckData () {
		if (PlayerPrefs.GetInt("gold") < 0)
			PlayerPrefs.SetInt("gold", 0);
	}
}
