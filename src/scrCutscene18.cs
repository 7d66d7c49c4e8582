/*
 * Drives a branching conversation with NPC 24 that carries on across several dialogs and reads the
 * stored dialog choices to pick each reply. Start advances NPC 24's dialog and removes gabrielle.
 * Update forces AI mode off once the talk begins. UpdateUnPaused then moves through either the
 * hand-guided walk or the joke exchange, after which Maria walks to a spot and closes the scene.
 * Choices are kept between dialogs because their clearing is turned off when the cutscene begins
 * and turned back on when it ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class scrCutscene18 : scrCutscene {
	public GameObject sarah;
	public GameObject gabrielle;
	public GameObject maria;
	public GameObject block;
	
	Animator mariaAnim;
	Animator playerAnim;
	
	scrNavHandler navHandler;
	scrDialogHandler dialogHandler;
	
	scrNarratorHand narratorHand;
		
	bool initialForceAIModeOff;
	bool beganHandMovement;
	bool finishedHandMovement;
	bool mariaNext;
	bool mariaEndDialogStarted;
	bool reachedEndPos;
	bool mariaEndDialogFinished;
	
	Vector3 mariaStartPos = new Vector3(-65f, -70f, 0f);
	Vector3 mariaEndPos = new Vector3(248f, 48f, 0f);

	bool[] mariaDialogDone = new bool[1];
	
	void Start () {
		base.Start ();
		
		navHandler = FindObjectOfType<scrNavHandler>();
		dialogHandler = FindObjectOfType<scrDialogHandler>();
		
		mariaAnim = maria.GetComponent<Animator>();
		playerAnim = playerMove.gameObject.GetComponent<Animator>();
		
		if(isNextCutscene()) {
			playerMove.setLastDirection(0);
			
			// Moves NPC 24's dialog from its point after the first talk (1) to the question (2)
			// before she is spoken to.
			gs.advanceDialog(24);
			
			Destroy(gabrielle);
		}
		
		else
			Destroy(gameObject);
	}
	
	/// <summary>
	/// Update is overridden so the AI-mode lock-out below also runs on paused frames, before the
	/// pause check; its flag limits it to once.
	/// </summary>
	void Update() {
		if(isHappening && !initialForceAIModeOff && gs.getNPCTalkingTo() == 24) {
			navHandler.disableAIModeButton = true;
			navHandler.setAIMode(false);
			
			dialogHandler.applyAIModeChanges();
			
			initialForceAIModeOff = true;
			
			playerMove.setInCutscene(true);
			
			sarah.SetActive(false);
		}
		
		if(paused)
			return;
		
		UpdateUnPaused();
	}
	
	protected override void UpdateUnPaused () {
		//If we are not currently in a cutscene, and this is the next cutscene in
		//order, then begin it
		if(isNextCutscene() && !isHappening) {
			BeginCutscene();
			
			
			
			// The player is free to walk, with sarah as the nav goal, until talking to NPC 24 puts
			// them back into the cutscene.
			navHandler.setPermanentGoal(sarah.GetComponent<scrInteractable>());
			playerMove.setInCutscene(false);
			
			dialogHandler.setClearDialogChoicesOnStart(false);
		}
		
		else if(isHappening) {
			//this is after the hand is completed, and it tells us to change direction
			if(beganHandMovement && !finishedHandMovement) {
				// The hand counts as done when it has been destroyed or disabled; only then does
				// the after-hand dialog play.
				if(!isNarratorHandActive()) {
					finishedHandMovement = true;
					
					playerAnim.SetInteger("direction", 90);
					gs.displayDialog(gs.cutscene18AfterHandMovement, scrGeneralMethods.getDialogOption());				
				}
			}
			
			else if(mariaEndDialogStarted) {
				if(!reachedEndPos) {
					maria.transform.position = Vector3.MoveTowards(maria.transform.position, mariaEndPos, 2f);
					
					if(Vector3.Distance(maria.transform.position, mariaEndPos) < 2f) {
						reachedEndPos = true;
						
						mariaAnim.SetBool("walking", false);
						
						maria.GetComponent<scrOneTimeAutoDepth>().Calculate();
					}
				} else if(!mariaDialogDone[0]) {
					mariaDialogDone[0] = true;
					
					// The first choice picks Maria's question: a first choice of 2 inserts
					// C18_MARIA_QUESTIONS[2] between the two text parts, with an '&' before the
					// second part.
					int num = dialogHandler.getAllDialogChoices()[0];
					
					gs.displayDialog(
						scrTextList.C18_MARIA_TEXT_P1 + scrTextList.C18_MARIA_QUESTIONS[num] + "&" +
						scrTextList.C18_MARIA_TEXT_P2,  scrGeneralMethods.getDialogOption());
				} else {
					EndCutscene();
					
					navHandler.clearPermanentGoal();
					dialogHandler.setClearDialogChoicesOnStart(true);
					
					gs.advanceDialog(11);
					
					mariaAnim.SetInteger("direction", 180);
					
					sarah.SetActive(true);
					
					Destroy(gameObject);
				}
			}
			
			else
			
			if(gs.state.NPCDialogPoints[24] == 3) {
				//If came back after getting the first NPC choice
				List<int> dialogChoices = dialogHandler.getAllDialogChoices();
				
				// The number of stored choices marks how far the conversation has got: one after
				// the first answer, two or three after the follow-ups.
				if(dialogChoices.Count == 1) {
					navHandler.disableAIModeButton = false;
					playerMove.setLastDirection(0);
					
					int choice = dialogChoices[0];
					
					gs.displayDialog(gs.cutscene18InitialChoices[choice], scrGeneralMethods.getDialogOption());
										
					dialogHandler.applyAIModeChanges();
				} else if(dialogChoices[0] == 0 || dialogChoices[0] == 2) {
					if(dialogChoices.Count == 2) {
						// AI_DIALOG_CHOICE marks an answer given by AI mode rather than a picked option.
						if(dialogChoices[1] == scrDialogHandler.AI_DIALOG_CHOICE)
							gs.displayDialog(gs.C18_JOKE_QUESTION_AI_ANSWER, scrGeneralMethods.getDialogOption());
						else
							gs.displayDialog(scrTextList.C18_JOKE_CONVO, scrGeneralMethods.getDialogOption());
						
						dialogHandler.applyAIModeChanges();
					} else if(dialogChoices.Count == 3 && !mariaNext) {
						if(dialogChoices[2] == scrDialogHandler.AI_DIALOG_CHOICE)
							gs.displayDialog(gs.C18_JOKE_CONVO_AI_ANSWER, scrGeneralMethods.getDialogOption());
						else
							gs.displayDialog(gs.C18_JOKE_CONVO_ANSWER, scrGeneralMethods.getDialogOption());
						
						dialogHandler.applyAIModeChanges();
						
						// mariaNext stops this reply from repeating; on the next unpaused frame
						// with three choices, the else branch starts Maria's walk.
						mariaNext = true;
					} else {
						startMariaDialog();
					}
				} else if(dialogChoices[0] == 1) {
					if(dialogChoices.Count == 2 && !mariaNext) {
						beganHandMovement = true;
						playerAnim.SetBool("walking", false);
						
						// The glove, loaded from Resources, is given two stops, first 18 units
						// above sarah's parent and then a fixed point; block is shown while it
						// runs.
						narratorHand = ((GameObject)Instantiate(Resources.Load("preNarratorGlove"))).GetComponent<scrNarratorHand>();
						narratorHand.addElement(sarah.transform.parent.position + new Vector3(0f, 18f, 0f), sarah.transform.parent.gameObject, false);
						narratorHand.addElement(new Vector3(285f, 60f, 0f), sarah.transform.parent.gameObject, true);
						narratorHand.activateHand();
						
						block.SetActive(true);
						
						mariaNext = true;
					} else {
						startMariaDialog();
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Unity's overloaded null check also treats a destroyed hand as null here.
	/// </summary>
	bool isNarratorHandActive() {
		return narratorHand != null && narratorHand.isActiveAndEnabled;
	}
	
	/// <summary>
	/// Maria starts walking while facing 270 and the player stands facing 90; the
	/// mariaEndDialogStarted branch then moves her each frame.
	/// </summary>
	void startMariaDialog() {
		mariaEndDialogStarted = true;
		mariaAnim.SetBool("walking", true);
		mariaAnim.SetInteger("direction", 270);
		
		playerAnim.SetBool("walking", false);
		playerAnim.SetInteger("direction", 90);
	}
	
	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
