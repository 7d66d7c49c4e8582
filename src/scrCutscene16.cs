using UnityEngine;

public class scrCutscene16 : scrCutscene {
	GameObject AIZoneArea;
	bool[] dialogDone = new bool[1];
	
	void Start () {
		base.Start ();
		
		// Keeps the zone object itself; the cutscene waits until that object has been destroyed.
		AIZoneArea = FindObjectOfType<scrAIZoneFinisher>().gameObject;
	}
	
	protected override void UpdateUnPaused () {
		// Does nothing while the zone object still exists.
		if(AIZoneArea == null) {
			//If we are not currently in a cutscene, and this is the next cutscene in
			//order, then begin it
			if(isNextCutscene() && !isHappening) 
				BeginCutscene();
			else if(isHappening) {
				//First dialog in cutscene
				if(!dialogDone[0]) {
					dialogDone[0] = true;
					gs.displayDialog(gs.cutscene16[0], scrGeneralMethods.getDialogOption());
				} else
					EndCutscene();
			} else
				Destroy(gameObject);
		}
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
