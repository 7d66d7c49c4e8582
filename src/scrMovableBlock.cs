/*
 * A pushable block that moves one collider-sized cell at a time. After the player presses into it
 * for a short time, or the AI calls AIInteractWith, Interact box-casts one cell ahead and, if
 * nothing solid is there, starts a timed slide that drags the player along. When the slide ends,
 * the block snaps to the exact cell, frees the player, re-enables escalators and refreshes the nav
 * graph around it. Player pushes are reported to the switch puzzle handler, and reset returns the
 * block to its position at load.
 */
using UnityEngine;

public class scrMovableBlock : scrInteractable 
{
	private const float MAX_COLLIDE_TIME = 0.5f;
	private const float MAX_PUSH_TIME = 0.5f;
	private const float MAX_WAIT_TIME = 0.25f;

	private bool pushing = false;
	private bool colliding = false;

	private float pushTime = MAX_PUSH_TIME;

	private float collideTime = MAX_COLLIDE_TIME;

	private BoxCollider2D bc;
	private Collider2D playercoll;
	private Transform playertrans;

	public bool isAIBlock = false;
	private scrSwitchPuzzleHandler handler;

	private Vector3 directionToPush = Vector3.zero;

	public int blockID = -1;

	public bool isOnEscalator = false;

	public string colorChar = scrGeneralMethods.UNKNOWN;

	private Vector3 startPos;

	private int width = 32;
	private int height = 16;

	private Vector3 offset;

	private Vector3 levelLoadPos;

	// Use this for initialization
	void Start () 
	{
		levelLoadPos = transform.position;
		bc = GetComponent<BoxCollider2D>();
		playercoll = playerMove.getAICollider();
		playertrans = playerMove.gameObject.transform;
		GetComponent<SpriteRenderer>().color = scrGeneralMethods.setUpColor(colorChar);
		handler = FindObjectOfType<scrSwitchPuzzleHandler>();
		navHandler = FindObjectOfType<scrNavHandler>();
		width = (int)(bc.size.x*transform.localScale.x);
		height = (int)(bc.size.y*transform.localScale.y);
		// offset is the block's collider-center offset minus the player's, so during a push the
		// player is placed by collider centers rather than pivots.
		offset = scrGeneralMethods.getColliderCenter(bc) - transform.position - (scrGeneralMethods.getColliderCenter(playercoll) - playertrans.position);

		if (gs == null)
		{
			gs = FindObjectOfType<scrGameState>(); 
		}
		
		if (blockID != -1 && gs.blockIDToNewPositions.Count > blockID)
		{
			Vector3 newPos = gs.blockIDToNewPositions[blockID];
			
			// (-9999, -9999) marks no saved position; a saved one is applied once and then cleared
			// back to that mark.
			if (newPos != new Vector3(-9999, -9999))
			{
				transform.position = newPos;
				gs.blockIDToNewPositions[blockID] = new Vector3(-9999, -9999);
			}
		}
	}
	
	protected override void UpdateUnPaused () 
	{
		if (pushing)
		{
			if (pushTime > 0)
			{
				// Over MAX_PUSH_TIME (0.5 s) this covers one full width or height; e.g. width 32
				// pushing right moves 64 units per second.
				transform.Translate(new Vector3(width*directionToPush.x, height*directionToPush.y)*Time.deltaTime/MAX_PUSH_TIME);
				
				playerMove.gameObject.transform.position = transform.position + new Vector3(28*(-directionToPush.x)*transform.localScale.x, 12*(-directionToPush.y)*transform.localScale.y, 0) + offset;
				pushTime -= Time.deltaTime;
			}
			else
			{
				// Snapping to startPos plus one cell removes the error left by the frame-by-frame
				// steps.
				transform.position = startPos + new Vector3((width)*directionToPush.x, (height)*directionToPush.y);
				
				pushTime = MAX_PUSH_TIME;
				playerMove.setInCutscene(false);
				pushing = false;
				
				handler.reEnableEscalators();

				// The graph is refreshed over three times the block's size around its new center,
				// e.g. 96 by 48 for a 32 by 16 block.
				navHandler.updateGraph(new Bounds(scrGeneralMethods.getColliderCenter(bc), new Vector2(width*3, height*3)));
			}
		}
		else if (colliding && playerCanManuallyInteract())
		{
			updateDirectionToPush();

			if (directionToPush != Vector3.zero)
			{
				// The player must keep pressing toward the block until collideTime runs out; after
				// a push it restarts at MAX_WAIT_TIME, so further pushes come sooner.
				if (collideTime > 0)
				{
					collideTime -= Time.deltaTime;
				}
				else if (Vector3.Distance(scrGeneralMethods.getColliderCenter(playerMove.getCorrectCollider()), scrGeneralMethods.getColliderCenter(bc)) <= 32)
				{
					InteractWith();
				}
				else
				{
					colliding = false;
				}
			}
			else
			{
				// Letting go of the direction restarts the full wait.
				collideTime = MAX_COLLIDE_TIME;
			}
		}
		else
		{
			directionToPush = Vector3.zero;
		}
	}
	
	protected override void Interact()
	{
		// The block's own collider is off during the cast so the cast doesn't hit it. The box is 1
		// unit smaller so flush neighbours aren't counted, and it sweeps one cell in the push
		// direction.
		bc.enabled = false;
		RaycastHit2D[] objectBehind = Physics2D.BoxCastAll(scrGeneralMethods.getColliderCenter(bc), new Vector2(width, height) - new Vector2(1, 1), 0, directionToPush, width*Mathf.Abs(directionToPush.x) + height*Mathf.Abs(directionToPush.y));
		bc.enabled = true;
		
		bool truePush = true;
		
		foreach (RaycastHit2D rh in objectBehind)
		{
			// Trigger colliders, such as switches, don't block a push.
			if (!rh.collider.isTrigger)
			{
				truePush = false;
				
				Debug.Log ("CANT PUSH PSYCH");
				
				if (gs.isInAIZone())
				{
					navHandler.abortPathBecauseUnreachable();
				}
				break;
			}
		}
		
		if (truePush)
		{
			gs.PlaySound("BlockPush");
				
			playerMove.setInCutscene(true);
			pushing = true;
			startPos = transform.position;
			collideTime = MAX_WAIT_TIME;
			
			// This is the angle from up to the push direction, so dividing by 90 gives a direction
			// index; e.g. left is 90, giving 1, and right is 270, giving 3.
			int degrees = (int)Quaternion.FromToRotation(new Vector3(0,1,0), directionToPush).eulerAngles.z;
			
			if (playerCanManuallyInteract())
			{
				handler.pushBlock(colorChar, degrees/90);
			}
		}
	}
	
	public override void AIInteractWith()
	{
		Vector3 playerToMe = scrGeneralMethods.getColliderCenter(bc) - scrGeneralMethods.getColliderCenter(playercoll);
		playerToMe.Normalize();
		
		// Rounding each axis turns the direction into a unit step, e.g. (0.95, 0.31) becomes (1,
		// 0).
		directionToPush = new Vector3(Mathf.RoundToInt(playerToMe.x), Mathf.RoundToInt(playerToMe.y), playerToMe.z);
		
		InteractWith();
	}
	
	
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if (isOnEscalator)
		{
			return;
		}
		
		if (other.gameObject.tag.Equals("Player"))
		{
			colliding = true;
		}
	}
	
	private void updateDirectionToPush()
	{
		Vector3 playerToMe = scrGeneralMethods.getColliderCenter(bc) - scrGeneralMethods.getColliderCenter(playercoll);

		// A push needs the player within 8 units of the block's center on the other axis and
		// moving toward it; if neither axis is that close, the previous direction stays.
		if (Mathf.Abs(playerToMe.x) < 8)
		{
			if (playerToMe.y > 0 && playerMove.isMovingThisDirection(scrGeneralMethods.UP_KEY))
			{
				directionToPush = new Vector3(0,1,0);
			}
			else if (playerToMe.y < 0 && playerMove.isMovingThisDirection(scrGeneralMethods.DOWN_KEY))
			{
				directionToPush = new Vector3(0,-1,0);	
			}
			else
			{
				directionToPush = Vector3.zero;
			}
		}
		else if (Mathf.Abs(playerToMe.y) < 8)
		{
			if (playerToMe.x > 0 && playerMove.isMovingThisDirection(scrGeneralMethods.RIGHT_KEY))
			{
				directionToPush = new Vector3(1,0,0);
			}
			else if (playerToMe.x < 0 && playerMove.isMovingThisDirection(scrGeneralMethods.LEFT_KEY))
			{
				directionToPush = new Vector3(-1,0,0);	
			}
			else
			{
				directionToPush = Vector3.zero;
			}
		}
	}
	
	void OnCollisionExit2D(Collision2D other)
	{
		if (other.gameObject.tag.Equals("Player"))
		{
			collideTime = MAX_COLLIDE_TIME;
			colliding = false;
		}
	}
	
	public bool isBeingPushed()
	{
		return pushing;
	}
	
	protected override void OnPause()
	{
	}
	
	protected override void OnUnPause()
	{
	}
	
	public override void turnCharToFaceMe()
	{
		Vector3 playerToMe = scrGeneralMethods.getColliderCenter(bc) - scrGeneralMethods.getColliderCenter(playerMove.getCorrectCollider());
		playerMove.faceDirection(playerToMe);
		
		playerMove.AIMoveCloserTowards(playerToMe);
	}

	public void reset()
	{
		transform.position = levelLoadPos;
	}
}
