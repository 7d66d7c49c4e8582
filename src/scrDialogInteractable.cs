/*
 * Turns the player to playerDirection and opens the dialog for npcNum. Manual and AI interaction
 * use the same path.
 */
using UnityEngine;

public class scrDialogInteractable : scrPickupInteractable {
	public int npcNum = 0;
	public int playerDirection = 0;

	protected new void Start () {
		base.Start();
	}

	protected override void Interact() {
		disableExclamation();
		playerMove.setLastDirection(playerDirection);
		gs.displayDialog(this.npcNum, scrGeneralMethods.getDialogOption());
	}
	
	protected override void OnPause () {}
	protected override void OnUnPause () {}

	public override void AIInteractWith() {
		InteractWith();
	}
}
