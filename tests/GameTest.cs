using System;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes into the engine's one static world, with a save folder of its own.</summary>
public abstract class GameTest : IDisposable {
	protected readonly StringWriter screen = new StringWriter();
	protected readonly Driver driver;
	readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());

	protected GameTest() {
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
		UnityEngine.Random.generator = new System.Random(1);
		driver = new Driver(screen);
	}

	protected static scrGameState gs => UnityEngine.Object.FindObjectOfType<scrGameState>();
	protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static string SavePath => Path.Combine(Application.persistentDataPath, "theSecondMindSave.xml");

	protected void Start(string scene) => driver.Start(scene);
	protected void Keys(params string[] lines) { foreach (string line in lines) driver.Run(line); }

	/// <summary>Runs frames until the condition holds; fails after the given number.</summary>
	protected void WaitFor(Func<bool> condition, int frames = 3000) {
		for (int i = 0; i < frames; i++) {
			if (condition()) return;
			driver.Wait(1);
		}
		Assert.Fail("condition not reached\n" + screen);
	}

	public void Dispose() {
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
		Assert.Empty(Engine.errors);
	}
}
