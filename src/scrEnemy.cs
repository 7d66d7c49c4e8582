/*
 * Combat enemy built on scrCombatChar. On its turn it queues a single attack on the player at
 * position 0, and performing it sends its ATK to the handler's attackPlayer. On death, a boss type
 * drops every prize listed for it, while other types drop one at random. Each prize spawns a
 * sprite at getCenterOnGround() and is reported to the handler to be awarded after the win. While
 * it attacks, its autoDepth runs with zero offset, and resetDepth restores the saved offset and
 * disables it.
 */
using UnityEngine;

public class scrEnemy : scrCombatChar {
	private scrPlayerCombat playerCombat;

	public int enemyType;
	/// <summary>
	/// A value of -1 means getEnemyTypeTreatedAs returns enemyType itself.
	/// </summary>
	public int enemyTypeTreatedAs = -1;
	public string enemyName = "";
	public int EXP = 1;

	private scrAutoDepth autoDepth;
	/// <summary>
	/// Starts at 0 and drops by one per prize, so each later prize sorts below the earlier ones on
	/// the Ground layer.
	/// </summary>
	private int prizeDepth;
	private float defaultAutoDepthOffset;

	protected void Start() {
		base.Start();
		playerCombat = FindObjectOfType<scrPlayerCombat>();
		autoDepth = GetComponent<scrAutoDepth>();
		fadeSpriteOnDeath = true;

		// Saved so that resetDepth can restore it after an attack.
		defaultAutoDepthOffset = autoDepth.manualOffset;
	}

	protected override void chooseActions() {
		if (myTurn) {
			shouldAttack = true;
			charsToAttack.Add(playerCombat);
			locationsToAttack.Add(0);
		}
	}

	protected override void performAction() {
		handler.attackPlayer(ATK);
	}

	protected override void onDie() {
		string[] prizes = scrTextList.enemyTypeToPrizes[enemyType];
		if (scrTextList.isBossEnemy(enemyType)) {
			//give 'em all
			foreach (string prize in prizes) {
				addPrize(prize);
			}
		} else {
			//give 'em one
			string prize = prizes[UnityEngine.Random.Range(0, prizes.Length)];
			addPrize(prize);
		}
	}

	private void addPrize(string prize) {
		int coins = 0;
		// A prize string that is not a number leaves coins at 0 and is treated as an item name.
		try {
			// A prize string like "100" becomes 100 coins, while "Wheat Bread" leaves coins at 0.
			coins = int.Parse(prize);
		} catch {}
		GameObject prizeObject = (GameObject)Instantiate(Resources.Load("preCombatBread"), getCenterOnGround(), Quaternion.identity);

		//ugly but effective
		if (coins > 0) {
			prizeObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("PauseMenuItems/money");
		} else {
			prizeObject.GetComponent<SpriteRenderer>().sprite = scrGeneralMethods.getSpriteForItem(prize);
		}

		prizeObject.GetComponent<SpriteRenderer>().sortingLayerName = "Ground";
		prizeObject.GetComponent<SpriteRenderer>().sortingOrder = prizeDepth;
		prizeDepth--;
		handler.addPrize(prize);
	}

	protected override void getRidOfThis() {
		GetComponent<SpriteRenderer>().enabled = false;
	}

	protected override void fleeUpdate() {}

	protected override void calcDepth(int atkDone) {
		autoDepth.setManualOffset(0);
		autoDepth.disabled = false;
	}

	protected override void resetDepth() {
		autoDepth.setManualOffset(defaultAutoDepthOffset);
		autoDepth.disabled = true;
	}

	protected override void onTryToAttackDeadChar() {
		attacksDone++;
	}

	public int getEnemyTypeTreatedAs() {
		if (enemyTypeTreatedAs == -1) {
			return enemyType;
		} else {
			return enemyTypeTreatedAs;
		}
	}
}
