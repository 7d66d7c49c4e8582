/*
 * Moves a 2D player character on each unpaused frame, either from arrow-key input or by following
 * an A* Pathfinding path one waypoint at a time. The game state's AI mode decides which of the two
 * runs. Both routes zero the Rigidbody2D velocity and then add one force, so each frame's motion
 * is a fresh push. Facing is snapped to 0, 90, 180 or 270 and passed to the Animator as
 * "direction". Paths arrive through OnPathComplete, and the nav handler is told when a path ends.
 * While the game state reports the player has fled, a timer fades the sprite in and out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pathfinding;

public class scrPlayerMovement : scrPauseable
{
	private bool inCutscene;
	private bool inAIPause;
	private Rigidbody2D rb;
	private Animator anim;
	private scrGameState gs;
	/// <summary>
	/// Force magnitude given to AddForce. It is scaled by MOVEMENT_MULTIPLIER, and AI movement uses
	/// 0.75 of the result, e.g. 10000 * 1 * 0.75 = 7500.
	/// </summary>
	public const int MOVEMENT_SPEED = 10000;
	private int MOVEMENT_MULTIPLIER = 1;
	private float AI_SPEED_MULT = 0.75f;
	public bool disableMovementButtons;
	private Path path;
	private Collider2D nonAICollider;
	private Collider2D AICollider;
	private scrNavHandler navHandler;
	private int currentWaypoint;

	public int lastDirection = 180;

	private const int MAX_VECTORS_TO_STORE = 5;
	/// <summary>
	/// Holds the most recent AI force vectors, at most MAX_VECTORS_TO_STORE of them. They are
	/// summed so the AI facing follows the average heading rather than every small correction.
	/// </summary>
	private List<Vector3> lastMovedVecs = new List<Vector3>();

	/// <summary>
	/// Seconds left in the flee disable. Any positive value counts as fleeing or combat-disabled.
	/// </summary>
	private float disableTimer = 0f;
	private const float DISABLE_TIME = 3f;
	private SpriteRenderer sr;
	private const float TIME_PER_FLASH = 1f;

	private void Awake()
	{
		sr = GetComponent<SpriteRenderer>();
		rb = gameObject.GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
		nonAICollider = GetComponent<PolygonCollider2D>();
		AICollider = GetComponent<CircleCollider2D>();
		navHandler = FindObjectOfType<scrNavHandler>();
	}

	private void Start () 
	{
		gs = FindObjectOfType<scrGameState>();
		if (gs.hasFled)
		{
			disableTimer = DISABLE_TIME;
		}
	}

    protected override void OnPause()
    {
		StopPlayerMovement();
		if (anim)
		{
			anim.speed = 0;
		}
	}
	protected override void OnUnPause()
	{
		if (anim)
		{
			anim.speed = 1;
		}
	}

	protected override void UpdateUnPaused () 
	{
		if (!inCutscene && !gs.isInAIMode())
		{
			DoPlayerMovement();
		}
		else if (gs.isInAIMode() && !inAIPause && !inCutscene)
		{
			DoAIMovement();
		}

		//Flash sprite if disable timer is happening
		if (disableTimer > 0)
		{
			disableTimer -= Time.deltaTime;
			// Alpha falls to 0 at the half-second mark and rises back to 1 each second. For
			// example, a timer of 2.3 gives 0.3, so alpha is (0.5 - 0.3) / 0.5 = 0.4, and a timer
			// of 2.8 gives alpha 0.6.
			float timePassed = disableTimer % TIME_PER_FLASH;
			float halfwayMark = TIME_PER_FLASH / 2;
			if (timePassed < halfwayMark)
			{
				sr.color = new Color(1, 1, 1, (halfwayMark - timePassed) / halfwayMark);
			}
			else
			{
				sr.color = new Color(1, 1, 1, (timePassed - halfwayMark) / halfwayMark);
			}
			gs.hasFled = false;
		}
	}

	public bool isInCombatDisable()
	{
		return disableTimer > 0;
	}

	private void DoPlayerMovement()
	{
		int yDir = 0;
		int xDir = 0;
		if (!disableMovementButtons)
		{
			yDir += Input.GetKey(scrGeneralMethods.UP_KEY) ? 1 : 0;
			xDir += Input.GetKey(scrGeneralMethods.RIGHT_KEY) ? 1 : 0;
			yDir += Input.GetKey(scrGeneralMethods.DOWN_KEY) ? -1 : 0;
			xDir += Input.GetKey(scrGeneralMethods.LEFT_KEY) ? -1 : 0;
			
		}
		if (xDir == 0 && yDir == 0)
		{
			anim.SetBool("walking", false);
		}
		else
		{
			anim.SetBool("walking", true);
		}
		Vector3 move = new Vector3(xDir, yDir, 0);
		// Normalizing keeps diagonal input at the same force as straight input; for example, (1,1)
		// becomes about (0.707,0.707). A zero vector stays zero.
		move.Normalize();
		move *= getMovementSpeed();
		setLastDirection(move);
		// Velocity is cleared before the force is added so speed does not build up across frames.
		// Releasing all keys therefore stops the player at once.
		StopPlayerMovement();
		rb.AddForce(move);
	}
	
	private void DoAIMovement()
	{	
		if (path == null || navHandler.isPlayerConfused())
		{
			return;
		}
		// An index past the last waypoint means the path is done. Setting path to null makes later
		// frames return early until a new path is accepted.
		if (currentWaypoint >= path.vectorPath.Count)
		{
			Debug.Log("End Of Path Reached");
			anim.SetBool("walking", false);
			navHandler.hasReachedDestination();
			path = null;
			return;
		}
		Vector3 dir = (path.vectorPath[currentWaypoint] - scrGeneralMethods.getColliderCenter(getCorrectCollider())).normalized;
		dir *= getAIMovementSpeed();
		setLastDirectionAI(dir);

		StopPlayerMovement();
		rb.AddForce(dir);
		
		float dist = Vector3.Distance(scrGeneralMethods.getColliderCenter(getCorrectCollider()), path.vectorPath[currentWaypoint]);
		// The final waypoint must be reached within 2 units, while intermediate ones only need 12.
		// This lets the character cut corners but still stop close to the target.
		if (currentWaypoint == path.vectorPath.Count - 1)
		{
			if (dist < 2)
			{
				++currentWaypoint;
			}
		}
		else
		{
			if (dist < 12)
			{
				++currentWaypoint;
			}
		}
		if (dir.Equals(Vector3.zero))
		{
			anim.SetBool("walking", false);
		}
		else
		{
			anim.SetBool("walking", true);
		}
	}

	public void OnPathComplete(Path p)
	{
		if (!p.error)
		{
			Debug.Log("Valid path returned");
			// A path is kept only if its last point lies within 24 units of the destination, or
			// within 8 inside an AI zone. Otherwise the handler is told the destination is
			// unreachable.
			float dist = 24;
			if (gs.isInAIZone())
			{
				dist = 8;
			}
			if (Vector3.Distance(p.vectorPath[p.vectorPath.Count - 1], navHandler.getDestination()) < dist)
			{
				path = p;
				currentWaypoint = 0;
			}
			else
			{
				navHandler.abortPathBecauseUnreachable();
			}
		}
		else
		{
			navHandler.abortPathBecauseUnreachable();
		}
	}

	public Collider2D getCorrectCollider()
	{
		if (gs.isInAIMode())
		{
			return AICollider;
		}
		return nonAICollider;
	}
	public Collider2D getAICollider()
	{
		return AICollider;
	}
	public Collider2D getNonAICollider()
	{
		return nonAICollider;
	}
	
	public void setAllColliders(bool enabled)
	{
		AICollider.enabled = enabled;
		nonAICollider.enabled = enabled;
	}

	public bool isMovingThisDirection(string dir)
	{
		if (gs.isInAIMode())
		{
			return false;
		}
		return Input.GetKey(dir);
	}

	public void setInCutscene(bool c)
	{
		inCutscene = c;
		StopPlayerMovement();
	}

	public bool isInCutscene()
	{
		return inCutscene;
	}

	public void applyAIMode(bool a)
	{
		// Enabling AI mode turns off the polygon collider and requests a path; disabling it turns
		// the collider back on.
		nonAICollider.enabled = !a;
		if (a)
		{
			navHandler.setCharacterPath();
		}
		inAIPause = false;
		StopPlayerMovement();
	}
	
	public bool isInAIMode()
	{
		return gs.isInAIMode();
	}

	public bool isInAIPause()
	{
		return inAIPause;
	}
	public void setInAIPause(bool p)
	{
		inAIPause = p;
		StopPlayerMovement();
	}

	public bool isFleeing()
	{
		return disableTimer > 0;
	}

	public int getMovementSpeed()
	{
		return scrPlayerMovement.MOVEMENT_SPEED * MOVEMENT_MULTIPLIER;
	}

	public float getAIMovementSpeed()
	{
		return getMovementSpeed() * AI_SPEED_MULT;
	}

	public void setMovementMult(int moveMult)
	{
		MOVEMENT_MULTIPLIER = moveMult;
	}

	private void setLastDirectionAI(Vector3 v)
	{
		if (lastMovedVecs.Count >= scrPlayerMovement.MAX_VECTORS_TO_STORE)
		{
			lastMovedVecs.RemoveAt(0);
		}
		lastMovedVecs.Add(v);
		Vector3 endVec = Vector3.zero;
		foreach (Vector3 vt in lastMovedVecs)
		{
			endVec += vt;
		}
		setLastDirection(endVec);
	}

	private void setLastDirection(Vector3 v, int halfXDegrees)
	{
		if (!v.Equals(Vector3.zero))
		{
			// Gives the angle from up to v. For example, v = (1,0) gives z = 270 and xDir = 90,
			// which falls in the sideways band, so the result stays 270. For v = (1,1), z is 315
			// and xDir is 135, which is above 95, so the result becomes 360 % 360 = 0.
			lastDirection = (int)Quaternion.FromToRotation(new Vector3(0, 1, 0), v).eulerAngles.z;
			int xDir = lastDirection % 180;
			if (xDir < 90 - halfXDegrees)
			{
				lastDirection -= xDir;
			}
			else if (xDir > 90 + halfXDegrees)
			{
				lastDirection += 180 - xDir;
			}
			else
			{
				if (lastDirection < 180)
				{
					lastDirection = 90;
				}
				else
				{
					lastDirection = 270;
				}
			}
			lastDirection = lastDirection % 360;
			
		}
		anim.SetInteger("direction", lastDirection);
	}
	
	public void setLastDirection(int dir)
	{
		lastDirection = dir;
		anim.SetInteger("direction", lastDirection);
	}

	public void setLastDirection(Vector3 v)
	{
		// A band of 5 means only vectors within 5 degrees of horizontal face sideways;
		// faceDirection widens this to 20.
		setLastDirection(v, 5);
	}

	//Used for facing a specific point in space
	public void faceDirection(Vector3 v)
	{
		setLastDirection(v, 20);
	}

	public void setWalking(bool walking)
	{
		anim.SetBool("walking", walking);
	}
	
	//STOPS ALL MOVEMENT IMMEDIATELY
	private void StopPlayerMovement()
	{
		if (!rb)
		{
			return;
		}
		rb.Sleep();
		rb.velocity = new Vector2(0f, 0f);
	}

	public void AIMoveCloserTowards(Vector3 dir)
	{
		setWalking(true);
		// Unlike the per-frame movement, this does not clear the velocity first, so repeated calls
		// add up.
		rb.AddForce(dir.normalized * getAIMovementSpeed());
	}
}
