using UnityEngine;

namespace Example {
	/// <summary>The world scenes (House, Town, area8), their pieces and the prefabs they load.</summary>
	public static partial class Scenes {
		static void RegisterWorld() {
			Engine.RegisterScene("House", House);
			Engine.RegisterScene("Town", Town);
			Engine.RegisterScene("area8", Area8);
			Engine.RegisterPrefab("preExclamation", g => Label(g, "!"));
			Engine.RegisterPrefab("preSaveGameBubble", g => Label(g, "SAVE?"));
			Engine.RegisterPrefab("preRedCross", g => Label(g, "+"));
			Engine.RegisterPrefab("preEatBreadBubble", g => { g.Add<SpriteRenderer>(); Text("bubble", g, "EAT?"); });
			Engine.RegisterPrefab("preBread", g => BreadPickup(g, "Yesterday's Bread"));
			Engine.RegisterPrefab("preLearnBubble", g => { Label(g, "learned"); Obj("arrow", g).Add<SpriteRenderer>(); g.Add<scrLearnBubble>(); });
			Engine.RegisterPrefab("preNarratorGlove", g => { g.Add<SpriteRenderer>(); g.Add<scrNarratorHand>(); Text("hand", g, "(the hand)"); });
		}

		/// <summary>A bubble sprite with its meaning written on it.</summary>
		static void Label(GameObject g, string text) {
			g.Add<SpriteRenderer>();
			g.Add<TextMesh>(t => t.text = text);
		}

		/// <summary>Game state, music, camera, the hero, the AI's brain and the pathfinding graph.</summary>
		static GameObject WorldRig(int minX, int maxX, int minY, int maxY, float playerX, float playerY) {
			GameStateAndMusic();
			GameObject cam = CameraRig(minX, maxX, minY, maxY);
			GameObject hero = Player(playerX, playerY);
			GameObject brain = Obj("AI").With<scrGoalCreator>().With<scrAILogicHandler>().With<scrNavHandler>();
			Text("AI icon", brain, "AI MODE").SetActive(false);
			Obj("pathfinding").Add<AstarPath>();
			return hero;
		}

		/// <summary>A solid box on one of the layers (its sprite's sorting layer tells the layer manager).</summary>
		static GameObject Wall(string name, float x, float y, float width, float height, int layer = 0) {
			GameObject wall = Obj(name, null, x, y);
			wall.Add<SpriteRenderer>(s => s.sortingLayerName = scrLayerManager.normalLayerNames[layer]);
			wall.Add<BoxCollider2D>(c => c.size = new Vector2(width, height));
			return wall;
		}

		static BoxCollider2D Trigger(GameObject g, float width, float height) =>
			g.Add<BoxCollider2D>(c => { c.size = new Vector2(width, height); c.isTrigger = true; });

		/// <summary>Someone to talk to (or a sign): a solid body and a trigger around it.</summary>
		static T Npc<T>(string name, int npcNum, float x, float y) where T : scrDialogInteractable, new() {
			GameObject npc = Wall(name, x, y, 16, 16);
			npc.Add<Animator>();
			Trigger(npc, 40, 40);
			return npc.Add<T>(d => d.npcNum = npcNum);
		}

		static void Chest(float x, float y, int savableIndex, string item) {
			GameObject chest = Obj("chest", null, x, y).With<SpriteRenderer>().With<Animator>();
			Trigger(chest, 32, 32);
			chest.Add<scrChest>(c => { c.savableIndex = savableIndex; c.itemName = item; });
		}

		static void BreadPickup(GameObject g, string bread) {
			g.Add<SpriteRenderer>();
			Trigger(g, 16, 16);
			g.Add<scrBreadPickup>(b => b.breadName = bread);
		}

		/// <summary>A save point with its two "saved" sprites, and its teleport beside it.</summary>
		static void SavePoint(float x, float y, int worldIndex) {
			GameObject point = Obj("save point", null, x, y);
			Trigger(point, 32, 32);
			point.Add<scrSavePoint>(s => s.worldIndex = worldIndex);
			Obj("saved 1", point, -8, 16).Add<SpriteRenderer>(s => s.color = new Color(1, 1, 1, 0));
			Obj("saved 2", point, 8, 16).Add<SpriteRenderer>(s => s.color = new Color(1, 1, 1, 0));
			GameObject teleport = Obj("teleport", null, x + 48, y);
			Trigger(teleport, 32, 32);
			teleport.Add<scrSavePointTeleport>();
			GameObject menu = Obj("teleport menu", teleport);
			GameObject box = Obj("teleport box", menu).With<SpriteRenderer>();
			Text("save points", box);
			Obj("pointer", box).Add<SpriteRenderer>();
			menu.SetActive(false);
		}

		static scrMoveBetweenRooms Door(string name, float x, float y, string level, Vector2 location, int direction, bool onTouch) {
			GameObject door = Obj(name, null, x, y);
			Trigger(door, 32, 16);
			return door.Add<scrMoveBetweenRooms>(m => {
				m.levelToLoad = level; m.location = location; m.outputDirection = direction; m.enterOnTrigger = onTouch;
			});
		}

		// ---- scenes ----

		/// <summary>Aidan's house: a room of 640 by 320 with a bed, a save point, a chest, stairs and the door out.</summary>
		static void House() {
			WorldRig(160, 480, -240, -80, 320, -56);
			for (int layer = 0; layer < 2; layer++) { // the loft has walls of its own
				Wall("north wall", 320, 8, 640, 16, layer);
				Wall("south wall left", 144, -328, 288, 16, layer);
				Wall("south wall right", 496, -328, 288, 16, layer);
				Wall("west wall", -8, -160, 16, 320, layer);
				Wall("east wall", 648, -160, 16, 320, layer);
			}
			Wall("loft rail", 560, -120, 96, 8, 1);
			GameObject bed = Obj("bed", null, 96, -64);
			Trigger(bed, 48, 48);
			bed.Add<scrBedHeal>();
			SavePoint(512, -64, 0);
			Chest(160, -240, 0, "Plain Old Bread");
			Obj("stairs", null, 560, -200).With<scrChangeLayer>().Add<BoxCollider2D>(c => { c.size = new Vector2(32, 16); c.isTrigger = true; });
			HouseStory(Door("front door", 320, -310, "Town", new Vector2(-512, 350), 180, true));
		}

		/// <summary>The town: the house's door, townsfolk, the bakery, Wendell, signs and chests.</summary>
		static void Town() {
			WorldRig(-800, 1200, -600, 1300, -512, 350);
			scrMoveBetweenRooms houseDoor = Door("house door", -512, 400, "House", new Vector2(320, -280), 0, false);
			Npc<scrDialogInteractable>("Deron", 1, -400, 350);
			Npc<scrDialogInteractable>("Jane", 3, -400, 250);
			Npc<scrDialogInteractable>("Hagan", 8, -300, 250);
			GameObject maria = Npc<scrDialogInteractable>("Maria", 11, -200, 250).gameObject;
			Npc<scrDialogInteractable>("town sign", 30, -600, 300);
			Npc<scrDialogInteractable>("mountain sign", 31, 0, 500);
			Npc<scrBakerDialogInteractable>("Gus", 9, 200, 200);
			Npc<scrBakerDialogInteractable>("Tatiana", 16, 300, 200);
			GameObject ryker = Npc<scrBakerDialogInteractable>("Ryker", 26, 400, 200).gameObject;
			Npc<scrWendellDialogInteractable>("Wendell", 29, -300, 100);
			Chest(-600, 100, 1, "50");
			Chest(-650, 100, 2, "Red Hot Beets");
			Chest(-700, 100, 3, "Claws of Justice");
			Wall("river", 0, -300, 1600, 32);
			TownStory(houseDoor, ryker, maria);
		}

		static void Block(string color, float x, float y, int id, bool ai) {
			GameObject block = Obj((ai ? "AI " : "") + "block " + color, null, x, y).With<SpriteRenderer>().With<Rigidbody2D>();
			block.Add<BoxCollider2D>(c => c.size = new Vector2(32, 16));
			block.Add<scrMovableBlock>(b => { b.colorChar = color; b.blockID = id; b.isAIBlock = ai; });
		}

		static void Switch(string color, float x, float y, bool ai) {
			GameObject sw = Obj((ai ? "AI " : "") + "switch " + color, null, x, y).With<SpriteRenderer>();
			Trigger(sw, 16, 8);
			sw.Add<scrSwitch>(s => { s.colorChar = color; s.isAISwitch = ai; });
		}

		static void Gate(string name, float x, float y, float width, bool ai) {
			GameObject gate = Obj(name, null, x, y).With<scrGate>(g => g.isAIGate = ai);
			Wall(name + " bars", x, y, width, 16).transform.parent = gate.transform;
		}

		/// <summary>
		/// The mountain area: a switch puzzle solved by hand (whose pushes are learned), its copy in an
		/// AI zone that the hero solves from what was learned, binoculars, an escalator, an enemy, the
		/// boss, bread on the ground and the save point with world index 1.
		/// </summary>
		static void Area8() {
			WorldRig(-400, 450, -400, 1600, 0, -160);
			Obj("AI zone effect", GameObject.Find("main camera")).With<SpriteRenderer>().Add<scrAIZoneEffect>();
			Area8Story();
			SavePoint(-300, -160, 1);
			OverworldEnemy<scrEnterCombat>("scorpion", 300, -300, 0, 0);
			// the boss room that cutscene 14 shows; IDs 1 to 3 are cutscene 7's
			OverworldEnemy<scrBossOverworld>("boss scorpion", 400, 1546, 1, 4).dontMove = true;
			BreadPickup(Obj("bread", null, -150, -250), "Plain Old Bread");
			BreadPickup(Obj("bread", null, -150, -300), "White Bread");
			GameObject binoculars = Wall("binoculars", 0, -224, 16, 16);
			Trigger(binoculars, 40, 40);
			binoculars.Add<scrBinocularTrigger>();
			// the puzzle by hand: coloured blocks and a plain one, each one push below its switch; the
			// coloured pushes teach the AI zone, yellow then green removes the wall
			string[] colors = { "?", "R", "B", "Y", "G" };
			for (int i = 0; i < colors.Length; i++) Switch(colors[i], -352 + 64 * i, 16, false);
			for (int i = 0; i < colors.Length; i++) Block(colors[i], -352 + 64 * i, 0, i, false);
			Wall("rock", -392, 0, 16, 16);
			Gate("gate", -224, 96, 320, false);
			Obj("wall", null, -224, 150).With<SpriteRenderer>().With<BoxCollider2D>(c => c.size = new Vector2(320, 16))
				.Add<scrSPHWallRemover>(w => { w.numPuzzle = 0; w.correctSequence = "YG"; });
			Obj("banner", null, -224, 200).With<SpriteRenderer>().With<scrOneTimeAutoDepth>().Add<scrSwitchBannerCreator>();
			Obj("escalator", null, -32, -96).With<scrEscalator>().Add<BoxCollider2D>(c => { c.size = new Vector2(32, 32); c.isTrigger = true; });
			// the same puzzle in an AI zone, with a block of each colour taught: its finisher waits
			// behind the AI gate, which the red and blue switches open
			Switch("R", 64, 16, true);
			Switch("B", 128, 16, true);
			string[] taught = { "R", "B", "Y", "G" };
			for (int i = 0; i < taught.Length; i++) Block(taught[i], 64 + 64 * i, 0, 5 + i, true);
			Gate("AI gate", 96, 96, 96, true);
			Wall("zone wall west", 40, 152, 16, 96);
			Wall("zone wall east", 152, 152, 16, 96);
			Wall("zone wall north", 96, 208, 128, 16);
			GameObject zone = Obj("AI zone", null, 96, -64);
			Trigger(zone, 64, 16);
			zone.Add<scrAIZoneStarter>(z => z.AIPuzzleNum = 0);
			GameObject restart = Obj("AI zone restart", zone, 0, -40).With<SpriteRenderer>();
			Trigger(restart, 16, 16);
			restart.Add<scrAIZoneRestarter>();
			GameObject finish = Obj("AI zone finish", zone, 0, 216).With<SpriteRenderer>();
			Trigger(finish, 16, 16);
			finish.Add<scrAIZoneFinisher>();
		}
	}
}
