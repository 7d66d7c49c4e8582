/*
 * Runs one turn-based battle. Start reads the pending encounter from the shared scrGameState,
 * spawns one random enemy group, builds the target arrow and HP display, gives the player the
 * first turn and points the scene's scrMoveBetweenRooms back to the room the player came from.
 * Callers step turns with advanceTurn. Player attacks go through the equipped glove, scaled by the
 * ATK multiplier, and enemy attacks are divided by the DEF multiplier. Once win() or lose() sets
 * its flag, UpdateUnPaused plays a timed sequence of dialogs, then walks the player off on a win
 * or fades out on a loss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class scrCombatHandler : scrPauseable {
	/// <summary>
	/// Kept parallel to enemies: entry i records what happened against enemies[i]. Both lists are
	/// filled in the same loop in Start, so their indices line up.
	/// </summary>
	private List<scrGameState.EnemyEncounter> encounters = new List<scrGameState.EnemyEncounter>();
	private scrPlayerCombat player;
	private List<scrEnemy> enemies;
	private scrGameState gs;
	
	/// <summary>
	/// A value of 0 means it is the player's turn, and k from 1 to enemies.Count means it is
	/// enemies[k-1]'s turn.
	/// </summary>
	private int whoseTurnIsIt;

	private GameObject attackPointArrow;
	private TextMesh healthText;

	private const float MAX_WIN_TIMER = 1f;
	/// <summary>
	/// Seconds to wait after a win before the level-up step starts.
	/// </summary>
	private float winTimer = MAX_WIN_TIMER;
	private const float MAX_LOSE_TIMER = 5f;
	/// <summary>
	/// Counts down from 5 s after a loss. The snark dialog appears once 1.5 s have passed, and the
	/// fade component is added at 0.
	/// </summary>
	private float loseTimer = MAX_LOSE_TIMER;

	private bool didWeWin;
	private bool didWeLose;

	private GameObject healingEffect;

	/// <summary>
	/// These two flags step through the end sequence one stage per frame. Because UpdateUnPaused
	/// returns while a dialog is open, each stage waits for the previous dialog to close.
	/// </summary>
	private bool displayedDialogAfterCombat;
	private bool displayedDialog2AfterCombat;
	
	private scrDialogHandler dialogHandler;

	private bool usedAttackBread;
	private bool usedDefenseBread;

	//Cool Modz
	private float playerATKmult = 1f, playerDEFmult = 1f;
	/// <summary>
	/// Set when the Claws of Justice crit fires. Read and cleared from outside through
	/// getCritTrigger and resetCritTrigger.
	/// </summary>
	private bool critTrigger;
	public const float CRIT_MULTIPLIER = 1.25f;

	/// <summary>
	/// Coin amounts or item names that enemies add as they die. They are handed to gs.acceptItems
	/// in the second stage after a win.
	/// </summary>
	private List<string> prizes = new List<string>();

	void Start () {
		gs = FindObjectOfType<scrGameState>();
		dialogHandler = FindObjectOfType<scrDialogHandler>();

		player = FindObjectOfType<scrPlayerCombat>();

		// The arrow starts parked far off-screen at (1000,1000,100). placeArrow parks it at the
		// same spot to hide it.
		attackPointArrow = (GameObject)Instantiate(Resources.Load("preExclamation"), new Vector3(1000, 1000, 100), Quaternion.identity);
		GameObject hp = (GameObject)Instantiate(Resources.Load("preHealthText"));
		hp.GetComponent<TextMesh>().text = "/" + gs.state.MAX_HP;
		// The parent text shows the fixed "/MAX_HP" part, and this child text holds the current HP
		// that is rewritten after each attack or bread.
		healthText = hp.transform.GetChild(0).gameObject.GetComponent<TextMesh>();
		healthText.text = "" + gs.state.HP;

		enemies = new List<scrEnemy>();
		// A value of -1 means no type is pending, which is what OnDisable leaves behind. It falls
		// back to type 0.
		if (gs.combatEnemyType == -1) {
			gs.combatEnemyType = 0;
		}

		// Randomize enemy choice
		int randIdx = UnityEngine.Random.Range(0, gs.enemyTypeToRandomChoices[gs.combatEnemyType].Length);
		// Each group is an array of prefab indices, and enemy i is placed at enemyPositions[i].
		// For example, the group {0,0} spawns prefab 0 twice, at positions 0 and 1. A group must
		// not be longer than enemyPositions.
		int[] possibleChoice = gs.enemyTypeToRandomChoices[gs.combatEnemyType][randIdx];
		for (int i = 0; i < possibleChoice.Length; i++) {
			GameObject enemy = (GameObject) Instantiate(Resources.Load("Enemies/" + gs.enemyPrefabNames[possibleChoice[i]]), gs.enemyPositions[i], Quaternion.identity);
			enemies.Add(enemy.GetComponent<scrEnemy>());
			encounters.Add(new scrGameState.EnemyEncounter(enemies[i].enemyType));
		}


		// The player acts first, which matches whoseTurnIsIt starting at 0.
		player.setMyTurn(true);
		createFleeTrigger();
		// Outside the AI zone, every particle system in the scene is destroyed.
		if (!gs.isInAIZone()) {
			ParticleSystem[] particles = FindObjectsOfType<ParticleSystem>();
			foreach (ParticleSystem p in particles) {
				Destroy(p.gameObject);
			}
		}
	}

	protected override void UpdateUnPaused () {
		if (dialogHandler.isCurrentlyInDialog()) {
			return;
		}

		if (didWeWin) {
			if (winTimer > 0) {
				winTimer -= Time.deltaTime;
			} else {
				if (!displayedDialogAfterCombat) {
					displayedDialogAfterCombat = true;
					int beforeLevel = gs.state.LV;
					//do level up and dialogue
					{
						foreach (scrEnemy e in enemies) {
							// Runs for every enemy in the list, including deactivated dead ones.
							gs.state.attemptLevelUp(e.enemyType);
						}

						string levelUpText = "";
						if (gs.state.LV != beforeLevel) {
							// For example, going from LV 3 to 5 gives "you grew 2 levels", and
							// going from 3 to 4 gives the single-level line.
							if (gs.state.LV == beforeLevel + 1) {
								levelUpText = "GAME:Hey, you grew a level!";
							} else {
								levelUpText = "GAME:Hey, you grew " + (gs.state.LV - beforeLevel) + " levels!";
							}
						}

						if (levelUpText != "") {
							if (gs.isInAIMode()) {
								gs.displayDialog(levelUpText, scrDialogHandler.dialogOption.automatic);
							} else {
								gs.displayDialog(levelUpText);
							}
						}
					}
				} else if (!displayedDialog2AfterCombat) {
					displayedDialog2AfterCombat = true;
					// The second stage runs only after the level-up dialog, if any, has closed.
					gs.acceptItems(prizes);
				} else {
					// The third stage runs every frame from then on: the player faces left and
					// moves 2 units left per frame. This step is not scaled by deltaTime.
					player.gameObject.GetComponent<Animator>().SetBool("fleeing", true);
					player.transform.localScale = new Vector3(-1, 1, 1);
					player.transform.Translate(new Vector3(-2, 0, 0));
				}
			}
		} else if (didWeLose) {
			if (loseTimer > 0) {
				loseTimer -= Time.deltaTime;
			}
			if (loseTimer <= 0) {
				// The GetComponent check keeps this from adding another scrFadeAndLoad on every
				// frame once the timer is at 0.
				if (gameObject.GetComponent<scrFadeAndLoad>() == null) {
					scrFadeAndLoad script = gameObject.AddComponent<scrFadeAndLoad>();
					script.active = true;
				}
			} else if (loseTimer < MAX_LOSE_TIMER - 1.5f) {
				if (!displayedDialogAfterCombat) {
					displayedDialogAfterCombat = true;
					{
						scrDialogHandler.dialogOption diagBoxType = scrDialogHandler.dialogOption.pause;
						if (gs.isInAIMode()) {
							diagBoxType = scrDialogHandler.dialogOption.automatic;
						}

						// The first death shows the fixed line and sets diedOnce, so every later
						// death picks a random line instead.
						if (gs.state.diedOnce) {
							gs.randomDisplayDialog(gs.loseGameAfterThatSnark, diagBoxType);
						} else {
							gs.state.diedOnce = true;
							gs.displayDialog(gs.loseGameFirstTimeSnark, diagBoxType);
						}
					}
				} else if (!displayedDialog2AfterCombat) {
					displayedDialog2AfterCombat = true;
					FindObjectOfType<scrNarratorHand>().activateHand();
				}
			}
		}
	}

	public void attackPlayer(int attack) {
		// Damage is divided by the DEF multiplier and rounded. Attack 10 with DEF 2 gives 5, and
		// with DEF 0.5 gives 20. Mathf.RoundToInt rounds .5 to the even number, so 5 with DEF 2
		// gives 2.5, which rounds to 2.
		gs.state.collectedGloves[gs.state.currentEquippedGlove].getAttacked(player, 0, Mathf.RoundToInt(attack / playerDEFmult));

		// The HP on the combat player is copied into the saved state, and the display below is
		// refreshed from it.
		gs.state.HP = player.HP;
		if (player.IsDead()) {
			// On the player's death, every enemy is told to finish its turn before the loss
			// sequence is flagged.
			foreach (scrEnemy e in enemies) {
				e.finishTurn();
			}
			lose();
		}

		healthText.text = "" + gs.state.HP;
	}

	public void attackEnemy(scrCombatChar enemy, int whichPosition) {
		if (enemy is scrEnemy) {
			// Finds the encounter index by matching the enemy in enemies, then records which
			// attackable position was hit.
			for (int i = 0; i < enemies.Count; i++) {
				if (enemies[i].Equals(enemy)) {
					encounters[i].addAction(whichPosition);
					break;
				}
			}
		}

		//Claws of Justice Bonus
		if (gs.state.collectedGloves[gs.state.currentEquippedGlove].Equals(scrGameState.gloveItems["Claws of Justice"]) && UnityEngine.Random.Range(0f, 1f) < 0.25f) {
			critTrigger = true;
			// Crit damage is ATK times multiplier times 1.25. For example, ATK 8 with multiplier 1
			// gives 10, and without the crit it gives 8.
			gs.state.collectedGloves[gs.state.currentEquippedGlove].attackEnemy((scrEnemy) enemy, whichPosition, Mathf.RoundToInt(gs.state.ATK * playerATKmult * CRIT_MULTIPLIER));
		} else {
			gs.state.collectedGloves[gs.state.currentEquippedGlove].attackEnemy((scrEnemy) enemy, whichPosition, Mathf.RoundToInt(gs.state.ATK * playerATKmult));
		}

		healthText.text = "" + gs.state.HP;
	}

	public void eatBread(int index) {
		// These only set the flags read by didUseDefenseBread and didUseAttackBread.
		if (gs.state.breadInventory[index].Equals(scrGameState.breadItems["Wheat Bread"])) {
			usedDefenseBread = true;
		} else if (gs.state.breadInventory[index].Equals(scrGameState.breadItems["Spicy Bread"])) {
			usedAttackBread = true;
		}

		foreach (scrGameState.EnemyEncounter e in encounters) {
			e.usedBread(gs.state.breadInventory[index]);
		}

		// The usage is logged with HP as it stands before eatBreadFromInventory runs, and it reads
		// breadInventory[index] before that call.
		gs.state.addItemUsage(gs.state.HP, gs.state.breadInventory[index], true);
		gs.state.eatBreadFromInventory(index);
		healthText.text = "" + gs.state.HP;
	}

	public void advanceTurn() {
		// A win is checked only when control is about to leave the player. The player's attack
		// that kills the last enemy therefore ends combat on the next advance.
		if (whoseTurnIsIt == 0 && allEnemiesAreDead()) {
			win();
			return;
		}
		whoseTurnIsIt++;
		// The turn cycles through enemies.Count + 1 slots. With 3 enemies it goes 0→1→2→3→0, and
		// dead enemies still get their slot.
		whoseTurnIsIt %= enemies.Count + 1;
		if (whoseTurnIsIt == 0) {
			player.setMyTurn(true);
		} else {
			enemies[whoseTurnIsIt - 1].setMyTurn(true);
		}
	}

	/// <summary>
	/// Returns true for an empty list.
	/// </summary>
	public bool allEnemiesAreDead() {
		foreach (scrEnemy e in enemies) {
			if (!e.IsDead()) {
				return false;
			}
		}
		return true;
	}

	void OnDestroy() {
		// Clears the boss flag that scrEnterCombat.Interact sets for boss enemies.
		gs.inBossBattle = false;
	}

	/// <summary>
	/// The target is just deactivated. A dead enemy stays in the list, so its index still matches
	/// its encounter and its turn, and the level-up after a win still counts it.
	/// </summary>
	public void kill(scrCombatChar target) {
		target.gameObject.SetActive(false);
	}

	public List<scrEnemy> getEnemyList() {
		return enemies;
	}

	public scrPlayerCombat getPlayer() {
		return player;
	}

	/// <summary>
	/// Steps from startEnemy by increment, skipping dead enemies. If the walk runs off either end,
	/// startEnemy is returned. With 4 enemies, where enemy 2 is dead, start 1 and increment +1
	/// returns 3. An increment of 0 would never leave the loop, which is why it returns 0.
	/// </summary>
	public int getNextAliveEnemy(int startEnemy, int increment) {
		if (increment == 0) {
			Debug.Log("ERROR: increment can't be 0");
			return 0;
		}

		int endEnemy = startEnemy + increment;
		while (endEnemy >= 0 && endEnemy < enemies.Count && enemies[endEnemy].IsDead()) {
			endEnemy += increment;
		}

		if (endEnemy < 0 || endEnemy >= enemies.Count) {
			endEnemy = startEnemy;
		}
		return endEnemy;
	}

	/// <summary>
	/// Treats enemies as a 2x2 grid with slots 0 and 1 in one row and 2 and 3 in the other.
	/// Directions 0 and 180 move within a row, and 90 and 270 move between rows. A move happens
	/// only onto a live enemy; otherwise startEnemy is returned. Only the moves to higher indices
	/// need a Count check.
	/// </summary>
	public int getEnemyInDirection(int startEnemy, int direction) {
		if (direction == 0) {
			if (startEnemy == 1 && !enemies[0].IsDead()) {
				return 0;
			} else if (startEnemy == 3 && !enemies[2].IsDead()) {
				return 2;
			}
		} else if (direction == 90) {
			if (startEnemy == 2 && !enemies[0].IsDead()) {
				return 0;
			} else if (startEnemy == 3 && !enemies[1].IsDead()) {
				return 1;
			}
		} else if (direction == 180) {
			if (startEnemy == 0 && enemies.Count > 1 && !enemies[1].IsDead()) {
				return 1;
			} else if (startEnemy == 2 && enemies.Count > 3 && !enemies[3].IsDead()) {
				return 3;
			}
		} else if (direction == 270) {
			if (startEnemy == 0 && enemies.Count > 2 && !enemies[2].IsDead()) {
				return 2;
			} else if (startEnemy == 1 && enemies.Count > 3 && !enemies[3].IsDead()) {
				return 3;
			}
		}
		return startEnemy;
	}

	public void win() {
		didWeWin = true;
		// The encounters are saved into the game state only when the player says results should be
		// recorded.
		if (player.getShouldRecordResults()) {
			foreach (scrGameState.EnemyEncounter e in encounters) {
				gs.state.addEnemyEncounter(e);
			}
		}

		scrMoveBetweenRooms endPiece = FindObjectOfType<scrMoveBetweenRooms>();
		// Moves the exit trigger, whose destination was set in createFleeTrigger, to a fixed
		// point.
		endPiece.transform.position = new Vector3(-72f, -80f, 0f);
		Instantiate(Resources.Load("preYouWinText"));
		// Marks this enemy ID as defeated in the level the player returns to.
		gs.levelToEnemiesDefeated[gs.levelAfterCombat][gs.combatEnemyID] = true;
	}

	public void lose() {
		didWeLose = true;
	}

	public void createHealingEffect(scrCombatChar combatChar) {
		// Only one effect exists at a time. Its sprite comes from the first bread index in the
		// player's eat list.
		if (combatChar.Equals(player) && healingEffect == null) {
			healingEffect = (GameObject)Instantiate(Resources.Load("preCombatBread"), new Vector3(-154, -69, 0), Quaternion.identity);
			string itemName = gs.state.breadInventory[player.getListOfBreadIndexesToEat()[0]].name;
			healingEffect.GetComponent<SpriteRenderer>().sprite = scrGeneralMethods.getSpriteForItem(itemName);
		}
	}

	public void destroyHealingEffect(scrCombatChar combatChar) {
		if (combatChar.Equals(player) && healingEffect != null) {
			Destroy(healingEffect);
		}
	}

	public void placeArrow(int enemySelected, int whichPosition) {
		// The pair (-1,-1) hides the arrow. Otherwise the arrow sits 28 units above the chosen
		// attackable point.
		if (enemySelected == -1 && whichPosition == -1) {
			attackPointArrow.transform.position = new Vector3(1000, 1000, 100);
		} else {
			attackPointArrow.transform.position = enemies[enemySelected].getAttackablePosition(whichPosition) + new Vector3(0, 28, 0);
		}
	}

	public float calcOffset(scrCombatChar targetChar, int whichPosition) {
		float arrowYLocation = targetChar.attackableRelativePositions[whichPosition].y;
		return arrowYLocation - targetChar.transform.position.y;
	}

	private void createFleeTrigger() {
		scrMoveBetweenRooms mover = GameObject.FindObjectOfType<scrMoveBetweenRooms>();
		// Fleeing or leaving returns to the pre-combat level at the saved location, direction and
		// layer.
		mover.levelToLoad = gs.levelAfterCombat;
		mover.location = gs.state.roomStartLoc;
		mover.outputDirection = gs.state.startDirection;
		mover.outputLayer = gs.state.layer;
	}

	public void setPlayerCombatMults(float atk, float def) {
		// Each call multiplies the current multiplier, then clamps it to [0.5, 2]. For example,
		// 1.5 × 1.5 = 2.25 is clamped to 2, and 2 × 0.2 = 0.4 is raised to 0.5.
		playerATKmult = Mathf.Max(.5f, Mathf.Min(playerATKmult * atk, 2f));
		playerDEFmult = Mathf.Max(.5f, Mathf.Min(playerDEFmult * def, 2f));
		FindObjectOfType<scrBuffDisplayer>().setAtkMult(playerATKmult);
		FindObjectOfType<scrBuffDisplayer>().setDefMult(playerDEFmult);
	}

	public void addPrize(string prize) {
		prizes.Add(prize);
	}

	public bool getCritTrigger() {
		return critTrigger;
	}

	public void resetCritTrigger() {
		critTrigger = false;
	}

	public int getWhoseTurnIsIt() {
		return whoseTurnIsIt;
	}

	public bool didUseAttackBread() {
		return usedAttackBread;
	}

	public bool didUseDefenseBread() {
		return usedDefenseBread;
	}

	public float getPlayerAtkMult() {
		return playerATKmult;
	}

	public float getPlayerDefMult() {
		return playerDEFmult;
	}

	override protected void OnPause() {}
	override protected void OnUnPause() {}

	void OnDisable() {
		// Resetting to -1 means a later Start with no new type set falls back to type 0.
		gs.combatEnemyType = -1;
	}
}
