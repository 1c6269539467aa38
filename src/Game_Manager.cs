/*
 * Holds one run's score, combo and clock. Start turns on gravity for the selected character,
 * enables the spawner and starts a once-per-second timer coroutine. That timer raises spawner
 * difficulty at 1:00, 1:30 and 2:00. UpdateScore scales points by the current combo. UpdateCombo
 * refreshes the combo label, the best combo and the milestone sprites. GameOver saves achievement
 * progress, best records and gold, then swaps the game HUD for the game-over screen.
 */
using UnityEngine;
using System.Collections;

public class Game_Manager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it is null until this object's Start has run.
	/// </summary>
	public static Game_Manager instance;
	/// <summary>
	/// These fields are public for other scripts but hidden from the inspector.
	/// </summary>
	[HideInInspector]
	public int combo;
	[HideInInspector]
	public float score;
	[HideInInspector]
	public float minute;
	[HideInInspector]
	public float sec;
	[HideInInspector]
	public int gold_earned;
	[HideInInspector]
	public int maxCombo;

	public GameObject UIGame;
	public GameObject UIGameOver;
	public GameObject spawner;
	public UILabel score_label;
	public UILabel time_label;
	public UILabel combo_label;
	public UISprite comboText;
	public GameObject score_best;
	public GameObject combo_best;

	Manager manager;
	AchievementManager achievementMgr;

	SpawnObstacle obj;
	SpawnLeftRight left;
	SpawnLeftRight right;

	Animation comboAnim;

	void Start () {
		instance = this;
		// A Manager component must be on the same object, and an object named
		// "_AchievementManager" must exist.
		manager = GetComponent<Manager>();
		achievementMgr = GameObject.Find("_AchievementManager").GetComponent<AchievementManager>();
		comboAnim = comboText.GetComponent<Animation>();
		manager.selected.rigidbody2D.gravityScale = 1;
		// "null" works as a marker for no combo text, and UpdateCombo checks for it.
		comboText.spriteName = "null";
		spawner.SetActive(true);
		UpdateCombo();
		StartCoroutine("UpdateTime");
	}
	
	public void GameOver(){
		// Destroy takes effect at the end of the frame, so manager.selected.name can still be read
		// below.
		Destroy(manager.selected.gameObject);

		//update achievement
		if (achievementMgr.type == AchievementManager.AchivmntType.select_char){
			if (manager.selected.name == achievementMgr.neededStr){
				PlayerPrefs.SetInt("char_played",PlayerPrefs.GetInt("char_played")+1);
			}
		} else if (achievementMgr.type == AchievementManager.AchivmntType.achieve_score){
			//update score in achievement manager
			PlayerPrefs.SetFloat("achieve_score",score);
		} else if (achievementMgr.type == AchievementManager.AchivmntType.achieve_combo){
			//update combo in achievement manager
			PlayerPrefs.SetInt("achieve_combo",maxCombo);
		} else if (achievementMgr.type == AchievementManager.AchivmntType.achieve_time){ //update time in achievement manager
			// Saves total seconds, e.g. 2 minutes 15 gives 135; sec keeps the clock for GameOverUI.
			PlayerPrefs.SetFloat("achieve_time",sec + minute*60);
		}

		//update best score
        if (score > PlayerPrefs.GetInt("highscore")) {
            // The best score is stored rounded, while the comparison uses the raw float score.
            PlayerPrefs.SetInt("highscore", Mathf.RoundToInt(score));
            score_best.SetActive(true);
        }
		//update best combo
		if (maxCombo > PlayerPrefs.GetInt("bestcombo")){
			PlayerPrefs.SetInt("bestcombo",maxCombo);
			combo_best.SetActive(true);
		}

		// One gold per 100 points: a score of 1250 gives 12.5, which rounds to 12; a score of 1350
		// gives 13.5, which rounds to 14.
		gold_earned = Mathf.RoundToInt(score/100f);
		if (PlayerPrefs.GetInt("doublegold") == 1)
			gold_earned = gold_earned * 2;
		PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold")+gold_earned);
		UIGame.GetComponent<UIPanel>().alpha = 0;
		// Activating the game-over screen runs GameOverUI.Start, which reads gold_earned, so this
		// must come after the gold is computed.
		UIGameOver.SetActive(true);
		//reset 2x gold earn after die
		PlayerPrefs.SetInt("doublegold",0);
	}

	public void UpdateCombo(){
		// The label shows from a 2x combo upward and is blank below that.
		if (combo >= 2) {
			combo_label.text = combo+"x";
			ActiveAnimation.Play(combo_label.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
		}else
			combo_label.text = string.Empty;

		if (combo > maxCombo)
				maxCombo = combo;

		// Milestones fire only on the exact values, once each time the combo reaches them.
		switch (combo) {
		case 10:
			comboText.spriteName = "combo_cool";
			break;
		case 20:
			comboText.spriteName = "combo_great";
			break;
		case 50:
			comboText.spriteName = "combo_excellent";
			break;
		case 75:
			comboText.spriteName = "combo_outstanding";
			break;
		case 100:
			comboText.spriteName = "combo_monster";
			break;
		case 150:
			comboText.spriteName = "combo_invincible";
			break;
		case 200:
			comboText.spriteName = "combo_dodgemaster";
			break;
		case 300:
			comboText.spriteName = "combo_lol";
			break;
		default:
			break;
		}

		// Once shown, RemoveComboText resets the marker and hides the sprite after 0.5 s;
		// EnableThenPlay shows it again at the next milestone.
		if (comboText.spriteName != "null"){
			ActiveAnimation.Play(comboAnim,"combotext",AnimationOrTween.Direction.Forward,
			                     AnimationOrTween.EnableCondition.EnableThenPlay,
			                     AnimationOrTween.DisableCondition.DoNotDisable);
			Invoke("RemoveComboText",0.5f);
		}
	}
	void RemoveComboText(){
		comboText.spriteName = "null";
		comboText.gameObject.SetActive(false);
	}

    public void UpdateScore(float addScore) {
        // Each combo point adds 1%: 10 points at combo 25 give 10 + 2.5 = 12.5.
        score += addScore + addScore*(combo/100f);
		score_label.text = Mathf.Round(score).ToString();
    }

	/// <summary>
	/// Loops until the object is destroyed or the coroutine is stopped; WaitForSeconds follows
	/// Time.timeScale.
	/// </summary>
	IEnumerator UpdateTime(){
		while (true){
			sec++;
			// sec runs from 1 to 59; at 60 it becomes 0 and minute goes up, so the label shows
			// "1:0".
			if (sec >= 60){
				sec = 0;
				minute++;
			}

			if (minute == 1 && sec == 0){
				// Found once at 1:00 and reused at 1:30, so the 1:30 branch depends on this
				// lookup.
				left = GameObject.Find("Spawner/Left").GetComponent<SpawnLeftRight>();
				right = GameObject.Find("Spawner/Right").GetComponent<SpawnLeftRight>();
				left.type = 1;
				right.type = 1;
			}else if (minute == 1 && sec == 30){
				left.type = 2;
				right.type = 2;
			}

			if (minute == 2 && sec == 0){
				// Takes the first SpawnObstacle under "Spawner" and sets its minRan and maxRan to
				// 5 and 8.
				obj = GameObject.Find("Spawner").GetComponentInChildren<SpawnObstacle>();
				obj.minRan = 5;
				obj.maxRan = 8;
			}

			time_label.text = minute+":"+sec;

			yield return new WaitForSeconds(1.0f);
		}
	}
}
