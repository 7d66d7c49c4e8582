using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example {
	/// <summary>
	/// The host: `dotnet run --project example [-- SceneName]` loads the scene, then reads lines of
	/// keys from standard input and prints what changed on the screen after each line.
	/// </summary>
	public static class Program {
		public static void Main(string[] args) {
			Driver driver = new Driver(Console.Out);
			driver.Start(args.Length > 0 ? args[0] : "StartScene");
			string line;
			while ((line = Console.ReadLine()) != null) driver.Run(line);
		}
	}

	/// <summary>Runs frames with keys and prints the screen as text: scene, camera, player, texts, sounds, music.</summary>
	public class Driver {
		readonly TextWriter output;
		/// <summary>Each shown text, whether it was printed, and for how many frames it stood still (typing adds a letter every other frame).</summary>
		readonly Dictionary<TextMesh, (string text, bool printed, int still)> texts = new Dictionary<TextMesh, (string, bool, int)>();
		string scene, music, camera, player, lastLine;
		int soundsSeen, repeats;

		public Driver(TextWriter output) { this.output = output; }

		public void Start(string sceneName) {
			Scenes.Register();
			Engine.Reset();
			texts.Clear();
			soundsSeen = 0;
			scene = music = camera = player = null;
			Engine.Start(sceneName);
			scrGameState gameState = UnityEngine.Object.FindObjectOfType<scrGameState>();
			if (sceneName != "StartScene" && gameState != null) gameState.state.levelPlayed = sceneName; // as a door sets it
			Observe();
			Flush();
		}

		/// <summary>One input line: keys for one frame, `hold KEYS N`, `wait N`, empty for one frame, `#` a comment.</summary>
		public void Run(string line) {
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (line.TrimStart().StartsWith("#")) return;
			if (words.Length >= 2 && words[0] == "hold") Hold(int.Parse(words.Last()), words.Skip(1).Take(words.Length - 2).ToArray());
			else if (words.Length == 2 && words[0] == "wait") Wait(int.Parse(words[1]));
			else Press(words);
			Flush();
		}

		public void Press(params string[] keys) { Engine.Frame(keys, keys); Observe(); }
		public void Hold(int frames, params string[] keys) {
			for (int i = 0; i < frames; i++) { Engine.Frame(i == 0 ? keys : new string[0], keys); Observe(); }
		}
		public void Wait(int frames) {
			for (int i = 0; i < frames; i++) { Engine.Frame(new string[0], new string[0]); Observe(); }
		}

		void Observe() {
			for (; soundsSeen < Engine.soundsPlayed.Count; soundsSeen++) Emit("sound: " + Engine.soundsPlayed[soundsSeen]);
			string now = SceneManager.GetActiveScene().name;
			if (now != scene) { scene = now; Emit("scene: " + scene); }
			HashSet<TextMesh> shown = new HashSet<TextMesh>(UnityEngine.Object.FindObjectsOfType<TextMesh>());
			foreach (TextMesh gone in texts.Keys.Where(m => !shown.Contains(m)).ToList()) {
				if (!texts[gone].printed && texts[gone].text != string.Empty) Emit(gone.name + ": " + texts[gone].text);
				texts.Remove(gone);
			}
			foreach (TextMesh mesh in shown) {
				texts.TryGetValue(mesh, out var seen);
				if (mesh.text == (seen.text ?? string.Empty)) {
					if (seen.text != null) texts[mesh] = (seen.text, seen.printed, seen.still + 1);
					continue;
				}
				if (seen.text != null && !seen.printed && seen.text != string.Empty && !mesh.text.StartsWith(seen.text))
					Emit(mesh.name + ": " + seen.text);
				texts[mesh] = (mesh.text, false, 0);
			}
			grumbleAMP amp = UnityEngine.Object.FindObjectOfType<grumbleAMP>();
			string nowMusic = amp == null ? null : !amp.isPlaying() ? "music: stopped"
				: $"music: song {amp.getCurrentSongNumber()}, layer {amp.getCurrentLayerNumber()}, volume {amp.getGlobalVolume()}";
			if (nowMusic != null && nowMusic != music) { music = nowMusic; Emit(music); }
		}

		void Flush() {
			foreach (TextMesh mesh in texts.Keys.ToList()) {
				var seen = texts[mesh];
				if (seen.still < 2) continue;
				if (!seen.printed && seen.text != string.Empty) Emit(mesh.name + ": " + seen.text);
				texts[mesh] = (seen.text, true, seen.still);
			}
			Camera cam = UnityEngine.Object.FindObjectOfType<Camera>();
			GameObject hero = GameObject.FindGameObjectWithTag("Player");
			if (cam != null && Where(cam.transform) != camera) Emit("camera: " + (camera = Where(cam.transform)));
			if (hero != null && Where(hero.transform) != player) Emit("player: " + (player = Where(hero.transform)));
			Emit(null);
			output.Flush();
		}

		static string Where(Transform t) => $"({Mathf.RoundToInt(t.position.x)}, {Mathf.RoundToInt(t.position.y)})";

		/// <summary>Writes a line; the same line again is counted instead of repeated.</summary>
		void Emit(string line) {
			if (line != null && line == lastLine) { repeats++; return; }
			if (lastLine != null) output.WriteLine(repeats > 0 ? $"{lastLine} (x{repeats + 1})" : lastLine);
			lastLine = line;
			repeats = 0;
		}
	}
}
