/*
 * Base for interactables. Awake caches the player mover, nav handler and game state. InteractWith
 * is the shared entry point: it plays the sound and runs the subclass's Interact, unless a
 * permanent nav goal targets a different interactable, in which case it shows antiInteractSnark
 * instead.
 */
using UnityEngine;

public abstract class scrInteractable : scrPauseable {
	public string soundName = "Interact";
	protected scrPlayerMovement playerMove = null;
	protected scrNavHandler navHandler = null;
	protected scrGameState gs = null;

	protected void Awake () {
		playerMove = GameObject.FindObjectOfType<scrPlayerMovement>();
		navHandler = GameObject.FindObjectOfType<scrNavHandler>();
		gs = GameObject.FindObjectOfType<scrGameState>();
	}

	protected void PlayInteractSound() {
		// gs is still null if this is called before Awake has run, so Awake is called to fill it.
		if (gs == null) Awake();
		gs.PlaySound(soundName);
	}

	abstract protected void Interact ();
	abstract public void AIInteractWith();


	/************** MANDATORY PUBLIC METHODS **************/

	/// <summary>
	/// What should occur when you interact with this interactable directly.
	/// </summary>
	public void InteractWith() {
		if (navHandler.hasPermanentGoal() && !navHandler.getPermanentGoal().getInteractable().Equals(this)) {
			FindObjectOfType<scrGameState>().displayDialog(FindObjectOfType<scrGameState>().antiInteractSnark);
		}
		else {
			PlayInteractSound();
			Interact();
		}
	}

	protected bool playerCanManuallyInteract() {
		return (playerMove != null && !playerMove.isInAIMode());
	}

	abstract public void turnCharToFaceMe();
}
