using UnityEngine;

/// <summary>
/// Plays as a chain of one-shot steps: each frame runs only the first unfinished step, so dialog
/// and camera pans happen strictly in field order.
/// </summary>
public class scrCutscene14 : scrCutscene {
	scrNavHandler navHandler;
	bool movedToBoss;
	bool movedToSave;
	bool movedBack;
	
	scrCameraMovement camMove;
	
	/// <summary>
	/// The z of -10 keeps the camera in front of the scene; the pans end back here instead of on
	/// the player, so the camera is handed back from this spot.
	/// </summary>
	Vector3 initialPos = new Vector3 (404f, 806f, -10f);
	Vector3 bossPos = new Vector3 (400f, 1546f, -10f);
	Vector3 savePos = new Vector3 (400f, 1136f, -10f);
	/// <summary>
	/// Units per frame, not per second, so the pan speed follows frame rate.
	/// </summary>
	float moveSpeed = 6;
	
	bool[] dialogDone = new bool[3];
	
	

	
	void Start () {
		base.Start ();
		
		camMove = FindObjectOfType<scrCameraMovement>();
		
		//Gets the nav handler
		navHandler = FindObjectOfType<scrNavHandler>();
		
		//If this cutscene is not supposed to play, then destroy it and end the script
		if(!isNextCutscene())
			Destroy(this);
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
				gs.displayDialog(gs.cutscene14[0], scrGeneralMethods.getDialogOption());
				// Detaches the camera from the player before the pans; without this the follow
				// logic would fight the manual moves.
				camMove.setCamTargetPlayer(false);
			} else if(!movedToBoss) {
				Vector3 newPos = Vector3.MoveTowards(camMove.transform.position, bossPos, moveSpeed);
				
				camMove.transform.position = newPos;
				
				// Stops once within one step of the target, e.g. 5.9 units away counts as arrived
				// with a speed of 6.
				if(Vector3.Distance(newPos, bossPos) < moveSpeed)
					movedToBoss = true;
			} else if(!dialogDone[1]) {
				dialogDone[1] = true;
				gs.displayDialog(gs.cutscene14[1], scrGeneralMethods.getDialogOption());
			} else if(!movedToSave) {
				Vector3 newPos = Vector3.MoveTowards(camMove.transform.position, savePos, moveSpeed);
				
				camMove.transform.position = newPos;
				
				if(Vector3.Distance(newPos, savePos) < moveSpeed)
					movedToSave = true;
			} else if(!dialogDone[2]) {
				dialogDone[2] = true;
				gs.displayDialog(gs.cutscene14[2], scrGeneralMethods.getDialogOption());
			} else if(!movedBack) {
				Vector3 newPos = Vector3.MoveTowards(camMove.transform.position, initialPos, moveSpeed);
				
				camMove.transform.position = newPos;
				
				if(Vector3.Distance(newPos, initialPos) < moveSpeed) {
					movedBack = true;
					// Returned to the player only after the pan back, so the hand-off does not
					// jump.
					camMove.setCamTargetPlayer(true);
				}
			} else {
				EndCutscene();
			}
		}
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
