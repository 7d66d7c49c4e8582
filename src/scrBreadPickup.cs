using UnityEngine;

/// <summary>
/// Bread on the ground; touching it picks it up while the bag has room, otherwise the player may
/// eat it in place.
/// </summary>
public class scrBreadPickup : scrPickupInteractable {
	public string breadName = string.Empty;

	protected new void Start () {
		base.Start();
	}

	protected override void UpdateUnPaused() {
		if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && playerCanManuallyInteract() && nextToChar) {
			// Records the item use against the current HP before the bread is consumed.
			gs.state.addItemUsage(gs.state.HP, scrGameState.breadItems[breadName], false);
			eat();
		}
	}

	protected void eat(){
		gs.state.eatBreadOffGround(scrGameState.breadItems[breadName]);
		disableExclamation();
		Destroy(gameObject);
	}
	
	protected override void Interact () {
		gs.acceptItemFromChest(-1, breadName, false);
		disableExclamation();
		Destroy(gameObject);
	}
	
	void OnTriggerEnter2D (Collider2D other) { OnTriggerStay2D (other); }
	
	void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag.Equals ("Player") && (dialogHandler == null || !dialogHandler.isCurrentlyInDialog())) {
			// The bag holds 9; below that, pickup is automatic on contact with no key press.
			if (gs.state.breadInventory.Count < scrGameState.MAX_BREAD_HELD) {
				InteractWith();
			}
			else {
				nextToChar = true;
				enableExclamation();
			}
		}
	}
	
	protected override void OnPause() {}
	protected override void OnUnPause() {}

	new protected void enableExclamation () {
		if (exclamation == null) {
			exclamation = (GameObject)Instantiate(Resources.Load("preEatBreadBubble"), 
			                                      player.transform.position + new Vector3(0, 28f, 0), 
			                                      Quaternion.identity);
			exclamation.transform.parent = player.transform;
		}
	}

	/// <summary>
	/// A full bag makes the autopilot eat something, either an inventory item that frees a slot so
	/// this bread can be taken, or this bread itself.
	/// </summary>
	public override void AIInteractWith() {
		// if there's too much food in the bag, dump one of the breads
		// else, accept the food
		if (gs.state.breadInventory.Count < scrGameState.MAX_BREAD_HELD) {
			InteractWith();
		}
		else {
			// find something that will be edible -- anything that isn't this item!
			System.Collections.Generic.List<int> indicesToUse = FindObjectOfType<scrAILogicHandler>().requestItemCommands(1, gs.state.HP, scrGameState.breadItems[breadName]);
			// An empty answer or -1 means no usable inventory item was returned.
			if (indicesToUse.Count == 0 || indicesToUse[0] == -1) { // just eat off the ground
				eat();
			}
			else { // use what you've found!
				gs.state.eatBreadFromInventory(indicesToUse[0]);
				InteractWith();
			}
		}
	}
}
