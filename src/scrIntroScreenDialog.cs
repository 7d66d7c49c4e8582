/*
 * Title menu with four rows: new game, load, credits, and a preset save that starts in Town. A
 * marker moves 32 units per row. Interact either starts a dialog and flags a room change, or loads
 * Credits at once. While a marker reset or room change is pending, everything else waits until the
 * dialog handler is idle. The screen then fades and the level stored in the game state loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scrIntroScreenDialog : scrPauseable {
	private const float INITIAL_WAIT = 1f; //time to wait before the initial dialog is displayed
	private const float FADE_MAX = 1f;
	private const int MAX_SELECTION = 3;

	private scrDialogHandler dialogHandler;
	private bool displayedInitialDialog;
	private float initialTimer = INITIAL_WAIT;
	private float fadeTimer = FADE_MAX;
	private scrGameState gs;
	private GameObject marker;
	/// <summary>
	/// Starts true, so the marker is put on row 0 once no dialog is running.
	/// </summary>
	private bool switchSelection = true;
	private bool goToRoom;
	private scrCameraShader camShader;

	/// <summary>
	/// Marker position for row 0; row n sits 32n lower, so row 3 is at (-70, -172).
	/// </summary>
	private Vector3 pos1 = new Vector3(-70, -76);

	private int selection;

	// Use this for initialization
	void Start () {
		dialogHandler = FindObjectOfType<scrDialogHandler>();
		gs = FindObjectOfType<scrGameState>();
		marker = transform.GetChild(0).gameObject;
		camShader = FindObjectOfType<scrCameraShader>();
	}

	protected override void UpdateUnPaused() {
		if(switchSelection) {
			if(dialogHandler.isCurrentlyInDialog()) {
				return;
			}
			marker.transform.position = pos1;
			selection = 0;
			switchSelection = false;
			return;
		} if (goToRoom) {
			if(dialogHandler.isCurrentlyInDialog()) {
				return;
			}
			// screenFade falls with fadeTimer from 1 to 0; halfway through FADE_MAX it is 0.5.
			if(fadeTimer > 0f){
				fadeTimer -= Time.deltaTime;
				camShader.screenFade = fadeTimer/FADE_MAX;
			} else {
				goToRoom = false;
				fadeTimer = FADE_MAX;
				SceneManager.LoadScene(gs.state.levelPlayed);
			}
			return;
		}

		// Counts down only on frames that get past the reset and transition checks above; menu
		// keys are read during the wait.
		if(initialTimer > 0) {
			initialTimer -= Time.deltaTime;
		} else if(!displayedInitialDialog) {
			displayedInitialDialog = true;
			gs.displayDialog(gs.initialIntro + "&" + gs.controlsIntro, scrDialogHandler.dialogOption.automatic);
		}

		if(Input.GetKeyDown(scrGeneralMethods.UP_KEY)) {
			if(selection != 0){
				selection--;
				marker.transform.position = pos1 + new Vector3(0, -32 * selection);
				gs.PlaySound("Menu_Move");
			}
		} else if(Input.GetKeyDown(scrGeneralMethods.DOWN_KEY)){
			if(selection != MAX_SELECTION){
				selection++;
				marker.transform.position = pos1 + new Vector3(0, -32 * selection);
				gs.PlaySound("Menu_Move");
			}
		} else if(Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY)) {
			gs.PlaySound("Interact");
			if(selection == 0) {
				gs.displayDialog(gs.newGameIntro, scrDialogHandler.dialogOption.automatic);
				gs.state.roomStartLoc = new Vector3(320, -56, 0);
				gs.state.levelPlayed = "House";
				goToRoom = true;
			} else if(selection == 1) {
				// After a failed load the menu shows a message and puts the marker back on row 0
				// once that dialog closes.
				if(gs.Load()) {
					gs.displayDialog(gs.loadGameIntro, scrDialogHandler.dialogOption.automatic);
					goToRoom = true;
				} else {
					gs.displayDialog(gs.cannotLoadGameIntro, scrDialogHandler.dialogOption.automatic);
					switchSelection = true;
				}
			} else if(selection == 2) {
				SceneManager.LoadScene("Credits");
			} else { //selection == 3
                // Sets the target level and start point before goToRoom makes the fade load them.
                SetUpExperimentalDesignSave();
                gs.displayDialog("", scrDialogHandler.dialogOption.automatic);
                goToRoom = true;
			}
		}
	}

    /// <summary>
    /// Writes a fixed state straight into gs.state: a Town start point, LV 3 with 35 of 35 HP, ATK
    /// 3, four dialog points, two enemy level-ups and the last finished cutscene.
    /// </summary>
    private void SetUpExperimentalDesignSave() {
        gs.state.roomStartLoc = new Vector2(-512, 350);
        gs.state.levelPlayed = "Town";
        gs.state.startDirection = 0;
        gs.state.NPCDialogPoints[17] = 1;
        gs.state.NPCDialogPoints[20] = 1;
        gs.state.NPCDialogPoints[24] = 1;
        gs.state.NPCDialogPoints[26] = 1;
        gs.state.enemyLevelUps[0] = true;
        gs.state.enemyLevelUps[1] = true;
        gs.state.LV = 3;
        gs.state.HP = 35;
        gs.state.MAX_HP = 35;
        gs.state.ATK = 3;
        gs.state.lastCutsceneFinished = 16;
    }

    protected override void OnPause() {

	}

	protected override void OnUnPause() {
		
	}
}
