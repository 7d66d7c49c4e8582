/*
 * Registers CombatScene and the combat prefabs with Engine under string names, each as a builder
 * that fills a given GameObject with components and children. Fighter gives the shared body of
 * anything that fights. Enemy adds a scrEnemy subtype with its stats and attack positions on top
 * of that body, and the hero in CombatScene gets the same body before scrPlayerCombat. EnemyBody
 * builds the walking enemy whose scrEnterCombat loads CombatScene, which ties that prefab to the
 * scene registered here.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

namespace Example {
	/// <summary>The overworld enemies, CombatScene and the combat prefabs.</summary>
	public static partial class Scenes {
		static void RegisterCombat() {
			Engine.RegisterScene("CombatScene", CombatScene);
			// The three arrays go index for index: position (-10, 8) pairs with 2 in both lists,
			// (0, 0) with 1 and (12, 4) with 0.1.
			Engine.RegisterPrefab("Enemies/preScorpion", g => Enemy<scrEnemy>(g, 0, 6, 2,
				new[] { new Vector3(-10, 8), new Vector3(0, 0), new Vector3(12, 4) }, new[] { 2f, 1f, 0.1f }, new[] { 2f, 1f, 0.1f }));
			Engine.RegisterPrefab("Enemies/preBossScorpion", g => {
				// Unlike the plain scorpion, the boss's normal and alternate multipliers differ:
				// the third position, (16, 0), has 0 in the first list but 1 in the alternate one.
				Enemy<scrBossScorpion>(g, 1, 20, 3, new[] { new Vector3(-14, 10), new Vector3(0, 12), new Vector3(16, 0) },
					new[] { 1f, 0.5f, 0f }, new[] { 1f, 2f, 1f });
				// The tail is made under g with the offset (0, 16), with its own sprite and
				// scrBossTail.
				Obj("spike tail", g, 0, 16).With<SpriteRenderer>().Add<scrBossTail>();
			});
			Engine.RegisterPrefab("preEnemyOverworld", g => EnemyBody<scrEnterCombat>(g, 0, 0));
			Engine.RegisterPrefab("preHealthText", g => { g.Add<TextMesh>(); Text("HP", g, "", -16, 0); });
			Engine.RegisterPrefab("preCombatChoices", g => {
				Obj("choice arrow", g).Add<SpriteRenderer>();
				Text("moves", g, "", 0, 40);
				Text("choices", g, "ATTACK\nITEM\nRUN");
				GameObject items = Obj("item dialog", g, 0, -60);
				items.SetActive(false);
				Text("breads", items);
			});
			Engine.RegisterPrefab("preTargetSign", g => { g.Add<SpriteRenderer>(); g.Add<scrFadeThenDestroy>(); });
			Engine.RegisterPrefab("preCombatBread", g => g.Add<SpriteRenderer>());
			Engine.RegisterPrefab("preDamageText", g => { g.Add<TextMesh>(); g.Add<scrDamageText>(); });
			Engine.RegisterPrefab("preYouWinText", g => { g.Add<TextMesh>(t => t.text = "YOU WIN!"); g.Add<scrYouWinTextGrow>(); });
		}

		/// <summary>A fighter's body: sprite, animator, collider, depth and shake.</summary>
		static void Fighter(GameObject g) {
			g.Add<SpriteRenderer>();
			g.Add<Animator>();
			// With offset (0, -8), the 24 by 16 box spans from 16 units below the origin up to the
			// origin, at scale 1.
			g.Add<BoxCollider2D>(c => { c.size = new Vector2(24, 16); c.offset = new Vector2(0, -8); });
			g.Add<scrAutoDepth>(d => d.disabled = true);
			g.Add<scrAnyShake>();
		}

		static void Enemy<T>(GameObject g, int type, int hp, int atk, Vector3[] positions, float[] mults, float[] alternate) where T : scrEnemy, new() {
			Fighter(g);
			g.Add<T>(e => {
				e.enemyType = type; e.HP = hp; e.ATK = atk; e.enemyName = g.name;
				e.attackableRelativePositions = positions; e.damageMultiplierForPositions = mults;
				e.alternateDamageMultiplierForPositions = alternate; e.offsetForAttacking = new Vector3(-20, 0);
			});
		}

		/// <summary>An enemy walking the world that starts a fight on touch.</summary>
		static T OverworldEnemy<T>(string name, float x, float y, int type, int id) where T : scrEnterCombat, new() =>
			EnemyBody<T>(Obj(name, null, x, y), type, id);

		static T EnemyBody<T>(GameObject g, int type, int id) where T : scrEnterCombat, new() {
			g.Add<SpriteRenderer>();
			g.Add<Animator>();
			g.Add<Seeker>();
			g.Add<Rigidbody2D>();
			g.Add<BoxCollider2D>(c => c.size = new Vector2(20, 12));
			return g.Add<T>(e => { e.levelToLoad = "CombatScene"; e.enemyType = type; e.enemyID = id; });
		}

		/// <summary>The fight: the hero (under its dying rotator), the exit it flees or walks off through, the AI, cutscenes 8 and 15, buffs, the hand.</summary>
		static void CombatScene() {
			GameStateAndMusic();
			CameraRig(0, 0, 0, 0);
			// The hero has no Rigidbody2D, and Physics2D.SendContacts skips pairs where neither
			// collider has one, so this body is what lets the exit's trigger meet the hero.
			GameObject exit = Obj("exit", null, -200, -35).With<Rigidbody2D>();
			Trigger(exit, 16, 200);
			exit.Add<scrMoveBetweenRooms>(m => m.enterOnTrigger = true);
			// Aidan sits under this object, so moving body moves the hero with it; the hand below
			// points at body, not at Aidan.
			GameObject body = Obj("hero", null, -30, -35).With<scrCharDieRotate>();
			GameObject hero = Obj("Aidan", body);
			hero.tag = "Player";
			Fighter(hero);
			hero.Add<scrPlayerCombat>(p => {
				p.NUM_ATTACKS = 4; p.attackableRelativePositions = new[] { new Vector3(0, 0) };
				p.damageMultiplierForPositions = new[] { 1f }; p.alternateDamageMultiplierForPositions = new[] { 1f };
				p.offsetForAttacking = new Vector3(-20, 0);
			});
			GameObject brain = Obj("AI").With<scrGoalCreator>().With<scrAILogicHandler>().With<scrNavHandler>();
			Text("AI icon", brain, "AI MODE").SetActive(false);
			Obj("combat").Add<scrCombatHandler>();
			Cutscene<scrCutscene8>(Obj("cutscene 8"), 8);
			Cutscene<scrCutscene15>(Obj("cutscene 15"), 15);
			Text("buffs", null, "", -30, 0).Add<scrBuffDisplayer>();
			GameObject hand = Obj("hand", null, 0, 300).With<SpriteRenderer>();
			hand.Add<scrNarratorHand>(h => {
				// The three lists go index for index: one stop at (-30, -19), 16 above the body at
				// (-30, -35), paired with body and a closed hand.
				h.positions = new List<Vector3> { new Vector3(-30, -19) };
				h.objects = new List<GameObject> { body };
				h.handIsOpen = new List<bool> { false };
			});
		}
	}
}
