/*
 * Switches binocular mode on the scene's scrAIZoneEffect. The interact key turns it on while the
 * player is in range, and the back key turns it off. The binocularMode flag keeps either call from
 * repeating, and AI interaction does nothing.
 */
using UnityEngine;

public class scrBinocularTrigger : scrPickupInteractable {
	scrAIZoneEffect AIEffect;
	bool binocularMode = false;

	void Start () {
		base.Start();
		AIEffect = GameObject.FindObjectOfType<scrAIZoneEffect>();
	}
	
	protected override void UpdateUnPaused () {
		if (playerCanManuallyInteract() && nextToChar && Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && !binocularMode) {
			InteractWith();
		}
		if (this.binocularMode && Input.GetKeyDown(scrGeneralMethods.BACK_KEY)) {
			this.StopEffect();
		}
	}

	protected override void Interact () {
		if (!this.binocularMode) {
			AIEffect.setBinocularMode(true);
			binocularMode = true;
		}
	}

	private void StopEffect() {
		if (this.binocularMode) {
			AIEffect.setBinocularMode(false);
			binocularMode = false;
		}
	}
	
	public override void AIInteractWith () {}

	/// <summary>
	/// Entering is handled the same as staying, so the prompt appears on the first frame of
	/// overlap.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) { OnTriggerStay2D (other); }
	void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag.Equals ("Player")) {
			nextToChar = true;
			enableExclamation();
		}
	}
	
	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
