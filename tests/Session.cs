using System;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static world: one at a time, each on a new scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Session {
	protected Session () {
		Host.Reset();
		UnityEngine.Random.seed = 3;
		Scene.Build();
		Host.Step();
	}

	protected static void Run (float seconds) { Scene.Run(seconds); }
	protected static void Until (Func<bool> done, float seconds = 60) {
		for (float end = Time.time + seconds; !done(); Host.Step())
			Assert.True(Time.time < end, "timed out");
	}

	protected static void Select (string hero) {
		Scene.Tap(Scene.Get(hero));
		Host.Step();
	}
	// Starts the run with the hero, its spawners and dragon silenced unless kept.
	protected static PlayerHealth Play (string hero, params string[] keep) {
		Select(hero);
		Scene.Play();
		Host.Step();
		foreach (string part in new[] { "Stones", "Left", "Right", "Dragon" })
			Scene.Get("Spawner/" + part).SetActive(Array.IndexOf(keep, part) >= 0);
		Run(0.3f);
		return Scene.Get<PlayerHealth>(hero);
	}

	protected static Game_Manager Game () { return Scene.Get<Game_Manager>("Manager"); }
	protected static string Text (string path) { return Scene.Get<UILabel>(path).text; }
	protected static GameObject Drop (float x, float y) {
		return (GameObject)UnityEngine.Object.Instantiate(Scene.Get("Stone"), new Vector3(x, y), Quaternion.identity);
	}
}
