using UnityEngine;

/// <summary>
/// Save point: locks the player, flashes two "saved" sprites, then marks itself visited and saves.
/// </summary>
public class scrSavePoint : scrPickupInteractable {
	const float MAX_OPACITY = 1f;
	const float MAX_TIMER = 1.5f;

	public int worldIndex = -1;
	private float timer = MAX_TIMER;
	private SpriteRenderer childSR1; // these will be the two 'saved' sprites
	private SpriteRenderer childSR2;
	private bool saving = false;
	
	protected new void Start () {
		base.Start();
		childSR1 = transform.GetChild(0).GetComponent<SpriteRenderer>();
		childSR2 = transform.GetChild(1).GetComponent<SpriteRenderer>();
	}

	protected override void UpdateUnPaused() {
		if (saving) {
			// fade in
			if (timer > MAX_OPACITY) {
				timer -= Time.deltaTime;
				childSR1.color = new Color(1f, 1f, 1f, 
				(MAX_TIMER - timer) / MAX_TIMER * MAX_OPACITY * 3f);// 3 is to make the fade so flippin quick
				childSR2.color = new Color(1f, 1f, 1f, 
				(MAX_TIMER - timer) / MAX_TIMER * MAX_OPACITY * 3f); // 3 is to make the fade so flippin quick
			}
			// pause
			else if (timer > .5f) { 
				timer -= Time.deltaTime;
			}
			// fade out
			else if (timer > 0) { // fade out
				timer -= Time.deltaTime;
				childSR1.color = new Color(1f, 1f, 1f, 
				                           timer / MAX_TIMER * MAX_OPACITY * 3f);// 3 is to make the fade so flippin quick
				childSR2.color = new Color(1f, 1f, 1f, 
				                           timer / MAX_TIMER * MAX_OPACITY * 3f); // 3 is to make the fade so flippin quick
			}
			// go back to normal
			else {
				// Visited and saved only after the animation ends; leaving mid-animation saves
				// nothing.
				gs.state.savePointsVisited[this.worldIndex] = true;
				gs.Save ();
				childSR1.color = new Color(1f, 1f, 1f, 0);
				childSR2.color = new Color(1f, 1f, 1f, 0);
				playerMove.setInCutscene(false);
				saving = false;
			}
		}
		else {
			if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && playerCanManuallyInteract() && nextToChar) {
				InteractWith();
			}
		}
	}

	// occurs over time
	protected override void Interact () {
		disableExclamation();
		playerMove.setInCutscene(true);
		saving = true;
		timer = MAX_TIMER;
		playerMove.transform.position = transform.position + new Vector3(-1, 4f);
		// The snapped position becomes the respawn point.
		gs.state.roomStartLoc = playerMove.transform.position;
		playerMove.setLastDirection(180); // left
		playerMove.setWalking(false);
	}

	void OnTriggerEnter2D (Collider2D other) { OnTriggerStay2D (other); }
	void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag.Equals("Player") && !this.saving) {
			nextToChar = true;
			enableExclamation();
		}
	}
	
	protected override void OnPause() {}
	protected override void OnUnPause() {}

	new protected void enableExclamation () {
		if (exclamation == null) {
			exclamation = (GameObject)Instantiate(Resources.Load("preSaveGameBubble"), 
			                 player.transform.position + new Vector3(0, 28f, 0), Quaternion.identity);
			exclamation.transform.parent = player.transform;
		}
	}

	public override void AIInteractWith () {

	}
}
