/*
 * Plays a short scene between four dialogs: the character on this object walks toward a fixed
 * point and later walks upward, and at the end the doorway becomes the navigation goal. Walking
 * stages last a fixed time counted down with Time.deltaTime, but each frame moves 2 units, so the
 * distance covered depends on the frame rate.
 */
using UnityEngine;

public class scrCutscene3 : scrCutscene {
	const float WALK_TOWARDS_TIMER = 1.3f;
	const float WALK_AWAY_TIMER = 2f;
	
	Animator playerAnim;
	
	float walkTowardsTimer = WALK_TOWARDS_TIMER;
	float walkAwayTimer = WALK_AWAY_TIMER;
	
	public GameObject doorwayTarget;

	bool[] dialogDone = new bool[4];
		
	void Start () {
		base.Start ();
		
		if(isNextCutscene()) {
			playerMove.setLastDirection(180);
			playerMove.transform.position = new Vector3(896, 64, 0);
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
				playerMove.setLastDirection(180);
				gs.displayDialog(gs.cutscene3[0], scrGeneralMethods.getDialogOption());
			} else if(!dialogDone[1]) {
				playerMove.setLastDirection(270);
				dialogDone[1] = true;
				gs.displayDialog(gs.cutscene3[1], scrGeneralMethods.getDialogOption());
				
				GetComponent<Animator>().SetBool("walking", true);
				playerMove.setWalking(false);
				GetComponent<Animator>().SetInteger("direction", 90);
			}
			
			//Basically walk towards
			else if(walkTowardsTimer > 0) {
				walkTowardsTimer -= Time.deltaTime;
				
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(1073, 64, 0), 2f);
			}
			
			//Second bit of dialog
			else if(!dialogDone[2]) {
				GetComponent<Animator>().SetBool("walking", false);
				dialogDone[2] = true;
				gs.displayDialog(gs.cutscene3[2], scrGeneralMethods.getDialogOption());
			}
			
			//Walk away... probably a bit of hack but eh
			else if(walkAwayTimer > 0) {
				walkAwayTimer -= Time.deltaTime;
				
				// Translate moves in local space and has no end point: at 60 frames per second, 2
				// seconds is about 120 frames, or 240 units.
				transform.Translate(new Vector3(0, 2, 0));
				GetComponent<Animator>().SetBool("walking", true);
				playerMove.setWalking(false);
				GetComponent<Animator>().SetInteger("direction", 0);
			}
			
			else if(!dialogDone[3]) {
				dialogDone[3] = true;
				gs.displayDialog(gs.cutscene3[3], scrGeneralMethods.getDialogOption());
			}
			
			else {
				EndCutscene();
				
				FindObjectOfType<scrNavHandler>().setPermanentGoal(doorwayTarget.GetComponent<scrInteractable>());
				
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Pausing freezes the Animator so a walk cycle does not keep playing while the scene is
	/// stopped.
	/// </summary>
	protected override void OnPause() {
		GetComponent<Animator>().speed = 0;
	}
	protected override void OnUnPause() {
		GetComponent<Animator>().speed = 1;
	}
}
