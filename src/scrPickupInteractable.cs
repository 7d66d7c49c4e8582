/*
 * Shows a floating prompt over the player for trigger-based interactables. Entering or staying in
 * the trigger marks the player in range and spawns the prompt unless a dialog is open. Leaving
 * clears both, and while in range the interact key calls InteractWith. Start finds the dialog
 * handler and the player, falling back to the "Player" tag.
 */
using UnityEngine;

public abstract class scrPickupInteractable : scrInteractable {

	protected GameObject exclamation = null;
	protected GameObject player = null;
	protected bool nextToChar = false;
	protected scrDialogHandler dialogHandler = null;
	
	// Use this for initialization
	protected void Start () {
		if (FindObjectOfType<scrDialogHandler>()) {
			dialogHandler = FindObjectOfType<scrDialogHandler>();
		}
		else {
			dialogHandler = null;
		}
		if (FindObjectOfType<scrPlayerMovement>()) {
			player = FindObjectOfType<scrPlayerMovement>().gameObject;
		}
		else {
			player = GameObject.FindGameObjectWithTag("Player");
		}
	}
	
	protected override void UpdateUnPaused() {
		if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && playerCanManuallyInteract() && nextToChar) {
			InteractWith();
		}
	}

	/************** COLLISION FUNCTIONS **************/
	public void OnTriggerEnter2D (Collider2D other) {
		OnTriggerStay2D(other);
	}

	protected void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag == "Player" && (dialogHandler == null || !dialogHandler.isCurrentlyInDialog())) {
			nextToChar = true;
			enableExclamation ();
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.tag == "Player") {
			nextToChar = false;
			disableExclamation ();
		}
	}


	/************** INTERACTIONS W/ OTHER CLASSES **************/

	protected void enableExclamation () {
		// The null check keeps a single prompt even though OnTriggerStay2D calls this every frame.
		if (exclamation == null) {
			exclamation = (GameObject)Instantiate(Resources.Load("preExclamation"), 
			                player.transform.position + new Vector3(0, 28f, 0), Quaternion.identity);
			exclamation.transform.parent = player.transform;
		}
	}

	protected void disableExclamation () {
		// Set to null after Destroy so the next enableExclamation creates a new prompt.
		Destroy(exclamation);
		exclamation = null;
	}

	public override void turnCharToFaceMe() {
		// Passes the vector from the player's collider center to this object.
		playerMove.faceDirection(transform.position - scrGeneralMethods.getColliderCenter(this.playerMove.getCorrectCollider()));
	}

	void OnDisable() {
		if (exclamation != null) {
			disableExclamation();
		}
	}
}
