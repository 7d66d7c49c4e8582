/*
 * Shows one dialog as cutscene 9 when it is next, then calls EndCutscene on following frames;
 * unlike cutscene 8, this script is not destroyed afterwards.
 */
using UnityEngine;

public class scrCutscene9 : scrCutscene {
	private scrNavHandler navHandler;
	private bool[] dialogDone = new bool[1];

	void Start() {
		base.Start();
		navHandler = FindObjectOfType<scrNavHandler>();
		if(isNextCutscene()){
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
				gs.displayDialog(gs.cutscene9[0], scrGeneralMethods.getDialogOption());
			}else{
				EndCutscene();
			}
		}
	}

	protected override void OnPause(){}
	protected override void OnUnPause(){}
}
