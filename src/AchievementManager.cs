using UnityEngine;

/// <summary>
/// The running achievement: what kind it is and, for select_char, the hero it needs.
/// </summary>
public class AchievementManager : MonoBehaviour {
	public enum AchivmntType {
		select_char,
		achieve_score,
		achieve_combo,
		achieve_time
	}
	public AchivmntType type;
	public string neededStr;
}
