using System;
using UnityEngine;
using Pathfinding;

namespace Example {
	/// <summary>
	/// Builds, in code, each scene and prefab the scripts name, from the game's own classes. Engine
	/// scenes are not written; art is a blank placeholder.
	/// </summary>
	public static partial class Scenes {
		public static void Register() {
			Engine.RegisterScene("StartScene", StartScene);
			Engine.RegisterScene("Credits", Credits);
			RegisterWorld();
			RegisterCombat();
			Engine.RegisterPrefab("preGameState", g => { g.tag = "GameState"; g.Add<scrGameState>(); g.Add<scrLayerManager>(); });
			Engine.RegisterPrefab("preSoundHandler", g => { g.Add<AudioSource>(); g.Add<scrSoundHandler>(); });
		}

		// ---- building blocks ----

		/// <summary>A new object at (x, y) from its parent's position (or the world's origin).</summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) {
			GameObject g = new GameObject(name);
			Vector3 origin = parent == null ? Vector3.zero : parent.transform.position;
			g.transform.position = origin + new Vector3(x, y);
			if (parent != null) g.transform.parent = parent.transform;
			return g;
		}

		public static T Add<T>(this GameObject g, Action<T> set = null) where T : Component, new() {
			T c = g.AddComponent<T>();
			set?.Invoke(c);
			return c;
		}

		public static GameObject With<T>(this GameObject g, Action<T> set = null) where T : Component, new() {
			g.Add(set);
			return g;
		}

		static SpriteRenderer Hidden(SpriteRenderer sr) { sr.enabled = false; return sr; }

		static GameObject Text(string name, GameObject parent, string text = "", float x = 0, float y = 0) =>
			Obj(name, parent, x, y).With<TextMesh>(t => t.text = text);

		/// <summary>The shared game state maker and, when none plays yet, the music player it keeps.</summary>
		static void GameStateAndMusic() {
			Obj("game state creator").Add<scrGameStateCreator>();
			if (UnityEngine.Object.FindObjectOfType<grumbleAMP>() == null) Obj("music").Add<grumbleAMP>();
		}

		/// <summary>The main camera with its children: 0 dialog box, 1 pause menu, 2 binocular black, 3 screen cover.</summary>
		static GameObject CameraRig(int minX, int maxX, int minY, int maxY) {
			GameObject cam = Obj("main camera");
			cam.tag = "MainCamera";
			cam.Add<Camera>();
			cam.Add<scrCameraMovement>(c => { c.minX = minX; c.maxX = maxX; c.minY = minY; c.maxY = maxY; });
			cam.Add<scrCameraShader>();
			DialogBox(cam);
			PauseMenu(cam);
			Hidden(Obj("binocular black", cam).Add<SpriteRenderer>());
			Hidden(Obj("screen cover", cam).Add<SpriteRenderer>());
			Obj("music volume", cam).Add<scrMusicVolumeHandler>();
			return cam;
		}

		/// <summary>scrDialogHandler's five children: name box, bubble, game box (text, fade), arrow, question marker.</summary>
		static void DialogBox(GameObject cam) {
			GameObject box = Obj("dialog box", cam, 0, -100).With<scrDialogHandler>().With<scrAIDialogHandler>();
			GameObject nameBox = Obj("name box", box);
			Hidden(nameBox.Add<SpriteRenderer>());
			Text("speaker", nameBox);
			GameObject bubble = Obj("bubble", box);
			Hidden(bubble.Add<SpriteRenderer>());
			Text("dialog", bubble);
			GameObject gameBox = Obj("game box", box, 0, 150);
			Hidden(gameBox.Add<SpriteRenderer>());
			Text("game", gameBox);
			Hidden(Obj("screen fade", gameBox).Add<SpriteRenderer>());
			Hidden(Obj("continue arrow", box).Add<SpriteRenderer>());
			Hidden(Obj("question marker", box).Add<SpriteRenderer>());
		}

		/// <summary>scrPauseMenu: the full menu (stats, glove, tabs and nine slots, info, selector, item box, name, enemies) and the simple one.</summary>
		static void PauseMenu(GameObject cam) {
			GameObject menu = Obj("pause menu", cam).With<scrPauseMenu>();
			GameObject full = Obj("menu", menu);
			Text("stats", full);
			Text("glove", full);
			GameObject items = Obj("items", full);
			Text("bread tab", items, "BREAD");
			Text("gloves tab", items, "GLOVES");
			Text("CDs tab", items, "CDs");
			for (int i = 0; i < 9; i++) Hidden(Obj("slot " + i, items, -40 + 40 * (i % 3), -40 * (i / 3)).Add<SpriteRenderer>());
			Text("item info", full);
			Obj("selector", full).Add<SpriteRenderer>();
			GameObject itemBox = Obj("item box", full);
			Text("item action", Obj("item box frame", itemBox).With<SpriteRenderer>());
			Obj("frame", full).Add<SpriteRenderer>();
			Obj("portrait", full).Add<SpriteRenderer>();
			Text("name", full);
			GameObject enemies = Obj("enemies", full);
			for (int i = 0; i < 5; i++) Hidden(Obj("enemy " + i, enemies).Add<SpriteRenderer>());
			full.SetActive(false);
			GameObject simple = Obj("simple menu", menu);
			Text("paused", simple, "PAUSED");
			simple.SetActive(false);
		}

		/// <summary>The hero, with what scrPlayerMovement, the AI and the layers look up.</summary>
		static GameObject Player(float x, float y) {
			GameObject p = Obj("Aidan", null, x, y);
			p.tag = "Player";
			p.Add<SpriteRenderer>(s => s.sortingLayerName = "Normal");
			p.Add<Rigidbody2D>();
			p.Add<Animator>();
			p.Add<PolygonCollider2D>(c => c.points = new[] { new Vector2(-6, -14), new Vector2(6, -14), new Vector2(6, -6), new Vector2(-6, -6) });
			p.Add<CircleCollider2D>(c => { c.radius = 6; c.offset = new Vector2(0, -10); });
			p.Add<Seeker>();
			p.Add<scrPlayerMovement>();
			return p;
		}

		// ---- scenes ----

		static void StartScene() {
			GameStateAndMusic();
			CameraRig(0, 0, 0, 0);
			GameObject intro = Obj("intro screen").With<scrIntroScreenDialog>();
			Obj("marker", intro, -70, -76).Add<SpriteRenderer>();
			string[] options = { "New Game", "Load Game", "Credits", "Town, later on" };
			for (int i = 0; i < options.Length; i++) Text("option " + (i + 1), intro, options[i], -50, -70 - 32 * i);
		}

		static void Credits() {
			GameStateAndMusic();
			CameraRig(0, 0, 0, 0);
			Obj("credits").Add<scrCredits>();
		}
	}
}
