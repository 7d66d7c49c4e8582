using UnityEngine;

public class scrCutscene2 : scrCutscene {
	scrNavHandler navHandler;
	
	public GameObject sarah;
	
	bool[] dialogDone = new bool[1];
	
	void Start () {
		base.Start ();
		
		//Gets the nav handler
		navHandler = FindObjectOfType<scrNavHandler>();
		
		//If this cutscene is not supposed to play, then destroy it and end the script
		if(isNextCutscene()) {
			// The player faces up when the scene loads.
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
				playerMove.setLastDirection(0);
				gs.displayDialog(gs.cutscene2[0], scrGeneralMethods.getDialogOption());
				// Sets Sarah as the target and forces AI mode off until her reply is chosen.
				navHandler.setPermanentGoal(sarah.GetComponent<scrInteractable>());
				navHandler.gameForcesAIModeOff = true;
				
				playerMove.setInCutscene(false);
			} else if(gs.state.NPCDialogPoints[24] == 1) {
				navHandler.gameForcesAIModeOff = false;
				playerMove.setLastDirection(0);
				
				int choice = FindObjectOfType<scrDialogHandler>().getLastChoiceNum();
				// An AI mode answer uses the fourth reply, at index 3.
				if(choice == scrDialogHandler.AI_DIALOG_CHOICE) 
					choice = 3;
				
				gs.displayDialog(gs.cutscene2Choices[choice], scrGeneralMethods.getDialogOption());
				
				FindObjectOfType<scrDialogHandler>().applyAIModeChanges();
				
				EndCutscene();
				navHandler.clearPermanentGoal();
				// Removes the whole object so the cutscene cannot start again.
				Destroy(gameObject);
			}
		}
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
