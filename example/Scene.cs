// The host's part that the Unity editor's scene file plays: builds in code the objects of the one scene
// that the scripts expect (title and run), with the names, paths, tags, layers and Inspector values
// that they look up. Art is blank: sprites and sounds are empty placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scene {
	static List<GameObject> roots = new List<GameObject>();

	// A root by name, or a path below it; inactive objects and prefabs too.
	public static GameObject Get (string path) {
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject root = roots.Find(r => r.name == parts[0]);
		return parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
	}
	public static T Get<T> (string path) { return Get(path).GetComponent<T>(); }

	// Steps frames for so many seconds of game time.
	public static void Run (float seconds) {
		for (float end = Time.time + seconds; Time.time < end; )
			Host.Step();
	}

	// A tap on the screen where the object stands, for the coming frame.
	public static void Tap (GameObject target) {
		Camera cam = Camera.main;
		float unit = cam.orthographicSize * 2 / Screen.height;
		Vector3 p = target.transform.position - cam.transform.position;
		Input.Tap(new Vector3(p.x / unit + Screen.width / 2f, p.y / unit + Screen.height / 2f));
	}

	// What the Play button does: hides the title, keeps only the selected hero, starts the run.
	public static void Play () {
		UICamera.Click(Get("UI Root/UI - Start/Play"));
		GameObject selected = Get<Manager>("Manager").selected;
		foreach (CharacterStatus hero in Object.FindObjectsOfType<CharacterStatus>())
			hero.gameObject.SetActive(hero.gameObject == selected);
		Get<Game_Manager>("Manager").enabled = true;
		Get("UI Root/UI - Game").SetActive(true);
	}

	public static void Build () {
		roots.Clear();
		int ground = LayerMask.NameToLayer("Ground"), stones = LayerMask.NameToLayer("Stone");
		Physics2D.IgnoreLayerCollision(stones, stones);
		Resources.assets["bigBoom"] = new AudioClip { name = "bigBoom" };

		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraShake>().duration = 0.5f;
		GameObject floor = Make("Ground", null, 0, -4.5f);
		floor.tag = "ground";
		floor.layer = ground;
		floor.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
		foreach (int side in new[] { -1, 1 }) {
			GameObject wall = Make("Wall", null, 9 * side, 0);
			wall.tag = "wall";
			wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 20);
		}
		foreach (string control in new[] { "jmp", "skil" })
			Make(control).AddComponent<VCButtonBase>();
		Make("dpad").AddComponent<VCDPadBase>();
		Make("_AchievementManager").AddComponent<AchievementManager>().type = AchievementManager.AchivmntType.achieve_time;

		// The title: gold, Play, the info panel and the costume shop; the reward window over it.
		GameObject ui = Make("UI Root");
		GameObject start = At(ui, "UI - Start");
		OnClickDoSomething play = At(start, "Play").AddComponent<OnClickDoSomething>();
		play.option = OnClickDoSomething.OnClickOptions.deactivate_panel;
		play.panel = start.AddComponent<UIPanel>();
		GameObject info = At(start, "Info");
		foreach (string stat in new[] { "HP", "DEF", "SPD" }) {
			for (int i = 1; i <= 10; i++)
				At(info, stat + "/" + i).AddComponent<UISprite>();
			At(info, stat + "/btn_Add/Price").AddComponent<UILabel>();
		}
		foreach (string path in new[] { "Name/Label", "Skill/Level", "Skill/Desc", "Skill/Cooldown/current", "Skill/Cooldown/next", "Skill/Cooldown/btn_Add/Price" })
			At(info, path).AddComponent<UILabel>();
		InfoPanel panel = info.AddComponent<InfoPanel>();
		panel.price_hp = Prices(info, 9, 100);
		panel.price_def = Prices(info, 9, 120);
		panel.price_spd = Prices(info, 9, 80);
		panel.price_skill = Prices(info, 4, 300);

		GameObject buyPanel = At(start, "Shop/BuyPanel");
		buyPanel.AddComponent<UIPanel>().alpha = 0;
		GameObject buy = At(buyPanel, "Buy");
		At(buy, "Label").AddComponent<UILabel>();
		buy.AddComponent<UIButton>();
		CostumeBuy costumeBuy = buy.AddComponent<CostumeBuy>();
		SpriteRenderer hat = At(start, "Shop/Preview").AddComponent<SpriteRenderer>();
		for (int i = 1; i <= 3; i++) {
			GameObject item = At(start, "Shop/Hat/" + i);
			At(item, "2D Sprite").AddComponent<UI2DSprite>().sprite2D = new Sprite { name = "hat" + i };
			CostumePreview preview = item.AddComponent<CostumePreview>();
			preview.cosBuyBtn = costumeBuy;
			preview.targetSprite = hat;
			preview.price = 10 * i;
		}
		GameObject window = At(ui, "Reward");
		window.AddComponent<Animation>();
		GameObject choose = At(window, "Choose");
		for (int i = 1; i <= 4; i++) {
			GameObject slot = At(choose, i.ToString());
			slot.AddComponent<UIButton>();
			slot.AddComponent<RewardClick>();
			At(slot, "Sprite").AddComponent<UISprite>();
			At(slot, "Label").AddComponent<UILabel>();
		}
		choose.AddComponent<ChooseReward>();
		// Outside "UI - Game": every hero's PlayerHealth finds it on the title already.
		At(ui, "hurt").AddComponent<UIPlayTween>();

		// The run's UI and the game-over screen, inactive until they are needed.
		GameObject game = At(ui, "UI - Game");
		game.AddComponent<UIPanel>();
		At(game, "Combo").AddComponent<Animation>();
		At(game, "ComboText").AddComponent<Animation>();
		At(game, "Skill/cd").AddComponent<UISprite>();
		Get("UI Root/UI - Game/Skill").AddComponent<SkillButton>();
		At(game, "Jump").AddComponent<JumpButton>();
		game.SetActive(false);
		GameObject over = At(ui, "UI - GameOver");
		foreach (string label in new[] { "score", "combo", "time", "gold" })
			At(over, label + "/Label").AddComponent<UILabel>();
		over.AddComponent<GameOverUI>().banner = over.AddComponent<AdMobBanner>();
		over.SetActive(false);

		Manager manager = Make("Manager").AddComponent<Manager>();
		manager.infoPanel = panel;
		manager.gold_label = At(start, "Gold").AddComponent<UILabel>();
		manager.gameObject.AddComponent<HeroClick>();
		Game_Manager run = manager.gameObject.AddComponent<Game_Manager>();
		run.enabled = false;
		run.UIGame = game;
		run.UIGameOver = over;
		run.score_label = At(game, "Score").AddComponent<UILabel>();
		run.time_label = At(game, "Time").AddComponent<UILabel>();
		run.combo_label = At(game, "Combo").AddComponent<UILabel>();
		run.comboText = At(game, "ComboText").AddComponent<UISprite>();
		run.score_best = At(over, "BestScore");
		run.combo_best = At(over, "BestCombo");
		run.score_best.SetActive(false);
		run.combo_best.SetActive(false);

		UISlider hpBar = At(game, "HP").AddComponent<UISlider>();
		Hero("Knight", -4, 5, 4, 2, hpBar, "Shield", "no damage for ", new float[] { 12, 11, 10, 9, 8 }, new float[] { 3, 3.5f, 4, 4.5f, 5 }).AddComponent<Skill_Knight>();
		Hero("Golem", -2, 7, 5, 1, hpBar, "Smash", "breaks every falling stone", new float[] { 15, 14, 13, 12, 10 }, new float[5]).AddComponent<Skill_Golem>();
		Hero("Princess", 0, 4, 2, 3, hpBar, "Heal", "heals ", new float[] { 10, 9, 8, 7, 6 }, new float[] { 2, 2.5f, 3, 3.5f, 4 }).AddComponent<Skill_Princess>();
		Hero("Wizard", 2, 4, 3, 2, hpBar, "Slow", "time runs at half speed for ", new float[] { 14, 13, 12, 11, 10 }, new float[] { 3, 4, 5, 6, 7 }).AddComponent<Skill_Wizard>();
		Hero("Ninja", 4, 3, 2, 5, hpBar, "Blink", "blinks 4 units ahead", new float[] { 6, 5, 5, 4, 4 }, new float[5]).AddComponent<Skill_Ninja>();

		// The spawners and the dragon, inactive until the run starts them.
		GameObject spawner = Make("Spawner");
		run.spawner = spawner;
		GameObject explosion = Host.Prefab(Make("Explosion"));
		explosion.AddComponent<AnimationEnd>();
		GameObject stone = Host.Prefab(Make("Stone"));
		stone.layer = stones;
		Object_Script falling = stone.AddComponent<Object_Script>();
		falling.score = 10;
		falling.explosion_effect = new[] { explosion };
		stone.AddComponent<Stone_Status>().damage = 0.5f;
		stone.AddComponent<Rigidbody2D>().gravityScale = 0.3f;
		stone.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		SpawnObstacle drop = At(spawner, "Stones", 0, 6).AddComponent<SpawnObstacle>();
		drop.obstacle = new[] { stone };
		drop.spawnDelay = 2;
		drop.halfWidth = 7;
		drop.minRan = 1;
		drop.maxRan = 3;
		GameObject spring = Host.Prefab(Make("Spring"));
		spring.AddComponent<Spring_Script>();
		foreach (direction dir in new[] { direction.left, direction.right }) {
			SpawnLeftRight side = At(spawner, dir == direction.left ? "Left" : "Right", dir == direction.left ? -7.5f : 7.5f, -3.4f).AddComponent<SpawnLeftRight>();
			side.obstacle = new[] { Side("Boar", dir, 3), Side("Mammoth", dir, 2), Side("Bird", dir, 4) };
			side.spring = spring;
			side.spawnDelay = 5;
			side.spawnRateMin = 6;
			side.spawnRateMax = 12;
		}
		Dragon_script dragon = At(spawner, "Dragon", 7, -1).AddComponent<Dragon_script>();
		dragon.dps = 0.1f;
		dragon.chin = At(dragon.gameObject, "Chin");
		dragon.fire = At(dragon.gameObject, "Fire").AddComponent<ParticleSystem>();
		At(dragon.gameObject, "Fire/1", -1.5f, -3);
		At(dragon.gameObject, "Fire/2", 1.5f, -1.5f);
		spawner.SetActive(false);
	}

	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject g = new GameObject(name);
		if (parent == null)
			roots.Add(g);
		else
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	// The object at path below parent, made with what is missing; a new last one stands at x, y.
	static GameObject At (GameObject parent, string path, float x = 0, float y = 0) {
		foreach (string part in path.Split('/')) {
			Transform t = parent.transform.Find(part);
			parent = t != null ? t.gameObject : Make(part, parent, x, y);
		}
		return parent;
	}

	static PriceDataTable Prices (GameObject info, int count, int step) {
		PriceDataTable table = info.AddComponent<PriceDataTable>();
		table.price = Enumerable.Range(1, count).Select(i => i * step).ToArray();
		return table;
	}

	static GameObject Hero (string name, float x, int hp, int def, int spd, UISlider hpBar, string skill, string desc, float[] cooldown, float[] duration) {
		GameObject hero = Make(name, null, x, -3.5f);
		hero.tag = "player";
		hero.layer = LayerMask.NameToLayer("Player");
		CharacterStatus status = hero.AddComponent<CharacterStatus>();
		status.hp = hp;
		status.def = def;
		status.spd = spd;
		status.max_HP = status.max_DEF = status.max_SPD = 10;
		status.skill_name = skill;
		status.desc = desc;
		status.cooldown = cooldown;
		status.duration = duration;
		hero.AddComponent<PlayerMovement>();
		PlayerHealth health = hero.AddComponent<PlayerHealth>();
		health.hpBar = hpBar;
		health.hurtClip = new[] { new AudioClip { name = "hurt" } };
		hero.AddComponent<Rigidbody2D>().gravityScale = 0;
		hero.AddComponent<BoxCollider2D>();
		hero.AddComponent<Animator>();
		Make("GroundCheck", hero, 0, -0.6f);
		return hero;
	}

	static GameObject Side (string name, direction dir, float speed) {
		GameObject obstacle = Host.Prefab(Make(name));
		ObjectSide_Status status = obstacle.AddComponent<ObjectSide_Status>();
		status.dir = dir;
		status.speed = speed;
		status.damage = 0.3f;
		obstacle.AddComponent<Rigidbody2D>().gravityScale = 0;
		obstacle.AddComponent<BoxCollider2D>();
		return obstacle;
	}
}
