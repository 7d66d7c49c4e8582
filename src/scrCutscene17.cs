/*
 * Runs a scripted walk: the camera is parked, the player walks up to a waypoint, then a character
 * driven by this object's own Animator walks a four-point path with dialog between stages.
 * UpdateUnPaused is a chain of else-if stages, each guarded by a flag, so only one stage runs per
 * unpaused frame and finished stages are skipped. Positions move 2 units per frame and are not
 * scaled by time. After the last dialog the camera follows the player again and the navigation
 * goal becomes the doorway.
 */
using UnityEngine;

public class scrCutscene17 : scrCutscene {
	Vector3 pos1 = new Vector3(-512f, 550f, 0f);
	Vector3 pos2 = new Vector3(-460f, 550f, 0f);
	Vector3 pos3 = new Vector3(-460f, 580f, 0f);
	Vector3 pos4 = new Vector3(-512f, 580f, 0f);
	Vector3 pos5 = new Vector3(-512f, 660f, 0f);
	
	Animator playerAnim;
	
	bool reachedPos1;
	bool reachedPos2;
	bool reachedPos3;
	bool reachedPos4;
	bool reachedPos5;
	bool[] dialogDone = new bool[3];
	
	public GameObject doorwayTarget;
	
	scrCameraMovement cam;
	
	Animator anim;
	
	scrOneTimeAutoDepth autoDepth;

	
	void Start () {
		base.Start ();
		
		// Setup happens only when this cutscene is next; otherwise the whole object is removed.
		if(isNextCutscene()) {
			cam = FindObjectOfType<scrCameraMovement>();
			
			cam.setCamTargetPlayer(false);
			cam.gameObject.transform.position = new Vector3(-512f, 550f, -10f);
			
			playerMove.setLastDirection(0);
			playerMove.transform.position = new Vector3(-512f, 350f, 0f);
			
			playerMove.setWalking(true);
			
			anim = GetComponent<Animator>();
			autoDepth = GetComponent<scrOneTimeAutoDepth>();
		} else {
			Destroy(gameObject);
		}
	}
	
	protected override void UpdateUnPaused () {
		//If we are not currently in a cutscene, and this is the next cutscene in
		//order, then begin it
		if(isNextCutscene() && !isHappening) {
			BeginCutscene();
			
			playerMove.setLastDirection(0);
			playerMove.setWalking(true);
		} else if(isHappening) {
			//Walk to point one
			if(!reachedPos1) {
				
				playerMove.transform.position = Vector3.MoveTowards(playerMove.transform.position, pos1, 2f);
				
				// MoveTowards lands exactly on the target once it is within 2 units, and the check
				// passes on that frame; going from y 350 to 550 takes 100 frames.
				if(Vector3.Distance(playerMove.transform.position, pos1) < 2f) {
					reachedPos1 = true;
					playerMove.setWalking(false);
				}				
			}
			
			//First bit of dialog
			else if(!dialogDone[0]) {
				playerMove.setLastDirection(270);
				dialogDone[0] = true;
				gs.displayDialog(gs.cutscene17[0], scrGeneralMethods.getDialogOption());
				
				anim.SetBool("walking", true);
			}

			//Walk to point two
			else if(!reachedPos2) {
				transform.position = Vector3.MoveTowards(transform.position, pos2, 2f);
				
				if(Vector3.Distance(transform.position, pos2) < 2f) {
					reachedPos2 = true;
					anim.SetBool("walking", false);
				}				
			}

			//Second bit of dialog
			else if(!dialogDone[1]) {
				dialogDone[1] = true;
				gs.displayDialog(gs.cutscene17[1], scrGeneralMethods.getDialogOption());
			}

			//Walk to point three
			else if(!reachedPos3) {
				anim.SetInteger("direction", 0);
				anim.SetBool("walking", true);
				
				transform.position = Vector3.MoveTowards(transform.position, pos3, 2f);
				
				if(Vector3.Distance(transform.position, pos3) < 2f) {
					reachedPos3 = true;
					anim.SetInteger("direction", 90);
					// Depth is recalculated at this and each later waypoint, so the sprite's draw
					// order follows its new position.
					autoDepth.Calculate();
				}				
			}
			
			//Walk to point four
			else if(!reachedPos4) {
				transform.position = Vector3.MoveTowards(transform.position, pos4, 2f);
				
				if(Vector3.Distance(transform.position, pos4) < 2f) {
					reachedPos4 = true;
					anim.SetInteger("direction", 0);
					playerMove.setLastDirection(0);
					autoDepth.Calculate();
				}				
			}
			
			//Walk to point five
			else if(!reachedPos5) {
				transform.position = Vector3.MoveTowards(transform.position, pos5, 2f);
				
				if(Vector3.Distance(transform.position, pos5) < 2f) {
					reachedPos5 = true;
					anim.SetInteger("direction", 180);
					autoDepth.Calculate();
					anim.SetBool("walking", false);
				}				
			}
						
			//Third bit of dialog
			else if(!dialogDone[2]) {
				dialogDone[2] = true;
				gs.displayDialog(gs.cutscene17[2], scrGeneralMethods.getDialogOption());
			}
			
			else {
				EndCutscene();
				
				cam.setCamTargetPlayer(true);
				
				// After the cutscene the navigation handler keeps steering toward the doorway;
				// only this component is removed, so the object stays in the scene.
				FindObjectOfType<scrNavHandler>().setPermanentGoal(doorwayTarget.GetComponent<scrInteractable>());
				
				Destroy(this);
			}
		}
	}

	/// <summary>
	/// Pausing freezes this object's Animator, and unpausing sets its speed back to 1.
	/// </summary>
	protected override void OnPause() {
		GetComponent<Animator>().speed = 0;
	}
	protected override void OnUnPause() {
		GetComponent<Animator>().speed = 1;
	}
}
