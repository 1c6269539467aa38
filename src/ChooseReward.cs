/*
 * Drives a four-slot reward picker. Awake caches each slot's question-mark sprite, label and
 * button, and the start panel. SetReward hides the amounts behind question marks and rolls a
 * separate multiplied amount for each slot. ShowReward reveals the amounts and locks the buttons.
 * Two seconds later, CloseWindow unlocks them, plays the parent's "Checkmark" animation in reverse
 * and makes the start panel visible again.
 */
using UnityEngine;

public class ChooseReward : MonoBehaviour {

	private UIPanel startUI;
	public Transform[] rewards = new Transform[4];
	private UISprite[] qmarks = new UISprite[4];
	private UILabel[] labels = new UILabel[4];
	private UIButton[] buttons = new UIButton[4];

	// Use this for initialization
	void Awake () {
		for (int i = 0;i < rewards.Length;i++) {
			// Slots must be direct children named "1" to "4", each with "Sprite" and "Label"
			// children; a missing name makes Find return null and the next line throw.
			rewards[i] = transform.Find((i+1).ToString());
			qmarks[i] = rewards[i].Find("Sprite").GetComponent<UISprite>();
			buttons[i] = rewards[i].GetComponent<UIButton>();
			labels[i] = rewards[i].Find("Label").GetComponent<UILabel>();
		}
		startUI = GameObject.Find("UI Root/UI - Start").GetComponent<UIPanel>();
	}

	//Set random reward
	public void SetReward(int reward){
		Debug.Log("REWARD = " + reward);
		foreach (UISprite qmark in qmarks) {
			qmark.enabled = true;
		}
		foreach (UILabel label in labels) {
			label.enabled = false; //disable all labels
		}

		// Each slot rolls on its own, so the four amounts can differ; this method only sets label
		// text and grants nothing.
		for (int i = 0;i < rewards.Length;i++) {
			// The integer overload excludes the maximum, giving 0 to 99, so the bands below mean
			// 40% x1, 25% x1.5, 20% x2, 10% x3 and 5% x5.
			int odds = Random.Range(0,100);
			int rwd = reward;
			if (odds >= 0 && odds < 40)
				rwd = rwd * 1;
			else if (odds >= 40 && odds < 65)
				rwd = Mathf.RoundToInt(rwd * 1.5f);
			else if (odds >= 65 && odds < 85)
				rwd = rwd * 2;
			else if (odds >= 85 && odds < 95)
				rwd = rwd * 3;
			else if (odds >= 95 && odds < 100)
				rwd = rwd * 5;
			// Example: reward 15 with odds 50 gives 22.5, which RoundToInt turns into 22 because
			// halves round to the even number.
			labels[i].text = rwd.ToString();
		}
	}

	public void ShowReward(){
		foreach (UISprite qmark in qmarks) {
			qmark.enabled = false;
		}
		foreach (UILabel label in labels) {
			label.enabled = true; //enable all labels
		}
		foreach (UIButton btn in buttons) {
			btn.isEnabled = false;
		}
		// The buttons stay disabled for these two seconds, so another slot can't be picked while
		// the amounts are shown.
		Invoke("CloseWindow",2f);
	}

	void CloseWindow(){
		foreach (UIButton btn in buttons) {
			btn.isEnabled = true;
		}
		ActiveAnimation.Play(transform.parent.GetComponent<Animation>(),"Checkmark",AnimationOrTween.Direction.Reverse,AnimationOrTween.EnableCondition.EnableThenPlay,AnimationOrTween.DisableCondition.DisableAfterReverse);
		startUI.alpha = 1;
	}
}
