/*
 * Lets the player choose a previously visited save point and be carried there. Interact marks this
 * point visited, moves the player, lists the other visited points and opens a menu. The unpaused
 * update then handles up/down selection, confirm and back. Confirm spawns a narrator hand that
 * holds the player. Once the hand is gone, the stored choice becomes a scene change through a
 * scrMoveBetweenRooms added at runtime. itemSelected carries the choice across those frames, and
 * -1 means no choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class scrSavePointTeleport : scrPickupInteractable {
	/************** PRIVATE VARIABLES **************/
	int worldIndex = -1; // this object will look at its parent (a save point) to get this
	/// <summary>
	/// World indices of the other visited save points, in ascending order. Menu row i maps to entry
	/// i.
	/// </summary>
	List<int> savePointsVisited; // same as above
	
	// These values determine where in relation to the savepoint the character will appear
	Vector3 characterPosition = new Vector3(0, 22f, 0f);

	bool activated = false;
	bool dialogInitialized = false;
	GameObject dialogToBePlacedOnCamera;
	TextMesh textMesh;
	GameObject pointer;
	scrPlayerMovement charMove;
	scrCameraMovement camMove;
	int itemSelected = -1; // -1 as nothing selected
	scrNarratorHand narratorHand;

	public void Start () {
		base.Start();
		gs = GameObject.FindObjectOfType<scrGameState>();
		// The object deactivates itself when lastCutsceneFinished is below 14 and no scrCutscene14
		// is in the scene.
		if (gs.state.lastCutsceneFinished < 14 && FindObjectOfType<scrCutscene14>() == null) { this.gameObject.SetActive(false); }
		// worldIndex is copied from the first scrSavePoint found.
		worldIndex = FindObjectOfType<scrSavePoint>().worldIndex;
		charMove = FindObjectOfType<scrPlayerMovement>();
		camMove = FindObjectOfType<scrCameraMovement>();
		dialogToBePlacedOnCamera = this.transform.GetChild(0).gameObject;
		textMesh = dialogToBePlacedOnCamera.transform.GetChild(0).GetChild(0).gameObject.GetComponent<TextMesh>();
		pointer = dialogToBePlacedOnCamera.transform.GetChild(0).GetChild(1).gameObject;
		savePointsVisited = new List<int>();
	}

	protected override void UpdateUnPaused() {
		if (activated) {
			if (!dialogInitialized) {
				// Pauses everything, then unpauses this object so its own update keeps reading
				// menu input.
				gs.PauseAll();
				paused = false;
				if (gs.isInAIMode()) {
					gs.setInAIMode(false);
				}
				dialogToBePlacedOnCamera.SetActive(true);
				// Subtracting the camera's z puts the menu at the camera's x and y with z at 0.
				dialogToBePlacedOnCamera.transform.position = camMove.transform.position + new Vector3(0f, 0f, -camMove.transform.position.z);
			}
			if (Input.GetKeyDown (scrGeneralMethods.UP_KEY) && itemSelected > 0) { itemSelected --; }
			// Selection stays within 0 to Count-1. With an empty list, neither key moves it off 0.
			if (Input.GetKeyDown (scrGeneralMethods.DOWN_KEY) && itemSelected < savePointsVisited.Count - 1) { itemSelected ++; }

			// Teleporting needs at least one other visited point. itemSelected is kept for the
			// drop step further down.
			if (Input.GetKeyDown (scrGeneralMethods.INTERACT_KEY) && savePointsVisited.Count > 0) { // teleport
				activated = false;
				gs.UnPauseAll();
				dialogToBePlacedOnCamera.SetActive(false);

				// start narrator hand
				gs.initHandVars();
				this.narratorHand = ((GameObject)Instantiate(Resources.Load("preNarratorGlove"))).GetComponent<scrNarratorHand>();
				narratorHand.addElement(charMove.transform.position + new Vector3(0f, -16f, 0), charMove.gameObject, false);
				narratorHand.activateHand();
				// Colliders stay off while the hand carries the player.
				playerMove.setAllColliders(false);
				// destroy the original savepoint
				Destroy(FindObjectOfType<scrSavePoint>());
			}
			if (Input.GetKeyDown (scrGeneralMethods.BACK_KEY)) {
				this.activated = false;
				gs.UnPauseAll ();
				dialogToBePlacedOnCamera.SetActive (false);
				// Setting -1 means the drop step never runs after backing out.
				itemSelected = -1; // nothing selected
			}

			// Each row is 15 units below the one before, starting 60 units up. For example,
			// itemSelected 2 gives a y offset of 30.
			pointer.transform.position = dialogToBePlacedOnCamera.transform.position + new Vector3(-65, 60 - 15 * itemSelected);
		}
		else {
			// do nothing if you just teleported or something
			if (isNarratorHandActive()) { return; }
			else if (itemSelected != -1) {
				// Reached only once the hand is no longer active. IMPOSSIBLE_VEC is passed as both
				// the hand drop point and the arrival location.
				gs.handShouldDropChar = true;
				gs.whereHandShouldDropChar = scrGeneralMethods.IMPOSSIBLE_VEC;
				scrMoveBetweenRooms useToAvoidRedundancy = this.gameObject.AddComponent<scrMoveBetweenRooms>();
				useToAvoidRedundancy.location = scrGeneralMethods.IMPOSSIBLE_VEC;
				// Only world indices 0 and 1 map to scenes. Any other index leaves levelToLoad at
				// its default.
				if (savePointsVisited[itemSelected] == 0) { useToAvoidRedundancy.levelToLoad = "House"; }
				else if (savePointsVisited[itemSelected] == 1) { useToAvoidRedundancy.levelToLoad = "area8"; }
				useToAvoidRedundancy.inCodeTrigger();
				// Cleared so the scene change is requested only once.
				itemSelected = -1;
			}
			else if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && playerCanManuallyInteract() && nextToChar) {
				InteractWith();
			}
		}
	}

	protected override void Interact () {
		// The point is marked visited before the list is built, but populateSavePointList skips
		// worldIndex, so it never appears in the menu.
		gs.state.savePointsVisited[this.worldIndex] = true;
		disableExclamation();
		activated = true;
		dialogInitialized = false;
		// The selection starts on the top row.
		itemSelected = 0;
		charMove.transform.position = this.getPositionToDropCharacter();
		charMove.setLastDirection(0); // faceup
		populateSavePointList ();
		setTextBox ();
		// display snark
		gs.randomDisplayDialog(gs.teleportSnark, scrDialogHandler.dialogOption.pause);
	}

	public override void AIInteractWith () {}

	public void OnTriggerEnter2D (Collider2D other) { OnTriggerStay2D (other); }
	protected void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag == "Player" && 
		    (dialogHandler == null || !dialogHandler.isCurrentlyInDialog()) &&
		    !isNarratorHandActive()) {
			nextToChar = true;
			enableExclamation ();
		}
	}
	
	private void populateSavePointList() {
		savePointsVisited.Clear();
		for (int i = 0; i < gs.state.savePointsVisited.Length; i ++) {
			if (gs.state.savePointsVisited[i] && i != worldIndex) { savePointsVisited.Add(i); }
		}
	}

	private bool isNarratorHandActive() { return narratorHand != null && narratorHand.isActiveAndEnabled; }

	private void setTextBox() {
		textMesh.text = string.Empty;
		// One line per entry, in list order, so the pointer row matches the index.
		foreach (int i in savePointsVisited) { textMesh.text += scrTextList.savePointNames[i] + "\n"; }
	}

	public Vector3 getPositionToDropCharacter() {
		return this.transform.position + characterPosition;
	}

	/// <summary>
	/// Lets other code register a hand so that isNarratorHandActive tracks it.
	/// </summary>
	public void setNarratorHand(scrNarratorHand hand) {
		this.narratorHand = hand;
	}
	
	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
