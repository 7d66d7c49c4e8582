using UnityEngine;

/// <summary>
/// Interactable with a solid collider; range comes from contact rather than a trigger.
/// </summary>
public abstract class scrSolidInteractable : scrInteractable {
	/************** PRIVATE VARIABLES **************/
	protected bool nextToChar = false;

	protected override void UpdateUnPaused() {
		if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && playerCanManuallyInteract() && nextToChar) {
			InteractWith();
		}
	}
	/************** COLLISION FUNCTIONS **************/
	// character will be on the top, bottom, left, or right of point; will not stand in corner
	
	// NOTE: things appear to work a bit differently with collisions; these functions are used
	// instead of the triggerenter/stays
	private void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "Player") {
			nextToChar = true;
		}
	}

	private void OnCollisionExit2D (Collision2D other) {
		if (other.gameObject.tag == "Player") {
			nextToChar = false;
		}
	}
}
