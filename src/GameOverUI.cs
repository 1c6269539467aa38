/*
 * Shows the end-of-run screen. Start hides the ad banner and fills the labels from Game_Manager,
 * which must already hold the run's results. Update counts the gold label up from zero over dur
 * seconds. After that it shows the banner and, on a tap in the touch area, loads the "loading"
 * scene.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour {
	public AdMobBanner banner;

	Game_Manager manager;
	int current;
	int gold;
	float dur = 2;
	float tParam;

	UILabel gold_label;
	Rect touchArea;

	// Use this for initialization
	void Start () {
		banner.HideBanner();
		manager = GameObject.Find("Manager").GetComponent<Game_Manager>();
		gold = manager.gold_earned;
		gold_label = transform.Find("gold/Label").GetComponent<UILabel>();
		// Mouse y starts at the screen bottom, so this rectangle covers the top 80% and ignores
		// taps in the bottom fifth.
		touchArea = new Rect(0,0.2f*Screen.height,Screen.width,0.8f*Screen.height);
		transform.Find("score/Label").GetComponent<UILabel>().text = Mathf.RoundToInt(manager.score).ToString();
		transform.Find("combo/Label").GetComponent<UILabel>().text = manager.maxCombo.ToString();
		// Values print without zero padding, so 2 minutes 5 seconds shows as "2:5".
		transform.Find("time/Label").GetComponent<UILabel>().text = manager.minute+":"+manager.sec;
	}
	
	// Update is called once per frame
	void Update () {
		if (tParam < 1){
			tParam += (Time.deltaTime / dur);
			// Example: with gold 50 and dur 2, one second in gives tParam 0.5 and shows 25.
			current = (int)Mathf.Lerp(0,gold,tParam);
			SetGold();
		}
		else{
			// BACK TO TITLE
			banner.ShowBanner();
			// Taps are ignored until the count-up finishes.
			if (Input.GetMouseButtonDown(0) && (touchArea.Contains(Input.mousePosition)))	
				Application.LoadLevel("loading");			
		}
	
	}
	
	void SetGold () {
		gold_label.text = current.ToString();
	}
}
