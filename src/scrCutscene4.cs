using UnityEngine;

public class scrCutscene4 : scrCutscene {
	scrNavHandler navHandler;
	bool talkedToSeth;
	
	public GameObject seth;
	public GameObject ryker;
	
	bool[] dialogDone = new bool[2];
	
	void Start () {
		base.Start ();
		
		//Gets the nav handler
		navHandler = FindObjectOfType<scrNavHandler>();
		
		//If this cutscene is not supposed to play, then destroy it and end the script
		if(isNextCutscene()) {
			playerMove.setLastDirection(0);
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
				gs.displayDialog(gs.cutscene4[0], scrGeneralMethods.getDialogOption());
				// Seth is the first target; AI mode stays off until his dialog point reaches 1.
				navHandler.setPermanentGoal(seth.GetComponent<scrInteractable>());
				navHandler.gameForcesAIModeOff = true;
				
				playerMove.setInCutscene(false);
			} else if(gs.state.NPCDialogPoints[17] == 1 && !talkedToSeth) {
				// Set once so Ryker is only set as the goal one time.
				talkedToSeth = true;
				navHandler.gameForcesAIModeOff = false;
				navHandler.setPermanentGoal(ryker.GetComponent<scrInteractable>());
			} else if(gs.getNPCTalkingTo() == 26 && !dialogDone[1]) {
				dialogDone[1] = true;
				gs.displayDialog(gs.cutscene4[1], scrGeneralMethods.getDialogOption());
				
				EndCutscene();
				navHandler.clearPermanentGoal();
				Destroy(gameObject);
			}
		}
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
