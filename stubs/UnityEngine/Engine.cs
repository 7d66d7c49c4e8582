// Plain stand-in for the game engine's frame loop, scenes, prefabs, input, time and resources
// (not a rebuild), plus the small host interface the example and the tests drive it with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>The host's side: scene and prefab builders by name, frames with keys, and a reset.</summary>
	public static class Engine {
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		internal static string activeScene = string.Empty, pendingScene;
		/// <summary>Every sound played, by clip name, in order.</summary>
		public static readonly List<string> soundsPlayed = new List<string>();
		/// <summary>Every exception a script threw, in order.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		/// <summary>The builder fills an empty root object; the template is made on its first load.</summary>
		public static void RegisterPrefab(string path, Action<GameObject> build) { prefabs[path] = build; }

		internal static GameObject Template(string path) {
			if (!templates.TryGetValue(path, out GameObject root) && prefabs.TryGetValue(path, out var build)) {
				bool wasBuilding = World.building;
				World.building = true;
				root = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { template = true };
				build(root);
				World.building = wasBuilding;
				templates[path] = root;
			}
			return root;
		}

		/// <summary>Loads a scene at once, as the engine does at start-up.</summary>
		public static void Start(string sceneName) { Load(sceneName, false); }

		/// <summary>Runs one frame: keys in <paramref name="down"/> go down now, those in <paramref name="held"/> stay held.</summary>
		public static void Frame(IEnumerable<string> down, IEnumerable<string> held) {
			Input.SetFrame(down, held);
			foreach (Behaviour b in World.Live<Behaviour>().Where(b => b.enabled && !b.started).ToList())
				if (!b.destroyed && b.isActiveAndEnabled && !b.started) { b.started = true; World.Send(b, "Start"); }
			Physics2D.Step();
			foreach (Behaviour b in World.Live<Behaviour>().ToList())
				if (!b.destroyed && b.started && b.isActiveAndEnabled) World.Send(b, "Update");
			World.FlushDestroyed();
			if (pendingScene != null) Load(pendingScene, true);
		}

		static void Load(string name, bool sendLoaded) {
			pendingScene = null;
			if (!scenes.ContainsKey(name)) {
				Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build.");
				return;
			}
			foreach (GameObject g in World.objects.Where(g => g.transform.parent == null && !g.kept && !g.template).ToList())
				Object.Destroy(g);
			World.FlushDestroyed();
			activeScene = name;
			World.building = true;
			scenes[name]();
			World.building = false;
			World.AwakeAll(World.objects.Where(g => !g.template));
			if (sendLoaded)
				foreach (Component c in World.Live<Component>().ToList()) World.Send(c, "OnLevelWasLoaded", 0);
		}

		/// <summary>Destroys every object, kept ones included, and clears input, sounds and the scene.</summary>
		public static void Reset() {
			foreach (GameObject g in World.objects.Where(g => g.transform.parent == null && !g.template).ToList()) Object.Destroy(g);
			World.FlushDestroyed();
			activeScene = string.Empty;
			pendingScene = null;
			soundsPlayed.Clear();
			errors.Clear();
			Input.SetFrame(new string[0], new string[0]);
		}
	}

	public static class Input {
		static HashSet<string> down = new HashSet<string>(), held = new HashSet<string>();
		internal static void SetFrame(IEnumerable<string> d, IEnumerable<string> h) { down = new HashSet<string>(d); held = new HashSet<string>(h); }
		public static bool GetKey(string key) => held.Contains(key);
		public static bool GetKeyDown(string key) => down.Contains(key);
		public static void ResetInputAxes() { down.Clear(); held.Clear(); }
	}

	public static class Time {
		public static float deltaTime { get; set; } = 1f / 60f;
	}

	public static class Application {
		/// <summary>The save folder: PERSISTENT_DATA_PATH when set, else a folder in the user's data.</summary>
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-saves");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		public static int targetFrameRate;
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Resources {
		static readonly Dictionary<string, Type> artFolders = new Dictionary<string, Type> {
			{ "Shaders/", typeof(Shader) }, { "Materials/", typeof(Material) }, { "PauseMenuItems/", typeof(Sprite) }, { "Sounds/", typeof(AudioClip) } };

		/// <summary>A registered prefab's template, or a blank placeholder for art; null for anything else.</summary>
		public static Object Load(string path) {
			Object found = Engine.Template(path);
			if (found != null) return found;
			Type art = artFolders.Where(f => path.StartsWith(f.Key)).Select(f => f.Value).FirstOrDefault();
			return art == null ? null : Placeholder(art, path);
		}
		public static T Load<T>(string path) where T : Object => Load(path) as T ?? (T)Placeholder(typeof(T), path);
		static Object Placeholder(Type type, string path) {
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = path;
			return blank;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string name) { Engine.pendingScene = name; }
	}
}
