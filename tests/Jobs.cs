/*
 * Tests that play the game's scene through the program's own flow and check the resulting state:
 * hero selection, the shop, rewards, the menu buttons, animations, the run clock, obstacles,
 * controls, health, each hero's skill, game over, the camera shake and the keyboard-driven hero.
 * Each test sets stored prefs or scene values, acts through clicks, taps, pressed virtual buttons
 * or direct calls, then advances time with Host.Step, Run or Until and asserts on components,
 * labels and PlayerPrefs. Every test is one xUnit fact and uses the Session base class for
 * selecting, playing, dropping stones and reading labels.
 */
using System;
using UnityEngine;
using Xunit;

// One test for each job of the game, through the scene as the program builds it.
public class Jobs : Session {
	/// <summary>
	/// Path prefix of the start screen's info panel, joined with child names to reach its labels
	/// and sprites.
	/// </summary>
	const string info = "UI Root/UI - Start/Info/";

	[Fact]
	public void TappingAHeroSelectsItAndFillsTheInfoPanel () {
		// Golem is selected first so the checks below also show that a new selection clears the
		// earlier hero's selected flag.
		Select("Golem");
		Select("Wizard");
		Assert.Same(Scene.Get("Wizard"), Scene.Get<Manager>("Manager").selected);
		Assert.False(Scene.Get<Animator>("Golem").GetBool("selected"));
		Assert.True(Scene.Get<Animator>("Wizard").GetBool("selected"));
		Assert.Equal("Wizard", Text(info + "Name/Label"));
		// HP pips are checked by their red channel: pip 4 is lit at 1 and pip 5 is dimmed at 0.5,
		// which marks where the Wizard's HP ends.
		Assert.Equal(1, Scene.Get<UISprite>(info + "HP/4").color.r);
		Assert.Equal(0.5f, Scene.Get<UISprite>(info + "HP/5").color.r);
		Assert.Equal("400", Text(info + "HP/btn_Add/Price"));
		Assert.Equal("[FFFF00]Slow[-]: time runs at half speed for [00FF00]3 sec[-]", Text(info + "Skill/Desc"));
		Assert.Equal("14", Text(info + "Skill/Cooldown/current"));
		// The next cooldown value is shown with a "> " marker and padding, apart from the current
		// value.
		Assert.Equal(">   13", Text(info + "Skill/Cooldown/next"));
		// A tap on the hero's feet, where the ground's collider is too, still picks the hero.
		GameObject feet = new GameObject("Feet");
		// The tap lands half a unit below the Golem's position, where it overlaps the ground.
		feet.transform.position = Scene.Get("Golem").transform.position + new Vector3(0, -0.5f);
		Scene.Tap(feet);
		// The tap is handled during this step, so the label is only read afterwards.
		Host.Step();
		Assert.Equal("Golem", Text(info + "Name/Label"));
	}

	[Fact]
	public void ACostumeIsPreviewedBoughtAndEquipped () {
		// With 50 gold and a price of 30 shown on the button, buying leaves 20.
		PlayerPrefs.SetInt("gold", 50);
		GameObject buy = Scene.Get("UI Root/UI - Start/Shop/BuyPanel/Buy");
		UICamera.Click(Scene.Get("UI Root/UI - Start/Shop/Hat/3"));
		Assert.Equal("hat3", Scene.Get<SpriteRenderer>("UI Root/UI - Start/Shop/Preview").sprite.name);
		Assert.Equal(1, Scene.Get<UIPanel>("UI Root/UI - Start/Shop/BuyPanel").alpha);
		Assert.Equal("buy (30)", Text("UI Root/UI - Start/Shop/BuyPanel/Buy/Label"));
		UICamera.Click(buy);
		Assert.Equal(20, PlayerPrefs.GetInt("gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("hat3"));
		Assert.Equal("Equip", Text("UI Root/UI - Start/Shop/BuyPanel/Buy/Label"));
		// The second click on the same button equips the owned hat instead of buying it again.
		UICamera.Click(buy);
		Assert.Equal(2, PlayerPrefs.GetInt("hat_equip"));
		Assert.Equal("Equipped", Text("UI Root/UI - Start/Shop/BuyPanel/Buy/Label"));
		// Once the hat is equipped the button stays disabled.
		Assert.False(buy.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void APickedRewardAddsItsGoldAndTheWindowClosesAfterTwoSeconds () {
		PlayerPrefs.SetInt("gold", 5);
		// The start panel is hidden here so the end of the test can show that closing the reward
		// window brings it back to alpha 1.
		Scene.Get<UIPanel>("UI Root/UI - Start").alpha = 0;
		Scene.Get<ChooseReward>("UI Root/Reward/Choose").SetReward(10);
		UICamera.Click(Scene.Get("UI Root/Reward/Choose/3"));
		// The gold added is whatever number the picked choice shows, so the expected total is 5
		// plus that label's value.
		int gold = 5 + int.Parse(Text("UI Root/Reward/Choose/3/Label"));
		Assert.Equal(gold, PlayerPrefs.GetInt("gold"));
		Assert.Equal(gold.ToString(), Text("UI Root/UI - Start/Gold"));
		// After one pick, the other choices show their labels and hide their sprites.
		Assert.True(Scene.Get<UILabel>("UI Root/Reward/Choose/1/Label").enabled);
		Assert.False(Scene.Get<UISprite>("UI Root/Reward/Choose/1/Sprite").enabled);
		// A second click after a choice has been made must not add gold again.
		UICamera.Click(Scene.Get("UI Root/Reward/Choose/1"));
		Assert.Equal(gold, PlayerPrefs.GetInt("gold"));
		// The window is still open at 1.9 s and closed by 2.1 s, which brackets a two-second
		// close.
		Run(1.9f);
		Assert.True(Scene.Get("UI Root/Reward").activeSelf);
		Run(0.2f);
		Assert.False(Scene.Get("UI Root/Reward").activeSelf);
		Assert.Equal(1, Scene.Get<UIPanel>("UI Root/UI - Start").alpha);
		// Choice buttons are enabled again after the window closes.
		Assert.True(Scene.Get<UIButton>("UI Root/Reward/Choose/1").isEnabled);
	}

	[Fact]
	public void ButtonsLoadALevelHideAPanelAndQuit () {
		OnClickDoSomething load = new GameObject("Load").AddComponent<OnClickDoSomething>();
		// This component gets no option, so its default action loads the level named in val.
		load.val = "loading";
		OnClickDoSomething hide = new GameObject("Hide").AddComponent<OnClickDoSomething>();
		hide.option = OnClickDoSomething.OnClickOptions.deactivate_panel;
		hide.panel = Scene.Get<UIPanel>("UI Root/UI - Start");
		OnClickDoSomething quit = new GameObject("Quit").AddComponent<OnClickDoSomething>();
		quit.option = OnClickDoSomething.OnClickOptions.exit_app;
		UICamera.Click(load.gameObject);
		Assert.Equal("loading", Application.loadedLevelName);
		Assert.False(Application.quitRequested);
		UICamera.Click(hide.gameObject);
		// Deactivating a panel sets its alpha to 0 but keeps its GameObject active.
		Assert.Equal(0, hide.panel.alpha);
		Assert.True(hide.panel.gameObject.activeSelf);
		UICamera.Click(quit.gameObject);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void AnimationsOpenCloseAndEnd () {
		GameObject window = new GameObject("Window");
		window.AddComponent<Animation>();
		// The window starts inactive so the forward play has to activate it.
		window.SetActive(false);
		ActivateOnAnimFinished opener = new GameObject("Opener").AddComponent<ActivateOnAnimFinished>();
		opener.target = window;
		opener.disableAfterReverse = true;
		opener.ActivateAndPlayForward();
		Assert.True(window.activeSelf);
		Assert.Equal(AnimationOrTween.Direction.Forward, ActiveAnimation.current.direction);
		opener.ActivateAndPlayReverse();
		Assert.Equal(AnimationOrTween.Direction.Reverse, ActiveAnimation.current.direction);
		// Playing in reverse leaves the window active until the next step, when
		// disableAfterReverse turns it off.
		Assert.True(window.activeSelf);
		Host.Step();
		Assert.False(window.activeSelf);
		// AnimEnd turns off the opener's own GameObject, not the target.
		opener.AnimEnd();
		Assert.False(opener.gameObject.activeSelf);
		AnimationEnd explosion = new GameObject("Explosion").AddComponent<AnimationEnd>();
		explosion.OnAnimationEnd();
		Host.Step();
		// A destroyed Unity object converts to false, so this checks that the explosion object was
		// destroyed after the step.
		Assert.False(explosion.gameObject);
	}

	[Fact]
	public void TheRunStartsAndItsClockStepsUpTheSpawners () {
		Select("Knight");
		Scene.Play();
		Host.Step();
		Assert.Equal(1, Scene.Get<Rigidbody2D>("Knight").gravityScale);
		Assert.True(Scene.Get("Spawner").activeSelf);
		// HP is raised so the knight survives the two-minute run this test waits through.
		Scene.Get<PlayerHealth>("Knight").hp = 1000;
		SpawnLeftRight left = Scene.Get<SpawnLeftRight>("Spawner/Left"), right = Scene.Get<SpawnLeftRight>("Spawner/Right");
		SpawnObstacle stones = Scene.Get<SpawnObstacle>("Spawner/Stones");
		// The clock label has no zero padding, so one minute reads "1:0"; the checks bracket each
		// change one second before and at the mark.
		Until(() => Text("UI Root/UI - Game/Time") == "0:59", 70);
		// The side spawners move from type 0 to 1 at one minute and to 2 at ninety seconds.
		Assert.Equal(0, left.type);
		Until(() => Text("UI Root/UI - Game/Time") == "1:0", 2);
		Assert.Equal(1, left.type);
		Assert.Equal(1, right.type);
		Until(() => Text("UI Root/UI - Game/Time") == "1:30", 31);
		Assert.Equal(2, left.type);
		Assert.Equal(2, right.type);
		Until(() => Text("UI Root/UI - Game/Time") == "1:59", 30);
		// The stone range changes at two minutes, from a minimum of 1 to a range of 5 to 8.
		Assert.Equal(1, stones.minRan);
		Until(() => Text("UI Root/UI - Game/Time") == "2:0", 2);
		Assert.Equal(5, stones.minRan);
		Assert.Equal(8, stones.maxRan);
	}

	[Fact]
	public void AFallingStoneScoresOnTheGroundHurtsOnThePlayerAndASmashSendsItBack () {
		PlayerHealth knight = Play("Knight");
		Game_Manager game = Game();
		// The first stone falls at x = 3, away from the player, so it lands on the ground and
		// scores.
		GameObject stone = Drop(3, -2);
		Until(() => !stone, 3);
		Assert.Equal(1, game.combo);
		Assert.Equal(10.1f, game.score, 3);
		// Landing leaves one AnimationEnd object in the scene.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AnimationEnd>());
		float hp = knight.hp;
		stone = Drop(knight.transform.position.x, -2);
		Until(() => !stone, 3);
		Assert.Equal(0, game.combo);
		// A stone that hits the knight resets the combo and costs 0.5 × 0.89 = 0.445 HP, the same
		// 0.89 factor as in the damage test.
		Assert.Equal(hp - 0.5f * 0.89f, knight.hp, 3);
		stone = Drop(3, 2);
		Run(0.5f);
		// Destroying the stone in the air scores it, raising the combo to 1 and the score from
		// 10.1 to 30.2, and puts it back at its drop point with zero velocity.
		stone.GetComponent<Object_Script>().Destroy();
		Assert.Equal(1, game.combo);
		Assert.Equal(30.2f, game.score, 3);
		Assert.Equal(new Vector3(3, 2), stone.transform.position);
		Assert.Equal(Vector2.zero, stone.rigidbody2D.velocity);
	}

	[Fact]
	public void ASideObstacleHurtsThePlayerAndEndsAtAWallAndAMammothHasASpring () {
		PlayerHealth knight = Play("Knight", "Left");
		knight.hp = 100;
		// Type 1 is forced on the left spawner so a Mammoth appears without waiting for the run
		// clock.
		Scene.Get<SpawnLeftRight>("Spawner/Left").type = 1;
		GameObject mammoth = null;
		Until(() => (mammoth = GameObject.Find("Mammoth(Clone)")) != null, 120);
		Run(0.1f);
		GameObject spring = GameObject.Find("Spring(Clone)");
		Assert.Same(mammoth.transform, spring.GetComponent<Spring_Script>().target);
		// The spring sits at the Mammoth's position and follows its transform.
		Assert.Equal(mammoth.transform.position, spring.transform.position);
		float x = mammoth.transform.position.x;
		Run(0.2f);
		// The Mammoth moves to the right across the ground.
		Assert.True(mammoth.transform.position.x > x);
		Until(() => !mammoth, 20);
		Assert.True(mammoth.transform.position.x > 7);
		// The spring is gone one step after the Mammoth.
		Host.Step();
		Assert.False(spring);
		Assert.True(knight.hp < 100);
	}

	[Fact]
	public void TheDragonsFireHurtsOnlyInsideItsAreaAndWhileItBurns () {
		PlayerHealth knight = Play("Knight", "Dragon");
		// At x = 7 the knight stands inside the fire's area.
		knight.transform.position = new Vector3(7, -3.5f);
		ParticleSystem fire = Scene.Get<ParticleSystem>("Spawner/Dragon/Fire");
		Until(() => fire.isPlaying, 3);
		float hp = knight.hp;
		// No HP is lost in the first 0.9 s after the fire starts.
		Run(0.9f);
		Assert.Equal(hp, knight.hp);
		Run(2.2f);
		// Over the next 2.2 s the knight loses more than four hits of 0.089.
		Assert.True(knight.hp < hp - 4 * 0.089f);
		hp = knight.hp;
		// Once the fire stops no more damage is taken, and none is taken at x = 0 outside its
		// area.
		Run(2.8f);
		Assert.Equal(hp, knight.hp);
		knight.transform.position = new Vector3(0, -3.5f);
		Run(3);
		Assert.Equal(hp, knight.hp);
	}

	[Fact]
	public void TheDpadMovesAndTurnsThePlayerAndTheJumpButtonJumpsFromTheGround () {
		PlayerHealth knight = Play("Knight");
		PlayerMovement move = knight.GetComponent<PlayerMovement>();
		Rigidbody2D body = knight.rigidbody2D;
		VCDPadBase dpad = VCDPadBase.GetInstance("dpad");
		// Running left for a second carries the knight past x = -5, flips its scale to negative
		// and keeps the speed at or below this 2.6 cap.
		Assert.Equal(2.6f, move.maxSpeed, 3);
		dpad.Left = true;
		Run(1);
		Assert.True(knight.transform.position.x < -5);
		Assert.False(move.facingRight);
		Assert.True(knight.transform.localScale.x < 0);
		Assert.True(Math.Abs(body.velocity.x) <= 2.6f);
		dpad.Left = false;
		dpad.Right = true;
		Run(0.1f);
		Assert.True(move.facingRight);
		dpad.Right = false;
		VCButtonBase jump = VCButtonBase.GetInstance("jmp");
		jump.Pressed = true;
		Host.Step();
		float up = body.velocity.y;
		// A single step with the jump button pressed gives an upward speed over 9, which gravity
		// lowers by more than 1 within 0.2 s.
		Assert.True(up > 9);
		Run(0.2f);
		Host.Step();
		Assert.True(body.velocity.y < up - 1);
	}

	[Fact]
	public void DamageLowersHealthAndItsBarAndEndsTheRunAtZero () {
		PlayerHealth knight = Play("Knight");
		knight.TakeDamage(2);
		// Two points of damage cost 2 × 0.89 = 1.78, leaving 3.22 of 5, and the bar shows 3.22 / 5
		// ≈ 0.644.
		Assert.Equal(5 - 2 * 0.89f, knight.hp, 3);
		Assert.Equal(knight.hp / 5, knight.hpBar.value, 3);
		Assert.Equal(1, Scene.Get<UIPlayTween>("UI Root/hurt").plays);
		// Damage well past the remaining HP shows the game-over screen and destroys the knight
		// after one step.
		knight.TakeDamage(10);
		Host.Step();
		Assert.True(Scene.Get("UI Root/UI - GameOver").activeSelf);
		Assert.False(knight);
	}

	// Presses the skill button for a frame; the cooldown overlay starts.
	static void PressSkill () {
		VCButtonBase.GetInstance("skil").Pressed = true;
		Host.Step();
		VCButtonBase.GetInstance("skil").Pressed = false;
		// Right after the press the cooldown overlay is nearly full, between 0.9 and just under 1.
		Assert.InRange(Scene.Get<UISprite>("UI Root/UI - Game/Skill/cd").fillAmount, 0.9f, 0.9999f);
	}

	[Fact]
	public void TheKnightsShieldTakesNoDamageUntilItEnds () {
		PlayerHealth knight = Play("Knight");
		PressSkill();
		knight.TakeDamage(3);
		// While the shield is up, 3 damage leaves HP at 5; after 3.1 s damage lands again.
		Assert.Equal(5, knight.hp);
		Run(3.1f);
		knight.TakeDamage(1);
		Assert.True(knight.hp < 5);
	}

	[Fact]
	public void ThePrincessHealsUpToFullHp () {
		PlayerHealth princess = Play("Princess");
		princess.hp = 3;
		PressSkill();
		// Healing from 3 stops at 4 and the bar reads 1, so 4 is the Princess's full HP.
		Assert.Equal(4, princess.hp);
		Assert.Equal(1, princess.hpBar.value);
	}

	[Fact]
	public void TheWizardSlowsTimeForItsDuration () {
		Play("Wizard");
		PressSkill();
		// Time runs at half speed for the three seconds the skill text states.
		Assert.Equal(0.5f, Time.timeScale);
		Run(3.1f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheNinjaBlinksTheWayItFaces () {
		PlayerHealth ninja = Play("Ninja");
		PressSkill();
		Assert.Equal(8, ninja.transform.position.x, 2);
	}

	[Fact]
	public void TheGolemSmashesEveryFallingStone () {
		Play("Golem");
		GameObject stone = Drop(3, 2);
		Run(0.5f);
		PressSkill();
		// The smashed stone is sent back near its drop height of 2 and scores like a landed stone:
		// combo 1, score 10.1.
		Assert.Equal(2, stone.transform.position.y, 1);
		Assert.Equal(1, Game().combo);
		Assert.Equal(10.1f, Game().score, 3);
	}

	[Fact]
	public void GameOverSavesTheBestsAndGoldAndItsScreenCountsThenGoesBack () {
		PlayerPrefs.SetInt("gold", 5);
		PlayerPrefs.SetInt("highscore", 100);
		PlayerPrefs.SetInt("bestcombo", 10);
		Play("Knight");
		Game_Manager game = Game();
		game.score = 1260;
		game.maxCombo = 60;
		game.minute = 2;
		game.sec = 15;
		game.GameOver();
		Assert.Equal(1260, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(60, PlayerPrefs.GetInt("bestcombo"));
		// Both best markers show because 1260 beats 100 and 60 beats 10.
		Assert.True(game.score_best.activeSelf);
		Assert.True(game.combo_best.activeSelf);
		// The run adds 13 gold to the 5 stored, and the time is stored as 2 × 60 + 15 = 135
		// seconds.
		Assert.Equal(18, PlayerPrefs.GetInt("gold"));
		Assert.Equal(135, PlayerPrefs.GetFloat("achieve_time"));
		Host.Step();
		Assert.Equal("1260", Text("UI Root/UI - GameOver/score/Label"));
		Assert.Equal("60", Text("UI Root/UI - GameOver/combo/Label"));
		Assert.Equal("2:15", Text("UI Root/UI - GameOver/time/Label"));
		// A tap mid-count only moves the counter on; after one second the gold label reads between
		// 1 and 12 and no level loads.
		Input.Tap(new Vector3(400, 240));
		Run(1);
		Assert.InRange(int.Parse(Text("UI Root/UI - GameOver/gold/Label")), 1, 12);
		Assert.Null(Application.loadedLevelName);
		Run(1.1f);
		// The counter reaches the full 13 about two seconds in, and the banner is then showing.
		Assert.Equal("13", Text("UI Root/UI - GameOver/gold/Label"));
		Assert.True(Scene.Get<AdMobBanner>("UI Root/UI - GameOver").showing);
		// A tap at a tenth of the screen height does not leave the screen, while a tap at the
		// centre loads the "loading" level.
		Input.Tap(new Vector3(400, 0.1f * Screen.height));
		Host.Step();
		Assert.Null(Application.loadedLevelName);
		Input.Tap(new Vector3(400, 240));
		Host.Step();
		Assert.Equal("loading", Application.loadedLevelName);
	}

	[Fact]
	public void TheCameraShakesAndComesBack () {
		Transform cam = Scene.Get("Main Camera").transform;
		Until(() => cam.position.x != 0 || cam.position.y != 0, 2);
		// The shake starts at or after one second, keeps the camera within 0.2 of the origin and
		// ends at the origin 0.6 s later.
		Assert.True(Time.time >= 1);
		Assert.InRange(cam.position.x, -0.2f, 0.2f);
		Assert.InRange(cam.position.y, -0.2f, 0.2f);
		Run(0.6f);
		Assert.Equal(Vector3.zero, cam.position);
	}

	// The keyboard controller on an Alchemist, beside the scene's heroes.
	static Movement Alchemist () {
		// takeDamage reads a child named "hp_bar" holding a slider and a sprite, so the bar is
		// built with that shape.
		GameObject bar = new GameObject("HP Bar");
		GameObject hpBar = new GameObject("hp_bar");
		hpBar.transform.parent = bar.transform;
		hpBar.AddComponent<UISlider>();
		hpBar.AddComponent<UISprite>();
		GameObject alchemist = new GameObject("Alchemist");
		alchemist.transform.position = new Vector3(6, -3.5f);
		new GameObject("groundCheck").transform.parent = alchemist.transform;
		// The ground check sits 0.6 below the hero's centre.
		alchemist.transform.Find("groundCheck").localPosition = new Vector3(0, -0.6f);
		alchemist.AddComponent<Rigidbody2D>();
		alchemist.AddComponent<BoxCollider2D>();
		alchemist.AddComponent<CircleCollider2D>();
		alchemist.AddComponent<Animator>();
		Movement move = alchemist.AddComponent<Movement>();
		move.hpBar = bar;
		move.jumpForce = 300;
		move.doubleJumpForce = 200;
		// A short run lets the hero settle before the tests act.
		Run(0.2f);
		return move;
	}

	[Fact]
	public void TheKeyboardMovesJumpsTwiceBlinksAndSpeedsUp () {
		Movement move = Alchemist();
		Rigidbody2D body = move.rigidbody2D;
		Input.SetAxis("Horizontal", -1);
		Run(0.5f);
		Assert.True(move.transform.position.x < 6);
		Assert.False(move.facingRight);
		Input.SetAxis("Horizontal", 0);
		Run(1);
		// At half speed every other frame runs no physics step; the presses fall on those frames.
		Time.timeScale = 0.5f;
		Input.Press("Jump");
		Host.Step();
		Host.Step();
		float up = body.velocity.y;
		Assert.True(up > 5);
		Input.Press("Jump");
		Host.Step();
		Host.Step();
		// The second jump press in the air adds more than 3 to the upward speed, so a double jump
		// works.
		Assert.True(body.velocity.y > up + 3);
		Time.timeScale = 1;
		Until(() => move.grounded, 5);
		Input.Press("Fire1");
		Host.Step();
		Host.Step();
		// Blinking disables the box collider and gravity until enableCollider puts them back.
		Assert.False(move.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(0, body.gravityScale);
		float x = move.transform.position.x;
		move.Blink();
		move.enableCollider();
		// The hero faces left after the earlier move, so the blink carries it 4 units to the left.
		Assert.Equal(x - 4, move.transform.position.x, 3);
		Assert.Equal(1, body.gravityScale);
		Assert.True(move.GetComponent<CircleCollider2D>().enabled);
		Input.Press("Fire2");
		Host.Step();
		// The speed boost doubles max speed from 5 to 10 and halves time for about five seconds.
		Assert.Equal(10, move.maxSpeed);
		Assert.Equal(0.5f, Time.timeScale);
		Run(5.1f);
		Assert.Equal(5, move.maxSpeed);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheKeyboardControllersDamageSetsItsBarGreenThenRedThenDown () {
		Movement move = Alchemist();
		Transform hpBar = move.hpBar.transform.Find("hp_bar");
		move.takeDamage(3);
		// Three damage leaves the bar at 0.7, so full health here is 10; the sprite stays green on
		// the 0–255 scale.
		Assert.Equal(0.7f, hpBar.GetComponent<UISlider>().value, 3);
		Assert.Equal(255, hpBar.GetComponent<UISprite>().color.g);
		move.takeDamage(3);
		// At 0.4 the bar turns red.
		Assert.Equal(255, hpBar.GetComponent<UISprite>().color.r);
		Assert.Equal(0, hpBar.GetComponent<UISprite>().color.g);
		move.takeDamage(5);
		// Damage past zero disables the box collider and gravity, as the blink does.
		Assert.False(move.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(0, move.rigidbody2D.gravityScale);
	}
}
