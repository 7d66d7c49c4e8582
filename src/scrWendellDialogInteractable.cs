/*
 * Works like the base dialog interaction, but first shows the CD text for the earliest collected
 * CD not yet seen and marks it seen. The npcNum dialog plays only when no unseen CD remains.
 */
using UnityEngine;

public class scrWendellDialogInteractable : scrDialogInteractable {

	protected override void Interact() {
		disableExclamation();
		playerMove.setLastDirection(playerDirection);
		// present a CD if a new one has been found
		for (int i = 0; i < gs.state.collectedCDs.Count; i ++) {
			if (!gs.state.collectedCDs[i].hasBeenSeen()) {
				gs.state.collectedCDs[i].setSeen(true);
				gs.displayDialog(scrTextList.wendellCDText[i], scrGeneralMethods.getDialogOption());
				return;
			}
		}
		gs.displayDialog(npcNum, scrGeneralMethods.getDialogOption());
	}
}
