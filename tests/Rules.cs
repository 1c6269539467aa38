/*
 * These tests check game rules against the fresh scene that each Session constructor builds, with
 * Random seeded to 3 so that draws repeat from run to run. Each test changes state directly,
 * through components, PlayerPrefs or UI clicks. It then steps or runs the host and reads back
 * labels, sprites, fields or PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class Rules : Session {
	[Fact]
	public void DefenceLevelsMapToDamageReductionAndOthersTo95 () {
		// The values 16 and 0 fall outside the mapped levels, and both are expected to give 95.
		foreach (KeyValuePair<int, float> level in new Dictionary<int, float> { { 1, 3 }, { 8, 30 }, { 15, 90 }, { 16, 95 }, { 0, 95 } }) {
			GameObject hero = new GameObject("Hero");
			hero.AddComponent<CharacterStatus>().def = level.Key;
			PlayerHealth health = hero.AddComponent<PlayerHealth>();
			// One step lets the new components run before dmg_red is read.
			Host.Step();
			Assert.Equal(level.Value, health.dmg_red);
		}
	}

	[Fact]
	public void RewardSlotsShowOnlyTheFiveMultiplesOfTheBase () {
		ChooseReward reward = Scene.Get<ChooseReward>("UI Root/Reward/Choose");
		HashSet<string> seen = new HashSet<string>();
		// Each draw fills only four slots, so the test needs many draws before all five values
		// appear.
		for (int i = 0; i < 100; i++) {
			reward.SetReward(10);
			for (int slot = 1; slot <= 4; slot++)
				seen.Add(Text("UI Root/Reward/Choose/" + slot + "/Label"));
		}
		// Set equality fails on a missing value as well as on an extra one.
		Assert.Equal(new HashSet<string> { "10", "15", "20", "30", "50" }, seen);
	}

	[Fact]
	public void TooLittleGoldBuysNothingAndNegativeGoldIsSetBackToZero () {
		GameObject buy = Scene.Get("UI Root/UI - Start/Shop/BuyPanel/Buy");
		UICamera.Click(Scene.Get("UI Root/UI - Start/Shop/Hat/2"));
		// Gold is set after hat 2 is selected, and 10 is below its price of 20.
		PlayerPrefs.SetInt("gold", 10);
		UICamera.Click(buy);
		Assert.Equal(10, PlayerPrefs.GetInt("gold"));
		Assert.Equal(0, PlayerPrefs.GetInt("hat2"));
		Assert.Equal("buy (20)", Text("UI Root/UI - Start/Shop/BuyPanel/Buy/Label"));
		// Clicking buy with negative gold resets the gold to zero.
		PlayerPrefs.SetInt("gold", -50);
		UICamera.Click(buy);
		Assert.Equal(0, PlayerPrefs.GetInt("gold"));
	}

	[Fact]
	public void TheInfoPanelShowsMaxAtTheTopLevelsAndThePriceOfTheNextLevelBelow () {
		CharacterStatus knight = Scene.Get<CharacterStatus>("Knight");
		// Setting hp to 10 and ss to 5 puts both at the top level, so both show MAX.
		knight.hp = 10;
		knight.ss = 5;
		Select("Knight");
		const string info = "UI Root/UI - Start/Info/";
		Assert.Equal("MAX", Text(info + "HP/btn_Add/Price"));
		Assert.Equal("MAX", Text(info + "Skill/Cooldown/btn_Add/Price"));
		Assert.Equal("Lv MAX", Text(info + "Skill/Level"));
		Assert.Equal("", Text(info + "Skill/Cooldown/next"));
		Assert.Equal("8", Text(info + "Skill/Cooldown/current"));
		Assert.Equal("480", Text(info + "DEF/btn_Add/Price"));
		Assert.Equal("160", Text(info + "SPD/btn_Add/Price"));
		Assert.Equal(1, Scene.Get<UISprite>(info + "HP/10").color.r);
	}

	[Fact]
	public void ComboMilestonesShowTheirTextAndTheComboAddsToTheScore () {
		Play("Knight");
		Game_Manager game = Game();
		UISprite text = Scene.Get<UISprite>("UI Root/UI - Game/ComboText");
		game.combo = 10;
		game.UpdateCombo();
		Assert.Equal("combo_cool", text.spriteName);
		Assert.Equal("10x", Text("UI Root/UI - Game/Combo"));
		// After 0.6 seconds the milestone text clears and hides.
		Run(0.6f);
		Assert.Equal("null", text.spriteName);
		Assert.False(text.gameObject.activeSelf);
		// A combo of 11 is no milestone, so the sprite stays "null".
		game.combo = 11;
		game.UpdateCombo();
		Assert.Equal("null", text.spriteName);
		game.combo = 20;
		game.UpdateCombo();
		Assert.Equal("combo_great", text.spriteName);
		Assert.True(text.gameObject.activeSelf);
		game.combo = 50;
		// UpdateScore(10) at combo 50 gives a score of 15.
		game.UpdateScore(10);
		Assert.Equal(15, game.score, 3);
		Assert.Equal("15", Text("UI Root/UI - Game/Score"));
	}

	[Fact]
	public void DoubleGoldIsSpentOnceAndTheBestScoreMovesOnlyWhenBeaten () {
		PlayerPrefs.SetInt("highscore", 5000);
		PlayerPrefs.SetInt("doublegold", 1);
		Play("Knight");
		Game_Manager game = Game();
		game.score = 1000;
		// A score of 1000 stays under the best of 5000, so highscore keeps its value.
		game.GameOver();
		Assert.Equal(20, PlayerPrefs.GetInt("gold"));
		Assert.Equal(0, PlayerPrefs.GetInt("doublegold"));
		Assert.Equal(5000, PlayerPrefs.GetInt("highscore"));
		Assert.False(game.score_best.activeSelf);
		// The flag is gone now, so this call adds only 10 and the gold ends at 30.
		game.GameOver();
		Assert.Equal(30, PlayerPrefs.GetInt("gold"));
	}

	[Fact]
	public void SideSpawnersOfType2AlsoSendTheThirdObstacleFiveUnitsUp () {
		// Setting hp to 100 keeps the hero alive, and only the Right spawner is left running.
		Play("Knight", "Right").hp = 100;
		Scene.Get<SpawnLeftRight>("Spawner/Right").type = 2;
		GameObject bird = null;
		Until(() => (bird = GameObject.Find("Bird(Clone)")) != null, 120);
		Assert.Equal(-3.4f + 5, bird.transform.position.y, 3);
	}
}
