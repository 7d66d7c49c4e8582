using UnityEngine;

public class scrEscalator : scrPauseable {
	/// <summary>
	/// Angle in degrees about z; 0 pushes up, 90 pushes left.
	/// </summary>
	public int direction; //measured in terms of angle pointing to add a vector to the block 

	private Vector3 directionToPush;
	private int width = 32, height = 32;
	private GameObject objToMove;
	private scrPlayerMovement playerMove;
	private scrMovableBlock blockMove;
	private bool hasTouchedCenter;
	private Vector3 dirToCenter;
	private const float MOVE_TO_CENTER_TIME = 0.1f, MOVE_MAX_TIME = 0.1f;
	private float moveToCenterTime = MOVE_TO_CENTER_TIME, moveTime = MOVE_MAX_TIME;
	private BoxCollider2D bc;
	private bool isPushingObj;
	private bool shouldStartPushing;
	private scrSwitchPuzzleHandler handler;
	private bool disableTillTriggerExit;
	private Vector3 startPos; //needed to make sure that block gets to the exact spot that it should at the end of pushing
	private GameObject objectTouching;

	void Start () {
		bc = GetComponent<BoxCollider2D>();
		//adjust width and height depends on object's scale
		width = (int)(width*transform.localScale.x);
		height = (int)(height*transform.localScale.y);
		//rotate vector according to object's rotation
		Quaternion rotation = Quaternion.AngleAxis(direction, Vector3.forward);
		directionToPush = rotation * new Vector3(0, 1, 0);
		handler = FindObjectOfType<scrSwitchPuzzleHandler>();
	}

	protected override void UpdateUnPaused () {
		if(shouldStartPushing){
			if(!hasTouchedCenter){
				//move character faster because otherwise the block may never touch the character
				if(blockMove){
					// Blocks are only snapped once within 1 unit of the centre, otherwise they
					// wait while something else moves them.
					if(Vector3.Magnitude(getVectorDifference(objToMove)) < 1f){
						objToMove.transform.Translate(getVectorDifference(objToMove));
						hasTouchedCenter = true;
					}
				}else if(moveToCenterTime > 0){
					// Dividing by the duration covers the full offset in about 0.1 s; the last
					// snap removes any remainder.
					objToMove.transform.Translate(dirToCenter*Time.deltaTime/MOVE_TO_CENTER_TIME);
					moveToCenterTime -= Time.deltaTime;
				}else{
					objToMove.transform.Translate(getVectorDifference(objToMove));
					hasTouchedCenter = true;
					moveToCenterTime = MOVE_TO_CENTER_TIME;
				}
			}else if(isPushingObj){
				//move it pushDistance in the direction it should be moved
				if(moveTime > 0){
					objToMove.transform.Translate(new Vector3(width*directionToPush.x, height*directionToPush.y)*Time.deltaTime/MOVE_MAX_TIME);
					moveTime -= Time.deltaTime;
				}else{
					//reset everything
					moveTime = MOVE_MAX_TIME;
					objToMove.transform.position = startPos+new Vector3(width*directionToPush.x, height*directionToPush.y);
					reset();
				}
			}else{
				// Turn off own collider so the cast does not hit this tile; the box is shrunk by 4
				// so edge contacts with neighbours do not count.
				bc.enabled = false;
				RaycastHit2D[] cast = Physics2D.BoxCastAll(transform.position, new Vector2(width, height)-new Vector2(4,4), 0, directionToPush, width*Mathf.Abs(directionToPush.x)+height*Mathf.Abs(directionToPush.y));
				bc.enabled = true;
				bool shouldPush = true;
				foreach(RaycastHit2D col in cast){
					//wait while another escalator is moving something in the way
					if(handler.getOtherEscalatorMovingObj(gameObject, col.collider.gameObject) != null){
						return;
					}
					if(!col.collider.isTrigger && !col.collider.gameObject.Equals(objToMove)){
						if(col.collider.gameObject.tag.Equals("Player")){
							// A player in the path is parented to the pushed object and carried
							// along instead of blocking.
							col.collider.transform.parent = objToMove.transform;
							playerMove = col.collider.gameObject.GetComponent<scrPlayerMovement>();
							playerMove.setInCutscene(true);
							break;
						}else{
							shouldPush = false;
							break;
						}
					}
				}
				//start pushing this object if it is safe to do so
				if(shouldPush){
					isPushingObj = true;
					// Target start is the tile centre minus the collider offset, so the final
					// position lands exactly one tile away.
					startPos = transform.position - (Vector3)scrGeneralMethods.getColliderOffset(objToMove.GetComponent<Collider2D>());
					if(playerMove){
						playerMove.setLastDirection(direction);
						playerMove.setWalking(false);
					}
				}else{
					reset();
					//this makes it so the block only moves if the player leaves it and retouches it
					disableTillTriggerExit = true;
				}
			}
		}
	}

	void OnTriggerStay2D(Collider2D other) {
		if(disableTillTriggerExit){
			return;
		}
		// Only the first toucher is tracked until reset clears it.
		if(objectTouching == null){
			objectTouching = other.gameObject;
			handler.checkMovePermission(objectTouching);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(objToMove != null && other.gameObject.Equals(objToMove)){
			//started moving backwards
			if(isPushingObj && moveTime > 0){
				// Ending the timer makes the next update snap to the end position at once.
				moveTime = 0f;
			}
		}
		disableTillTriggerExit = false;
	}
	
	//called by the ObjMovable switch when it is in the path of this escalator (sometimes) so it can begin pushing itself
	public void activate(){
		objToMove = objectTouching;
		playerMove = objToMove.GetComponent<scrPlayerMovement>();
		blockMove = objToMove.GetComponent<scrMovableBlock>();
		if(playerMove){
			playerMove.setInCutscene(true);
		}
		if(blockMove){
			blockMove.isOnEscalator = true;
		}
		calcDirToCenter(objToMove);
		shouldStartPushing = true;
		// Within 4 units counts as already centred and skips the centring move.
		if(Vector3.Magnitude(getVectorDifference(objToMove)) < 4f){
			hasTouchedCenter = true;
		}
	}

	//resets the variables needed for another push
	private void reset(){
		isPushingObj = false;
		hasTouchedCenter = false;
		shouldStartPushing = false;
		if(playerMove){
			playerMove.setInCutscene(false);
		}
		if(blockMove){
			blockMove.isOnEscalator = false;
		}
		if(playerMove && blockMove){
			playerMove.gameObject.transform.parent = null;
		}
		// The handler is told about the object after the toucher is cleared, so it sees the tile
		// as free.
		GameObject sentObj = objectTouching;
		objectTouching = null;
		handler.checkMovePermission(sentObj);
		objToMove = null;
		playerMove = null;
		blockMove = null;
	}

	public void setDisableTillTriggerExit(bool val){
		disableTillTriggerExit = val;
	}

	public GameObject getObjTouching(){
		return objectTouching;
	}

	public GameObject getObjToMove(){
		return objToMove;
	}

	protected override void OnPause(){}
	protected override void OnUnPause(){}

	private void calcDirToCenter(GameObject go){
		dirToCenter = getVectorDifference(go);
	}

	private Vector3 getVectorDifference(GameObject go){
		return transform.position - scrGeneralMethods.getColliderCenter(go.GetComponent<Collider2D>());
	}
}
