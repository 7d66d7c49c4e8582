using System;
using System.IO;
using System.Linq;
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
	/// <summary>The save file, as the one file in the save folder.</summary>
	protected static string SavePath => Directory.GetFiles(Application.persistentDataPath).Single();

	protected static GameObject Hero => GameObject.FindGameObjectWithTag("Player");
	protected static scrDialogHandler Dialog => Find<scrDialogHandler>();
	static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;

	protected static T Named<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected void Start(string scene) => driver.Start(scene);

	/// <summary>
	/// Starts at the start screen, prepares the state (the story told to its end unless the test says
	/// otherwise), then loads the scene as the game does.
	/// </summary>
	protected void Enter(string scene, Action<scrGameState.GameState> prepare = null, float x = 0, float y = 0) {
		Start("StartScene");
		gs.state.levelPlayed = scene;
		gs.state.lastCutsceneFinished = 18;
		if (x != 0 || y != 0) gs.state.roomStartLoc = new Vector2(x, y);
		prepare?.Invoke(gs.state);
		SceneManager.LoadScene(scene);
		driver.Wait(62);
	}

	/// <summary>Waits for a scene to load and for its fade-in, during which everything is paused.</summary>
	protected void Arrive(string scene) {
		WaitFor(() => Scene == scene);
		driver.Wait(62);
	}

	/// <summary>A generator whose first draw passes the test.</summary>
	protected static System.Random Seed(Func<System.Random, bool> firstDraw) {
		for (int seed = 0; ; seed++)
			if (firstDraw(new System.Random(seed))) return new System.Random(seed);
	}

	/// <summary>Starts a fight as area8's first overworld enemy does; group 3 of type 0 is two scorpions.</summary>
	protected void Fight(int enemyType, int group = 0, Action<scrGameState.GameState> prepare = null) {
		Enter("area8", prepare);
		FightFromHere(enemyType, group);
	}

	/// <summary>Starts that fight from the state the game holds now, returning to area8.</summary>
	protected void FightFromHere(int enemyType, int group) {
		gs.state.roomStartLoc = new Vector2(-100, -150);
		gs.levelAfterCombat = "area8";
		gs.combatEnemyType = enemyType;
		gs.combatEnemyID = 0;
		gs.inBossBattle = scrTextList.isBossEnemy(enemyType);
		SceneManager.LoadScene("CombatScene");
		WaitFor(() => Scene == "CombatScene");
		// On the fight's first frame the AI picks a goal among one (four draws), then the fight picks the group.
		UnityEngine.Random.generator = Seed(r => {
			for (int i = 0; i < 4; i++) r.Next(0, 1);
			return r.Next(0, enemyType == 0 ? 4 : 1) == group;
		});
		driver.Wait(62);
	}

	/// <summary>Puts the hero somewhere and lets the physics notice it.</summary>
	protected void PlaceHero(float x, float y) {
		Hero.transform.position = new Vector3(x, y);
		Keys("wait 3");
	}

	/// <summary>Reads a dialog to its end with l, answering its questions with the given choices in turn (then the first).</summary>
	protected void ReadDialog(params int[] answers) {
		int next = 0;
		driver.Wait(1);
		for (int i = 0; i < 20000 && Dialog.isCurrentlyInDialog(); i++) {
			if (Shown("question marker")) {
				for (int s = 0; s < (next < answers.Length ? answers[next] : 0); s++) Keys("s");
				next++;
				Keys("l");
			} else if (Shown("continue arrow")) Keys("l");
			else driver.Wait(1);
		}
		Assert.False(Dialog.isCurrentlyInDialog(), "dialog still running\n" + screen);
	}
	protected void Keys(params string[] lines) { foreach (string line in lines) driver.Run(line); }

	/// <summary>Runs frames until the condition holds; fails after the given number.</summary>
	protected void WaitFor(Func<bool> condition, int frames = 3000) {
		for (int i = 0; i < frames; i++) {
			if (condition()) {
				Keys("wait 0");
				return;
			}
			driver.Wait(1);
		}
		Assert.Fail("condition not reached\n" + screen);
	}

	/// <summary>Reads every dialog that comes up until the condition holds.</summary>
	protected void ReadDialogsUntil(Func<bool> condition) {
		for (int i = 0; i < 5000 && !condition(); i++) {
			if (Dialog != null && Dialog.isCurrentlyInDialog()) ReadDialog();
			else driver.Wait(1);
		}
		Assert.True(condition(), "condition not reached\n" + screen);
	}

	public void Dispose() {
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
		Assert.Empty(Engine.errors);
	}
}
