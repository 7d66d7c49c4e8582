using UnityEngine;
using System.Collections.Generic;

public abstract class scrCombatChar : scrPauseable {
	public int HP = 10;
	public int ATK = 3;
	public int NUM_ATTACKS = 1;

	// All chars to be attacked and which location to attack them at
	protected List<scrCombatChar> charsToAttack = new List<scrCombatChar>();
	protected List<int> locationsToAttack = new List<int>();

	protected scrCombatHandler handler;
	protected int attacksDone;
	protected int skippedTurns;

	// Positions on the bodies that can be attacked (relative to the char)
	public Vector3[] attackableRelativePositions;
	// Corresponding damage multipliers for each attackable position
	public float[] damageMultiplierForPositions;
	// Corresponding alternate damage multipliers for each attackable position
	public float[] alternateDamageMultiplierForPositions;

	// Whether or not we should use alternate damage multipliers
	bool usingAlternateDamageMult;
	int stunTurns;

	private const float RUN_TIME = 0.1f;
	private const float RUN_BACK_TIME = 0.25f;
	private const float DEATH_TIME = 1f;
	private const float DAMAGE_TIME = 0.5f;
	private float runTime = RUN_TIME;
	private float runBackTime = RUN_BACK_TIME;
	public float ATTACK_TIME = 0.5f;
	public float MOVEMENT_SPEED = 6f;
	public float JUMP_SPEED = 4f;
	private float deathTime = DEATH_TIME;

	protected scrGameState gs;

	protected bool myTurn;
	protected bool shouldAttack;
	protected bool shouldFlee;

	//only flags states for going to the attack position
	private Vector3 startPosition, lastAttackPosition;
	public Vector3 offsetForAttacking; // meant to offset the given attack position
	private bool hasJumpedToYPos,
		hasJumpedBack, wentToNeutralPosition;
	private float attackTime;
	private bool alreadyAttacked;

	protected Animator anim;
	protected BoxCollider2D bc;

	private int numTimesAttacked;

	protected void Start() {
		started = true;
		handler = FindObjectOfType<scrCombatHandler>();
		startPosition = transform.position;
		lastAttackPosition = startPosition;
		anim = GetComponent<Animator>();
		bc = GetComponent<BoxCollider2D>();
		attackTime = ATTACK_TIME;
		gs = FindObjectOfType<scrGameState>();
	}
	
	bool isDead;
	protected bool fadeSpriteOnDeath;
	float damageTime;

	protected abstract void onTryToAttackDeadChar();

	private bool started = false;

	protected override void UpdateUnPaused() {
		// While the damage animation runs, every other phase is suspended, including attacking and
		// death.
		if (damageTime > 0) {
			damageTime -= Time.deltaTime;
			if (damageTime <= 0) {
				anim.SetBool("damaged", false);
			}
		}
		else if(isDead) {
			if (deathTime > 0) {
				deathTime -= Time.deltaTime;
				if(fadeSpriteOnDeath) {
					// Alpha fades linearly from 1 to 0 over DEATH_TIME. For example, after 0.25s
					// remaining alpha is 0.75.
					GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, deathTime / DEATH_TIME);
				}
			}
			else {
				getRidOfThis ();
			}
		}
		else if(shouldFlee) {
			fleeUpdate();
		}
		else if(shouldAttack) {
			// A stunned char uses up one attack slot per frame instead of acting. The turn passes
			// only when those slots reach exactly NUM_ATTACKS.
			if (stunTurns > 0) {
				stunTurns--;
				attacksDone += 1;
				if (attacksDone == NUM_ATTACKS) {
					passTurn();
				}
			}
			else if(!wentToNeutralPosition && !alreadyAttacked && attacksDone > 0 && !charsToAttack[attacksDone].Equals(charsToAttack[attacksDone - 1])) {
				// Checks to see if we need to run to neutral pos first
				anim.SetBool("running", true);
				Vector3 neutralPos = new Vector3(-20, -50, 0);
				// Move on x axis
				if (Vector3.Distance(transform.position, neutralPos) > MOVEMENT_SPEED) {
					transform.Translate((neutralPos - transform.position).normalized * MOVEMENT_SPEED);
					calcDepth(attacksDone - 1);
				}
				else {
					wentToNeutralPosition = true;
					transform.position = neutralPos;
					anim.SetBool("running", false);
				}
			}
			else if(runTime > 0) {
				// Checks to see if we should run to prep for an attack
				anim.SetBool("running", true);
				// Move on x axis
				Vector3 atkPos;
				if (charsToAttack[attacksDone].Equals(this)) {
					atkPos = startPosition;
				} else {
					atkPos = new Vector3(getCurrentPosToAttack().x, charsToAttack[attacksDone].transform.position.y + charsToAttack[attacksDone].getColliderOffsetY() - bc.offset.y, 0);
				}
				if (Vector3.Distance(transform.position, atkPos) > MOVEMENT_SPEED) {
					// Movement speeds are units per frame, not per second, so travel time depends
					// on frame rate. Overshoot is avoided by snapping once within one step.
					transform.Translate((atkPos - transform.position).normalized * MOVEMENT_SPEED);
					calcDepth(attacksDone);
				}
				else {
					runTime -= Time.deltaTime;
					transform.position = atkPos;
					anim.SetBool("running", false);
				}
			}
			else if(!hasJumpedToYPos) {
				// Checks to see if we should jump to match the attack location y
				anim.SetBool("jumping", true);
				// Don't need to worry about offsets here because performing the
				// last attack will always have an x value equal to the char behind
				Vector3 posToAttack = getCurrentPosToAttack();
				if (Vector3.Distance(transform.position, posToAttack) > JUMP_SPEED) {
					transform.Translate((posToAttack - transform.position).normalized * JUMP_SPEED);
					calcDepth(attacksDone);
				}
				else {
					hasJumpedToYPos = true;
					transform.position = posToAttack;
					anim.SetBool("jumping", false);
				}
			}
			else if(attackTime > 0) {
				// Checks to see if we should do the attack
				attackTime -= Time.deltaTime;
				// Damage lands once, halfway through ATTACK_TIME. With the default 0.5s, the hit
				// comes at about 0.25s and the rest of the time finishes the animation.
				if(!alreadyAttacked && attackTime < ATTACK_TIME / 2) {
					alreadyAttacked = true;
					performAction();
					incrementAttacksDone();
					lastAttackPosition = transform.position;
					handler.destroyHealingEffect(this);
				}
				else {
					if(!alreadyAttacked) {
						if (charsToAttack[attacksDone].Equals(this)) {
							handler.createHealingEffect(this);
							anim.SetBool("healing", true);
						}
						else {
							anim.SetBool("attacking", true);
						}
						transform.position = getCurrentPosToAttack();
					}
				}
			}
			else {
				// Checks to see if we should jump back to our original y and 
				// do another attack
				if(!hasJumpedBack && (attacksDone == NUM_ATTACKS ||
				lastAttackPosition != getCurrentPosToAttack())) {
					anim.SetBool("attacking", false);
					anim.SetBool("healing", false);
					// Don't need to worry about offsets here because the last 
					// attacked char will always have an x value equal to the 
					// next char attacking
					Vector3 lastAttackPos = new Vector3(
						lastAttackPosition.x,
						charsToAttack[attacksDone - 1].transform.position.y +
						charsToAttack[attacksDone - 1].bc.offset.y -
						bc.offset.y,
						0);
					if (Vector3.Distance(transform.position, lastAttackPos) > JUMP_SPEED) {
						transform.Translate((lastAttackPos - transform.position).normalized * JUMP_SPEED);
						calcDepth(attacksDone - 1);
					}
					else {
						hasJumpedBack = true;
						transform.position = lastAttackPos;
					}
				}
				else if (runBackTime > 0 && attacksDone == NUM_ATTACKS) {
					// The first half of RUN_BACK_TIME (0.125s by default) is a pause in place
					// before running home.
					if (runBackTime > RUN_BACK_TIME / 2) {
						runBackTime -= Time.deltaTime;
					}
					else {
						anim.SetBool("running", true);
						// Checks to see if we should run back to our original starting position
						// Move on x axis
						if (Vector3.Distance(transform.position, startPosition) > MOVEMENT_SPEED) {
							transform.Translate((startPosition - transform.position).normalized * MOVEMENT_SPEED);
							calcDepth(attacksDone - 1);
						}
						else {
							runBackTime -= Time.deltaTime;
							transform.position = startPosition;
							anim.SetBool("running", false);
						}
					}
				}
				else {
					resetCombatVars();
					if(attacksDone == NUM_ATTACKS) {
						transform.position = startPosition;
						lastAttackPosition = startPosition;
						resetDepth();
						// With skipped turns, attacksDone is rolled back and the unperformed
						// entries are removed. shouldAttack is cleared without calling passTurn,
						// so the turn is not advanced here.
						if (skippedTurns > 0)
						{
							attacksDone -= skippedTurns;
							removeIncompletedAttacks();
							shouldAttack = false;
						}
						else
						{
							passTurn();
						}
					}
					else if (lastAttackPosition == getCurrentPosToAttack()) {
						// skip the run and jump phases, just attack
						runTime = 0;
						hasJumpedToYPos = true;
					}
				}
			}
		}
		
		// This runs every unpaused frame, including while another phase is in progress.
		chooseActions ();
	}

	protected void resetCombatVars() {
		runTime = RUN_TIME;
		attackTime = ATTACK_TIME;
		runBackTime = RUN_BACK_TIME;
		alreadyAttacked = false;
		hasJumpedToYPos = false;
		hasJumpedBack = false;
		wentToNeutralPosition = false;
		anim.SetBool("attacking", false);
		anim.SetBool("running", false);
		anim.SetBool("jumping", false);
		anim.SetBool("healing", false);
	}

	// Only call this during inactive attack fsm
	protected Vector3 getCurrentPosToAttack() {
		if (charsToAttack[attacksDone].Equals(this)) {
			return startPosition;
		}
		return charsToAttack[attacksDone].getAttackablePosition(locationsToAttack[attacksDone]) + offsetForAttacking;
	}

	protected abstract void chooseActions();
	protected abstract void performAction();
	protected abstract void fleeUpdate();
	protected abstract void calcDepth(int atkDone);
	protected abstract void resetDepth();
	protected abstract void onDie();
	protected abstract void getRidOfThis();

	public void setMyTurn(bool m) {
		// A dead char hands the turn straight on, and myTurn is left unchanged.
		if (isDead) {
			handler.advanceTurn();
		} else {
			myTurn = m;
		}
	}

	public bool IsDead() {
		return isDead;
	}

	public void passTurn() {
		finishTurn ();
		handler.advanceTurn ();
	}
	public void finishTurn() {
		myTurn = false;
		shouldAttack = false;
		attacksDone = 0;
		charsToAttack.Clear ();
		locationsToAttack.Clear();
	}

	///<summary>
	/// This method is only called after performing a successful attack. 
	/// Increments the number of attacks done, and then checks to see if the next
	/// character is already dead, and calls the onTryToAttackDeadChar() method if so.
	///</summary>
	protected void incrementAttacksDone() {
		attacksDone += 1;

		// Case where attacking dead char
		for (int i = attacksDone; i < NUM_ATTACKS; i++) {
			if(charsToAttack[i].isDead) {
				onTryToAttackDeadChar();
			} else {
				break;
			}
		}
	}

	///<summary>
	/// Represents an attack done on this character, based on the specific 
	/// attackable position that this character is attacked, and how much 
	/// damage that attack does.
	///</summary>
	public virtual void getAttacked(int whichPosition, int attack) {
		if(isDead) {
			return;
		}
		numTimesAttacked += 1;
		float multiplier;
		if (usingAlternateDamageMult) {
			// whichPosition must be a valid index into whichever multiplier array is active.
			multiplier = alternateDamageMultiplierForPositions[whichPosition];
		}
		else {
			multiplier = damageMultiplierForPositions[whichPosition];
		}
		
		// Any nonzero multiplier deals at least 1 damage. For example, 0.1 × 3 rounds to 0 and is
		// raised to 1. A multiplier of exactly 0 deals nothing and shows no number.
		int dmg = Mathf.Max(1, Mathf.RoundToInt(multiplier * attack));
		if (multiplier == 0) { // Intentionally skipped
			dmg = 0;
		}
		else {
			// Show damage
			createDamageText(dmg, getAttackablePosition (whichPosition), true);
			HP -= dmg;
			// A char in the middle of its own attack sequence is not killed here. HP can go
			// negative until a later hit lands while shouldAttack is false.
			if (HP <= 0 && !shouldAttack) {
				HP = 0;
				die();
				// The death shake is skipped for objects carrying scrPlayerCombat.
				if (!gameObject.GetComponent<scrPlayerCombat> ()) {
					GetComponent<scrAnyShake> ().Shake (5f, RUN_TIME);
				}
			} else {
				gs.PlaySound ("Hit_Hurt");
				anim.SetBool ("damaged", true);
				GetComponent<scrAnyShake> ().Shake (3f, RUN_TIME);
				damageTime = DAMAGE_TIME;
			}
		}
	}
	
	protected void createDamageText(int dmg, Vector3 pos, bool isAttack) {
		GameObject obj = (GameObject)Instantiate (Resources.Load ("preDamageText"), 
			pos + new Vector3(0, 20, 0), Quaternion.identity);
		obj.GetComponent<scrDamageText>().setDamage(dmg, isAttack);

		// HACK: Crit handling
		if (handler.getCritTrigger ()) {
			handler.resetCritTrigger ();
			Debug.Log ("CRIT! Take " + dmg);
			obj.GetComponent<TextMesh>().color = new Color(0.5f, 0, 0);
		}
	}

	// Returns the position of a given attackable position.
	// Subclasses can override this.
	public virtual Vector3 getAttackablePosition(int num) {
		//relative position + vector3's position
		return transform.position + attackableRelativePositions[num];
	}

	public virtual float getColliderOffsetY() {
		return bc.offset.y;
	}

	// Returns the "center" of a character on the ground.
	public Vector3 getCenterOnGround() {
		return transform.position + (Vector3) bc.offset;
	}

	public void getStunned() {
		// Stuns stack. Each stun consumes one attack slot on a later attacking frame.
		stunTurns += 1;
	}

	public void die() {
		isDead = true;
		gs.PlaySound ("Die");
		anim.SetBool ("dying", true);
		onDie ();
	}
	public bool isAttacking() {
		return shouldAttack;
	}

	protected override void OnPause() {
		// Pausing before Start has run would leave anim null, so initialisation is forced here.
		if (!started) {
			Start ();
		}
		anim.speed = 0;
	}
	protected override void OnUnPause() {
		anim.speed = 1;
	}

	protected void removeIncompletedAttacks() {
		// attacksDone must already be rolled back, so that each RemoveAt drops the next
		// unperformed entry. skippedTurns must not exceed the entries that remain.
		while (skippedTurns > 0)
		{
			skippedTurns--;
			charsToAttack.RemoveAt(attacksDone);
			locationsToAttack.RemoveAt(attacksDone);
		}
	}

	public int getNumTimesAttacked() {
		return numTimesAttacked;
	}

	protected virtual void setUsingAlternateDamageMult(bool b) {
		usingAlternateDamageMult = b;
	}

	public bool getUsingAlternateDamageMult() {
		return usingAlternateDamageMult;
	}
}
