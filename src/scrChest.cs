using UnityEngine;

/// <summary>
/// Chest that opens once, shows its item near the top of the screen and remembers being opened
/// through savableIndex.
/// </summary>
public class scrChest : scrPickupInteractable {
	public int savableIndex = -1; // if it's an animation, it must have a corresponding savable index
	public string itemName = string.Empty;
	GameObject displayItem;

	protected void Start () {
		base.Start();
		gs = GameObject.FindObjectOfType<scrGameState>();
		dialogHandler = GameObject.FindObjectOfType<scrDialogHandler>();
		// Chests opened in earlier play start open and can no longer be triggered.
		if (this.savableIndex != -1 && gs.state.openedChests[this.savableIndex]) {
			GetComponent<Collider2D>().enabled = false;
			GetComponent<Animator>().SetBool("openAtStart", true);
		}
	}

	protected override void UpdateUnPaused() {
		base.UpdateUnPaused();
		// this is an ugly AF bit of code, but after an item is acquired, the player control should resume;
		// the couple frames in which it's running afterwards will still serve as a delay though, so
		// it should look ok in the end
		if (displayItem != null && (this.savableIndex == -1 || gs.state.openedChests[this.savableIndex]) && !dialogHandler.isCurrentlyInDialog()) {
			Destroy(displayItem);
			// With a full bag the bread is dropped just below the chest instead of being lost.
			if (scrGameState.breadItems.ContainsKey(this.itemName) && gs.state.breadInventory.Count == scrGameState.MAX_BREAD_HELD) {
				((GameObject)Instantiate(Resources.Load ("preBread"), this.transform.position + (Vector3) GetComponent<BoxCollider2D>().offset + new Vector3(0, -10f), Quaternion.identity)).GetComponent<scrBreadPickup>().breadName = this.itemName;
			}
		}
	}

	protected override void Interact() {
		GetComponent<Animator>().SetBool("open", true);
		disableExclamation();
		GetComponent<Collider2D>().enabled = false;
		nextToChar = false;

		createDisplayItem();


		gs.acceptItemFromChest(savableIndex, itemName);
	}

	private void createDisplayItem() {
		displayItem = new GameObject();
		// Offset from the camera so the item shows at a fixed screen spot; z of 10 places it in
		// front of the camera.
		displayItem.transform.position = GameObject.FindGameObjectWithTag("MainCamera").transform.position + new Vector3(218f, 159f, 10f);
		SpriteRenderer sr = displayItem.AddComponent<SpriteRenderer>();
		sr.sprite = scrGeneralMethods.getSpriteForItem(itemName);
		sr.sortingOrder = 10;
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}

	public override void AIInteractWith() {
		InteractWith ();
	}
}
