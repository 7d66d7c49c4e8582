/*
 * Pans the camera through fixed points with dialog at each stop, then hands control back for a
 * final dialog. The first dialog runs while the player can still move. Once it closes, or the
 * player stays in this object's trigger, getReadyToMoveCam freezes the player and records where
 * the camera was. The pans then go to the origin, to the enemy and back to that recorded spot at 4
 * units per frame. The scene ends only from OnTriggerStay2D after the camera has returned.
 */
using UnityEngine;

public class scrCutscene6 : scrCutscene {
	Vector3 startCamPos;
	
	Vector3 enemyPos = new Vector3(215f, 418f, -10f);
	Vector3 nothingPos = new Vector3(0f, 0f, -10f);
	
	float moveSpeed = 4;
	
	bool movedToNothing;
	bool movedToEnemy;
	bool movedBack;
	bool finishedAutoDialog0;
	bool beforeTriggerTalk;
	
	scrDialogHandler dialogHandler;
	scrCameraMovement camMove;

	bool[] dialogDone = new bool[4];

	
	void Start () {
		base.Start ();
		
		camMove = FindObjectOfType<scrCameraMovement>();
		dialogHandler = FindObjectOfType<scrDialogHandler>();
		
		if(isNextCutscene()) {
		} else {
			Destroy(gameObject);
		}
	}
	
	protected override void UpdateUnPaused () {
		//If we are not currently in a cutscene, and this is the next cutscene in
		//order, then begin it
		if(isNextCutscene() && !isHappening) 
			BeginCutscene();
		else if(isHappening) {
			//First dialog in cutscene
			if(!dialogDone[0]) {
				dialogDone[0] = true;
				gs.displayDialog(gs.cutscene6[0], scrGeneralMethods.getDialogOption());
				
				playerMove.setInCutscene(false);
			} else if(!finishedAutoDialog0) {
				//Waiting on the automatic dialog in this cutscene to end
				if(!dialogHandler.isCurrentlyInDialog()) {
					getReadyToMoveCam();
				}
			}
		
			//Move the camera to the empty spot
			else if(!movedToNothing) {
				Vector3 newPos = Vector3.MoveTowards(camMove.transform.position, nothingPos, moveSpeed);
				
				camMove.transform.position = newPos;
				
				// A pan is marked done once it is within moveSpeed of the target, so it can stop
				// short: from 10 units away, the steps leave 6, then 2, and 2 < 4 ends it.
				if(Vector3.Distance(newPos, nothingPos) < moveSpeed)
					movedToNothing = true;
			}
			
			//Second bit of dialog
			else if(!dialogDone[1]) {
				dialogDone[1] = true;
				gs.displayDialog(gs.cutscene6[1], scrGeneralMethods.getDialogOption());
			} 
			
								
			//Move the camera to the enemy
			else if(!movedToEnemy) {
				Vector3 newPos = Vector3.MoveTowards(camMove.transform.position, enemyPos, moveSpeed);
				
				camMove.transform.position = newPos;
				
				if(Vector3.Distance(newPos, enemyPos) < moveSpeed)
					movedToEnemy = true;
			}
			
			else if(!dialogDone[2]) {
				dialogDone[2] = true;
				gs.displayDialog(gs.cutscene6[2], scrGeneralMethods.getDialogOption());
			}
			
			
			
			else if(!movedBack) {
				Vector3 newPos = Vector3.MoveTowards(camMove.transform.position, startCamPos, moveSpeed);
				
				camMove.transform.position = newPos;
				
				if(Vector3.Distance(newPos, startCamPos) < moveSpeed) {
					movedBack = true;
					playerMove.setInCutscene(false);
					camMove.setCamTargetPlayer(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Staying in the trigger before the automatic dialog ends cuts that dialog short and starts
	/// the camera stages early.
	/// </summary>
	public void OnTriggerStay2D(Collider2D other) {
		if(!finishedAutoDialog0) {
			dialogHandler.stopAllDialog();
			getReadyToMoveCam();
		}
		
		if(!dialogDone[3] && movedBack) {
			dialogDone[3]= true;
			gs.displayDialog(gs.cutscene6[3], scrGeneralMethods.getDialogOption());
			
			EndCutscene();
			
			Destroy(gameObject);
		}
	}
	
	void getReadyToMoveCam() {
		finishedAutoDialog0 = true;
		playerMove.setInCutscene(true);
		playerMove.setWalking(false);
		
		camMove.setCamTargetPlayer(false);
		
		// The camera position is captured after the camera stops following the player, and the
		// last pan returns it to this spot.
		startCamPos = camMove.transform.position;
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
