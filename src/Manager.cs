using UnityEngine;

/// <summary>
/// Holds the selected hero for the title and the run, and shows the player's gold.
/// </summary>
public class Manager : MonoBehaviour {
	public GameObject selected;
	public InfoPanel infoPanel;
	public UILabel gold_label;

	void Start () {
		UpdateGold();
	}

	/// <summary>
	/// Marks the newly selected hero and fills the info panel with it.
	/// </summary>
	public void ShowInfo () {
		selected.GetComponent<Animator>().SetBool("selected", true);
		infoPanel.RefreshInfo();
	}

	public void UpdateGold () {
		gold_label.text = PlayerPrefs.GetInt("gold").ToString();
	}
}
