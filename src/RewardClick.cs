/*
 * On click, reveals the reward through the parent's ChooseReward and adds the number shown in the
 * child Label to the gold stored in PlayerPrefs. It then refreshes the Manager's gold display and
 * runs AntiCheat.CheckData.
 */
using UnityEngine;

public class RewardClick : MonoBehaviour {
	ChooseReward rewardMgr;
	Manager manager;
	void Start()
	{
		rewardMgr = transform.parent.GetComponent<ChooseReward>();
		manager = GameObject.Find("Manager").GetComponent<Manager>();
	}

	void OnClick()
	{
		rewardMgr.ShowReward();
		// int.Parse throws if the label text is not a plain integer.
		int reward = int.Parse(transform.Find("Label").GetComponent<UILabel>().text);
		PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + reward);
		manager.UpdateGold();
		AntiCheat.CheckData();
	}
}
