/*
 * Places the story cutscenes into the House, Town and area8 scenes as they are built. Each one is
 * a cutscene component with its number, put on a plain object or on a walker. Scene objects the
 * cutscene needs, such as doors, townsfolk or a wall, are set on its fields.
 */
using UnityEngine;

namespace Example {
	/// <summary>The story cutscenes, each placed in the scene that holds what it refers to.</summary>
	public static partial class Scenes {
		/// <summary>
		/// The number is set in Add's callback, so it is in place before the component is returned.
		/// Callers then set further fields on the returned component, such as doorwayTarget.
		/// </summary>
		static T Cutscene<T>(GameObject g, int number) where T : scrCutscene, new() => g.Add<T>(c => c.cutsceneNum = number);

		/// <summary>A townsperson who walks about in a cutscene.</summary>
		static GameObject Walker(string name, float x, float y) =>
			Obj(name, null, x, y).With<SpriteRenderer>().With<Animator>().With<scrOneTimeAutoDepth>();

		/// <summary>House: 0 at the bed, 1 with Gabrielle by the door.</summary>
		static void HouseStory(scrMoveBetweenRooms door) {
			Cutscene<scrCutscene0>(Obj("cutscene 0", null, 96, -64), 0);
			// The walker's target is the front door object that House made with Door.
			Cutscene<scrCutscene1>(Walker("Gabrielle", 200, -120), 1).doorwayTarget = door.gameObject;
		}

		/// <summary>Town: 2 to 5 with Sarah, Seth, Ryker and Wren, then 17 and 18.</summary>
		static void TownStory(scrMoveBetweenRooms houseDoor, GameObject ryker, GameObject maria) {
			GameObject bed = Obj("Sarah's bed", null, 200, 400);
			GameObject sarah = Npc<scrDialogInteractable>("Sarah", 24, 200, 420).gameObject;
			// Sarah becomes a child of the bed object. Npc has already placed her at (200, 420).
			sarah.transform.parent = bed.transform;
			GameObject gabrielle = Npc<scrDialogInteractable>("Gabrielle", 25, 250, 420).gameObject;
			GameObject seth = Npc<scrDialogInteractable>("Seth", 17, 300, 300).gameObject;
			GameObject wren = Npc<scrDialogInteractable>("Wren", 20, 1180, 1200).gameObject;
			maria.Add<scrOneTimeAutoDepth>();
			GameObject block = Wall("Sarah's door block", 200, 360, 32, 16);
			// The wall starts inactive and is handed to cutscene 18 as its block.
			block.SetActive(false);
			// Cutscenes that need extra fields use Add directly and set cutsceneNum in the same
			// callback.
			Obj("cutscene 2").Add<scrCutscene2>(c => { c.cutsceneNum = 2; c.sarah = sarah; });
			Cutscene<scrCutscene3>(Walker("Gabrielle walking", 960, 64), 3).doorwayTarget = houseDoor.gameObject;
			Obj("cutscene 4").Add<scrCutscene4>(c => { c.cutsceneNum = 4; c.seth = seth; c.ryker = ryker; });
			Obj("magic circle", null, 1100, 1163).With<SpriteRenderer>().With<Animator>()
				.Add<scrCutscene5>(c => { c.cutsceneNum = 5; c.wren = wren; });
			Cutscene<scrCutscene17>(Walker("Gabrielle at the door", -560, 550), 17).doorwayTarget = houseDoor.gameObject;
			Obj("cutscene 18").Add<scrCutscene18>(c => {
				c.cutsceneNum = 18; c.sarah = sarah; c.gabrielle = gabrielle; c.maria = maria; c.block = block;
			});
		}

		/// <summary>area8: 6 (with the trigger the hero walks into), 7 (with its enemies), 9 to 14 and 16.</summary>
		static void Area8Story() {
			GameObject six = Obj("cutscene 6", null, 0, -100);
			// The trigger is a 64 by 16 box around (0, -100).
			Trigger(six, 64, 16);
			Cutscene<scrCutscene6>(six, 6);
			GameObject seven = Obj("cutscene 7");
			GameObject enemies = Obj("child enemies", seven);
			// For ids 1 to 3 the scorpions stand at x 290, 330 and 370, y 300. They are parented
			// under cutscene 7's "child enemies".
			for (int id = 1; id <= 3; id++) OverworldEnemy<scrEnterCombat>("scorpion " + id, 250 + 40 * id, 300, 0, id).transform.parent = enemies.transform;
			Cutscene<scrCutscene7>(seven, 7);
			Cutscene<scrCutscene9>(Obj("cutscene 9"), 9);
			Cutscene<scrCutscene10>(Obj("cutscene 10"), 10);
			Cutscene<scrCutscene11>(Obj("cutscene 11"), 11);
			Cutscene<scrCutscene12>(Obj("cutscene 12"), 12);
			Cutscene<scrCutscene13>(Obj("cutscene 13"), 13);
			Cutscene<scrCutscene14>(Obj("cutscene 14"), 14);
			Cutscene<scrCutscene16>(Obj("cutscene 16"), 16);
		}
	}
}
