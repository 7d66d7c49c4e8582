/*
 * Overworld enemy that wanders, chases and starts combat on contact. Each frame it halts, then
 * takes one branch. It follows a chase path for 3 s, waits, starts a chase when the player is
 * within distanceToNoticePlayer, or (unless onlyMoveIfSeeChar) heads back to spawn or roams to
 * random points near it. Paths come from the Pathfinding Seeker and arrive later through
 * OnPathComplete, and lookingForPath blocks a second request meanwhile. Touching the player calls
 * Interact, which stores the return room, player position and this enemy's type and ID in
 * scrGameState and pauses everything.
 */
using UnityEngine;

using Pathfinding;

public class scrEnterCombat : scrMoveBetweenRooms {
	public int enemyType;
	public int enemyID;
	public bool onlyMoveIfSeeChar;
	public bool dontMove;

	private SpriteRenderer sr;

	private float moveTimer;
	private const float MOVE_TIME = 2f;
	private float charChaseTimer;
	private const float CHAR_CHASE_TIME = 3f;
	private float waitTimer;
	private const float WAIT_TIME = 1f;
	private const float WAIT_TIME_AFTER_CHASE_CHAR = 2f;

	private Vector3 startPosition;

	private Collider2D playerCollider;
	private Collider2D myCollider;

	public float movementSpeed = 10;
	public int distanceToNoticePlayer = 96;
	private float maxDistAwayFromSpawn = 150;
	private const int MOVEMENT_MULT = 1000;

	public float charChaseSpeed = 10;
	private int direction = 90;

	private Rigidbody2D rb;
	private Animator anim;

	private bool inCutscene;

	private Seeker seeker;
	private Path path;
	private int currentWaypoint;
	private bool lookingForPath;

	protected void Start () {
		base.Start();

		gs = FindObjectOfType<scrGameState>();

		sr = GetComponent<SpriteRenderer>();
		rb = GetComponent<Rigidbody2D>();
		myCollider = GetComponent<Collider2D>();
		playerCollider = FindObjectOfType<scrPlayerMovement>().getAICollider();
		startPosition = scrGeneralMethods.getColliderCenter(myCollider);
		seeker = GetComponent<Seeker>();
		anim = GetComponent<Animator>();

		// (-9999,-9999) marks "no saved position". A saved position is applied once and then
		// cleared back to that marker.
		if (!dontMove && gs.enemyIDToNewPositions.Count > enemyID) {
			Vector3 newPos = gs.enemyIDToNewPositions[enemyID];
			if (newPos != new Vector3(-9999, -9999)) {
				transform.position = newPos;
				gs.enemyIDToNewPositions[enemyID] = new Vector3(-9999, -9999);
			}
		}
	}

	protected override void UpdateUnPaused () {
		// Velocity and the running flag are cleared every frame, so the enemy moves only on frames
		// where moveAlongPath applies force again.
		stopMovement();
		if (inCutscene || dontMove) {
			return;
		}

		if (charChaseTimer > 0) {
			charChaseTimer -= Time.deltaTime;
			moveAlongPath();
		} else if (waitTimer > 0) {
			waitTimer -= Time.deltaTime;
			stopMovement();
		} else if (characterIsInRange()) {
			findPathToChar();
			// Both timers are set here. The waitTimer branch runs only after charChaseTimer runs
			// out, so a chase lasts 3 s and is followed by a 2 s pause.
			charChaseTimer = CHAR_CHASE_TIME;
			waitTimer = WAIT_TIME_AFTER_CHASE_CHAR;
		} else if (!onlyMoveIfSeeChar) {
			// The return to spawn is considered only once the roaming timer has gone below zero. A
			// moveTimer of exactly 0 falls through to a new random path instead.
			if (outOfDesignatedArea() && moveTimer < 0) {
				findPathToSpawn();
				moveTimer = MOVE_TIME;
			} else if (moveTimer > 0) {
				moveTimer -= Time.deltaTime;
				moveAlongPath();
			} else {
				// A new random path is requested now, then the enemy waits 1 s before following it
				// for 2 s.
				waitTimer = WAIT_TIME;
				moveTimer = MOVE_TIME;
				setRandomPath();
			}
		}
	}

	private void findPathToChar() {
		findPathToPos(scrGeneralMethods.getColliderCenter(playerCollider));
	}

	private void findPathToSpawn() {
		findPathToPos(startPosition);
	}

	private void findPathToPos(Vector3 pos) {
		// Requests made while a search is pending are dropped, not queued.
		if (!lookingForPath) {
			seeker.StartPath(scrGeneralMethods.getColliderCenter(myCollider), pos, OnPathComplete);
			lookingForPath = true;
		}
	}

    private void OnPathComplete (Path p) {
    	lookingForPath = false;
		// A failed search keeps the previous path.
		if (!p.error) {
			path = p;
			// Reset the waypoint counter
			currentWaypoint = 0;
		}
	}

	private void setRandomPath() {
		// The target is a random point within a square of ±150 units around the spawn point.
		Vector3 randomPos = startPosition + new Vector3(maxDistAwayFromSpawn*Random.Range(-1f, 1f), maxDistAwayFromSpawn*Random.Range(-1f, 1f), 0);
		findPathToPos(randomPos);
	}

	private void stopMovement() {
		rb.velocity = Vector3.zero;
		anim.SetBool("running", false);
	}

	private void moveAlongPath() {
		if (path == null) {
			return;
		}

		// If we are at the end of the path, then stop
		if (currentWaypoint >= path.vectorPath.Count) {
			// Reaching the end clears the path and adds a 1 s wait.
			waitTimer = WAIT_TIME;
			path = null;
			return;
		}

		Vector3 dir = path.vectorPath[currentWaypoint]-scrGeneralMethods.getColliderCenter(myCollider);
		dir.Normalize();
		if (charChaseTimer > 0) {
			// MOVEMENT_MULT turns the speed into a force. Velocity is zeroed first, so each
			// frame's force acts from rest.
			dir *= charChaseSpeed * MOVEMENT_MULT;
		} else {
			dir *= movementSpeed * MOVEMENT_MULT;
		}
		rb.velocity = Vector3.zero;
		rb.AddForce(dir);

		float dist = Vector3.Distance(scrGeneralMethods.getColliderCenter(myCollider), path.vectorPath[currentWaypoint]);
		// The last waypoint must be reached within 2 units, while earlier ones count once within
		// 12.
		if (currentWaypoint == path.vectorPath.Count - 1) {
			if (dist < 2.0f) {
				currentWaypoint++;
			}
		} else if (dist < 12.0f) {
			currentWaypoint++;

			//If we are chasing after a char, recalculate path if necessary
			if (currentWaypoint > 3 && charChaseTimer > 0) {
				findPathToChar();
			}
		} 

		anim.SetBool("running", true);
		// The enemy faces the player while chasing and its movement direction otherwise. An x
		// scale of -1 is used when the target lies to the right.
		if (charChaseTimer > 0) {
			if (playerMove.transform.position.x > transform.position.x) {
				transform.localScale = new Vector3(-1, 1, 1);
			} else {
				transform.localScale = new Vector3(1, 1, 1);
			}
		} else {
			if (dir.x > 0) {
				transform.localScale = new Vector3(-1, 1, 1);
			} else {
				transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}

	private bool characterIsInRange() {
		float charDist = Vector3.Distance(scrGeneralMethods.getColliderCenter(playerCollider), scrGeneralMethods.getColliderCenter(myCollider));
		return charDist < distanceToNoticePlayer;
	}

	private bool outOfDesignatedArea() {
		float charDist = Vector3.Distance(startPosition, scrGeneralMethods.getColliderCenter(myCollider));
		return charDist > maxDistAwayFromSpawn;
	}

	void OnCollisionStay2D (Collision2D other) {
		// Contact starts combat only when the player is not disabled for combat, paused or in a
		// cutscene.
		if (other.gameObject.tag.Equals("Player") && !playerMove.isInCombatDisable() && !playerMove.isPaused() && !playerMove.isInCutscene()) {
			InteractWith();
		}
	}

	protected override void Interact () {
		stopMovement();
		active = true;

		// These values are read back by scrCombatHandler: the return level and position for its
		// exit trigger, plus the type and ID used to spawn enemies and mark this one defeated.
		gs.state.roomStartLoc = playerMove.transform.position;
		gs.levelAfterCombat = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		gs.state.levelPlayed = levelToLoad;

		gs.state.startDirection = playerMove.lastDirection;
		gs.combatEnemyType = enemyType;
		if (scrTextList.isBossEnemy(enemyType)) {
			gs.inBossBattle = true;
		}
		gs.combatEnemyID = enemyID;
		gs.PauseAll();
		gs.setEnemyPositionsBeforeCombat();
		gs.setBlockPositionsBeforeCombat();
	}
	
	override protected void OnPause() {
		base.OnPause();
		// rb and anim are fetched here when still null, because stopMovement needs both.
		if (rb == null) {
			rb = GetComponent<Rigidbody2D>();
		}
		if (anim == null) {
			anim = GetComponent<Animator>();
		}
		stopMovement();
	}

	public void setInCutscene(bool cut) {
		inCutscene = cut;
	}

	public bool isInCutscene() {
		return inCutscene;
	}
}
