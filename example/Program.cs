// The start: plays one session on the scene, as a player would, and prints what the player sees.
// dotnet run --project example [Knight|Golem|Princess|Wizard|Ninja]
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

static class Program {
	const string info = "UI Root/UI - Start/Info/";

	static void Main (string[] args) {
		UnityEngine.Random.seed = 1;
		Scene.Build();
		Host.Step();

		// The title: pick a hero.
		Scene.Tap(Scene.Get(args.Length > 0 ? args[0] : "Knight"));
		Host.Step();
		Console.WriteLine("Hero: " + Text(info + "Name/Label"));
		foreach (string stat in new[] { "HP", "DEF", "SPD" }) {
			string pips = string.Concat(Enumerable.Range(1, 10).Select(i => Scene.Get<UISprite>(info + stat + "/" + i))
				.Where(pip => pip.alpha > 0).Select(pip => pip.color.r == 1 ? "#" : "."));
			Console.WriteLine("  " + stat.PadRight(4) + pips + "  upgrade: " + Text(info + stat + "/btn_Add/Price"));
		}
		Console.WriteLine("  Skill " + Text(info + "Skill/Level") + ", " + Text(info + "Skill/Desc"));
		Console.WriteLine("  Cooldown " + Text(info + "Skill/Cooldown/current") + " " + Text(info + "Skill/Cooldown/next") + "  upgrade: " + Text(info + "Skill/Cooldown/btn_Add/Price"));

		// The costume shop, with no gold, then a reward, then the costume again.
		GameObject buy = Scene.Get("UI Root/UI - Start/Shop/BuyPanel/Buy");
		UICamera.Click(Scene.Get("UI Root/UI - Start/Shop/Hat/2"));
		Console.WriteLine("Hat 2: " + Text(buy, "Label"));
		UICamera.Click(buy);
		Console.WriteLine("Buy with " + Text("UI Root/UI - Start/Gold") + " gold: " + Text(buy, "Label"));
		Scene.Get<ChooseReward>("UI Root/Reward/Choose").SetReward(20);
		UICamera.Click(Scene.Get("UI Root/Reward/Choose/2"));
		Console.WriteLine("Reward: slot 2 picked, the slots show " + string.Join(" ", Enumerable.Range(1, 4).Select(i => Text("UI Root/Reward/Choose/" + i + "/Label"))));
		Console.WriteLine("Gold: " + Text("UI Root/UI - Start/Gold"));
		Scene.Run(2.1f);
		Console.WriteLine("Reward window open: " + Scene.Get("UI Root/Reward").activeSelf);
		UICamera.Click(buy);
		Console.WriteLine("Buy: " + Text(buy, "Label") + ", gold left " + PlayerPrefs.GetInt("gold"));
		UICamera.Click(buy);
		Console.WriteLine("Equip: " + Text(buy, "Label"));

		// The run: move, jump and use the skill now and then, until game over.
		Scene.Play();
		Game_Manager run = Scene.Get<Game_Manager>("Manager");
		PlayerHealth health = Scene.Get<Manager>("Manager").selected.GetComponent<PlayerHealth>();
		VCDPadBase dpad = VCDPadBase.GetInstance("dpad");
		GameObject over = Scene.Get("UI Root/UI - GameOver");
		string shownClock = "";
		for (int frame = 0; !over.activeSelf && frame < 4 * 60 * 50; frame++) {
			dpad.Left = frame / 50 % 4 == 1;
			dpad.Right = frame / 50 % 4 == 3;
			VCButtonBase.GetInstance("jmp").Pressed = frame % 120 == 60;
			VCButtonBase.GetInstance("skil").Pressed = frame % 500 == 250;
			Host.Step();
			string clock = Text("UI Root/UI - Game/Time");
			if (clock != shownClock && (run.sec % 10 == 0 || health.hp <= 0))
				Console.WriteLine((shownClock = clock) + "  score " + Text("UI Root/UI - Game/Score") + "  combo " + run.combo + "  hp " + health.hp.ToString("0.0"));
		}

		// The game-over screen counts the gold up, then a tap goes back.
		if (!over.activeSelf) {
			Console.WriteLine("Time is up");
			return;
		}
		Console.WriteLine("GAME OVER");
		for (int i = 0; i < 5; i++) {
			Scene.Run(0.5f);
			Console.WriteLine("  score " + Text(over, "score/Label") + "  combo " + Text(over, "combo/Label") + "  time " + Text(over, "time/Label") + "  gold " + Text(over, "gold/Label"));
		}
		Input.Tap(new Vector3(Screen.width / 2, Screen.height / 2));
		Host.Step();
		Console.WriteLine("Best score " + PlayerPrefs.GetInt("highscore") + ", best combo " + PlayerPrefs.GetInt("bestcombo") + ", gold " + PlayerPrefs.GetInt("gold"));
		Console.WriteLine("Loads level: " + Application.loadedLevelName);
	}

	// A label's text without NGUI's colour markup.
	static string Text (string path) { return Regex.Replace(Scene.Get<UILabel>(path).text, @"\[[0-9A-F]{6}\]|\[-\]", ""); }
	static string Text (GameObject parent, string path) { return parent.transform.Find(path).GetComponent<UILabel>().text; }
}
