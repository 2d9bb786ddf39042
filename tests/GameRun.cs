using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test is a new run of the game, played with example/'s commands
public abstract class GameRun {

	static GameRun () { Scenes.Register(); }

	protected GameRun () { Host.Reset(); }

	protected static void Run (params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	// from the first scene, as the player starts the game
	protected static void Play (string scene) {
		Run("load start", "wait 0.1");
		if (scene != Host.SceneName) Run("load " + scene, "wait 0.1");
	}

	protected static GameObject Obj (string name) {
		return Host.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).First();
	}

	protected static bool Active (string name) { return Obj(name).activeInHierarchy; }

	protected static string Money () { return Obj("Money").GetComponent<Text>().text; }

	protected static int Shown (string printed) { return Host.Log.Count(line => line.StartsWith(printed)); }
}
