using UnityEngine;

/// <summary>
/// Plays only when it is next in order and a boss battle is running; otherwise it removes itself at
/// start.
/// </summary>
public class scrCutscene15 : scrCutscene {
	bool[] dialogDone = new bool[1];
		
	void Start () {
		base.Start ();
		
		//If this cutscene is not supposed to play, then destroy it and end the script
		if(!isNextCutscene() || !gs.isInBossBattle())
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
				// Shown once; the next unpaused frame ends the cutscene.
				gs.displayDialog(gs.cutscene15[0], scrGeneralMethods.getDialogOption());
			} else
				EndCutscene();
		}
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
