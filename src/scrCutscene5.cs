using UnityEngine;

public class scrCutscene5 : scrCutscene {
	/// <summary>
	/// Time in seconds that the draw animation plays after the first dialog.
	/// </summary>
	const float DRAW_TIMER = 1f;
	
	scrNavHandler navHandler;
	Animator anim;
	
	public GameObject wren;
	
	bool shouldBeAnimating;
	bool disabledSR;
	
	bool[] dialogDone = new bool[2];
	float drawTimer = DRAW_TIMER;
	
	void Start () {
		base.Start ();
		
		navHandler = FindObjectOfType<scrNavHandler>();
		
		anim = GetComponent<Animator>();
		// The animation stays frozen until the draw step starts.
		anim.speed = 0;
		
		//If this cutscene is not supposed to play, then destroy it and end the script
		if(isNextCutscene()) {
			playerMove.transform.position = new Vector3(1138f, 1163f, 0f);
		} else {
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// While paused, still hides this sprite once NPC 20 is being talked to.
	/// </summary>
	void Update() {
		if(paused) {
			if(gs.getNPCTalkingTo() == 20 && !disabledSR) {
				disabledSR = true;
				
				GetComponent<SpriteRenderer>().enabled = false;
			}
		} else {
			UpdateUnPaused();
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
				gs.displayDialog(gs.cutscene5[0], scrGeneralMethods.getDialogOption());
			} else if(drawTimer > 0) {
				shouldBeAnimating = true;
				// Marks that the animation should resume after a pause.
				anim.speed = 1;
				drawTimer -= Time.deltaTime;
			} else if(!dialogDone[1]) {
				dialogDone[1] = true;
				gs.displayDialog(gs.cutscene5[1], scrGeneralMethods.getDialogOption());
				navHandler.setPermanentGoal(wren.GetComponent<scrInteractable>());
				navHandler.gameForcesAIModeOff = true;
				
				playerMove.setInCutscene(false);
			} else if(gs.state.NPCDialogPoints[20] == 1) {
				EndCutscene();
				navHandler.gameForcesAIModeOff = false;
				navHandler.clearPermanentGoal();
				Destroy(gameObject);
			}
		}
	}

	protected override void OnPause() {
		// A pause can come before Start has fetched the animator.
		if(anim == null)
			anim = GetComponent<Animator>();

		anim.speed = 0;
	}
	protected override void OnUnPause() {
		// Resumes only if the draw step has begun, so unpausing does not start it early.
		if(shouldBeAnimating) {
			anim.speed = 1;
		}
	}
}
