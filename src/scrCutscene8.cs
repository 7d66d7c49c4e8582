/*
 * Plays one dialog as cutscene 8 only if it is next and AI mode was off at Start. The AI mode
 * button stays disabled from when the dialog opens until a later frame ends the cutscene.
 */
using UnityEngine;

public class scrCutscene8 : scrCutscene {
	private scrNavHandler navHandler;
	private bool[] dialogDone = new bool[1];

	void Start() {
		base.Start();
		navHandler = FindObjectOfType<scrNavHandler>();
		if(isNextCutscene() && !gs.isInAIMode()){
		}else{
			Destroy(this);
		}
	}

	protected override void UpdateUnPaused() {
		if(isNextCutscene() && !isHappening){
			BeginCutscene();
		}else if(isHappening){
			if(!dialogDone[0]){
				dialogDone[0] = true;
				navHandler.disableAIModeButton = true;
				gs.displayDialog(gs.cutscene8[0], scrGeneralMethods.getDialogOption());
			}else{
				EndCutscene();
				navHandler.disableAIModeButton = false;
				Destroy(this);
			}
		}
	}

	protected override void OnPause(){}
	protected override void OnUnPause(){}
}
