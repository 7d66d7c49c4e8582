/*
 * Runs a timed bed-rest cutscene that refills HP to MAX_HP. Once started by the interact key or an
 * AI call, each unpaused frame advances one stage of a chain of countdowns and flags: fade to
 * black, put the player on the bed asleep with a "ZZ" bubble, pause, fade back in, shake until a
 * separate component reports maximum shake, flail, lie on the floor, then give control back.
 * Interact locks walking, the AI mode button, pausing and colliders, and ResetInteraction releases
 * them. Both call ResetVars, so every timer and stage flag starts fresh on the next use.
 */
using UnityEngine;

public class scrBedHeal : scrPickupInteractable {
	const float FADE_MAX = 1f;
	const float PAUSE_TIMER = .5f;
	const float WAVE_TIMER = .5f;
	const float FLOOR_TIMER = 1f;

	float fadeTimer = FADE_MAX;
	float fadeBackTimer = FADE_MAX;
	float pauseTime = PAUSE_TIMER;
	bool isHealing = false;
	bool setUpHeal = false;
	bool shookEnough = false;
	float waveTimer = WAVE_TIMER;
	float floortimer = FLOOR_TIMER;
	Animator playerAnim;
	scrCameraShader camShader;
	GameObject sleepExclamation = null;
	scrPauseMenu pauseMenu = null;

	bool started = false;
	/// <summary>
	/// Hidden with new rather than overridden. It records started so that enableExclamation can run
	/// it if a trigger fires before Unity has called it.
	/// </summary>
	protected new void Start () {
		base.Start();
		this.started = true;
		this.playerAnim = playerMove.gameObject.GetComponent<Animator>();
		this.camShader = GameObject.FindObjectOfType<scrCameraShader>();
		this.pauseMenu = GameObject.FindObjectOfType<scrPauseMenu>();
		// A negative lastCutsceneFinished removes the bed before it can be used.
		if (gs.state.lastCutsceneFinished < 0) { Destroy(gameObject); }
	}

	protected override void UpdateUnPaused() {
		// Because this is an else-if chain, only one stage runs per frame, and each stage's timer
		// or flag must be used up before the next is reached. With FADE_MAX 1 and PAUSE_TIMER .5,
		// the fade-out takes about 1s, setup takes one frame, and the pause takes about .5s.
		if (this.isHealing) {
			if (this.fadeTimer > 0) {
				this.fadeTimer -= Time.deltaTime;
				// The fade value falls from 1 toward 0 over FADE_MAX seconds. For example,
				// fadeTimer .25 gives .25.
				this.camShader.screenFade = this.fadeTimer / FADE_MAX;
			} else if (!this.setUpHeal) {
				gs.PlaySound("Powerup");
				gs.state.HP = gs.state.MAX_HP;
				playerMove.gameObject.transform.position = this.transform.position;
				playerMove.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Normal1"; // set to the same one as her sheets are set to
				this.playerAnim.SetInteger("direction", -1); // down
				this.playerAnim.SetBool("sleeping", true);
				// The bubble prefab gets its text replaced with "ZZ". It is parented to the player
				// so it moves with her during the shake.
				this.sleepExclamation = (GameObject) Instantiate(Resources.Load("preEatBreadBubble"), 
				                 this.transform.position + new Vector3(0, 32f, 0), Quaternion.identity);
				this.sleepExclamation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "ZZ";
				this.sleepExclamation.transform.parent = playerMove.transform;
				this.setUpHeal = true;
			} else if (this.pauseTime > 0) {
				this.pauseTime -= Time.deltaTime;
			} else if (this.fadeBackTimer > 0) {
				this.fadeBackTimer -= Time.deltaTime;
				// Mirrors the fade-out: fadeBackTimer .75 gives .25, and the value reaches 1 as
				// the timer runs out.
				this.camShader.screenFade = (FADE_MAX -this.fadeBackTimer) / FADE_MAX;
			} else if (!this.shookEnough) {
				// The shake component is added once per heal and reused on later frames; the camera
				// stops tracking the player while she shakes.
				if (playerMove.gameObject.GetComponent<scrShakeUntilMax>() == null) {
					playerMove.gameObject.AddComponent<scrShakeUntilMax>();
					FindObjectOfType<scrCameraMovement>().setCamTargetPlayer(false);
				}
				// This check runs on the same frame the component is added. Setting shookEnough
				// stops this stage from being entered again.
				if (playerMove.gameObject.GetComponent<scrShakeUntilMax>().isAtMaxShake()) {
					this.shookEnough = true;					
					playerMove.gameObject.GetComponent<scrShakeUntilMax>().stopShaking();
					playerMove.gameObject.GetComponent<scrShakeUntilMax>().enabled = false;
					// Removed, so the next heal adds a fresh one that starts from no shake.
					Destroy(playerMove.gameObject.GetComponent<scrShakeUntilMax>());
					this.playerAnim.SetBool("sleeping", false);
					this.playerAnim.SetBool("flailing", true);
					// Puts her 32 units left of the bed.
					playerMove.gameObject.transform.position = this.transform.position + new Vector3(-32f, 0);
					Destroy(this.sleepExclamation);
					FindObjectOfType<scrCameraMovement>().setCamTargetPlayer(true);
				}
			} else if (this.waveTimer > 0) {
				this.waveTimer -= Time.deltaTime;
			} else if (this.floortimer > 0) {
				this.playerAnim.SetBool("sleeping", true);
				this.playerAnim.SetBool("flailing", false);
				// The position is set again on every frame of the floor stage.
				playerMove.gameObject.transform.position = this.transform.position + new Vector3(-32f, -25f); // because she's asleep
				this.floortimer -= Time.deltaTime;
			} else {				playerAnim.SetBool("sleeping", false);				playerMove.setLastDirection(180);
				ResetInteraction();
			}

		} else if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && playerCanManuallyInteract() && nextToChar) {
			InteractWith();
		}
	}

	public override void AIInteractWith() {
		this.InteractWith();
	}

	protected override void Interact () {
		this.disableExclamation();
		// ResetVars leaves isHealing alone, so the order of these two lines does not matter.
		this.isHealing = true;
		ResetVars();
		playerMove.setWalking(false);
		playerMove.setInCutscene(true);
		navHandler.disableAIModeButton = true;
		pauseMenu.disablePausing = true;
		playerMove.setAllColliders(false);
	}

	private void ResetInteraction() {
		this.isHealing = false;
		ResetVars();
		playerMove.setWalking(false);
		playerMove.setInCutscene(false);
		navHandler.disableAIModeButton = false;
		pauseMenu.disablePausing = false;
		playerMove.setAllColliders(true);
		// Cleared so the interact key is ignored until OnTriggerEnter2D marks the player in range
		// again.
		this.nextToChar = false;
	}

	private void ResetVars() {
		this.fadeTimer = FADE_MAX;
		this.fadeBackTimer = FADE_MAX;
		this.pauseTime = PAUSE_TIMER;
		this.setUpHeal = false;
		this.shookEnough = false;
		this.waveTimer = WAVE_TIMER;
		this.floortimer = FLOOR_TIMER;
	}
	
    private void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Player") {
			nextToChar = true;
			enableExclamation ();
		}
	}

	protected void enableExclamation () {
		// No prompt is shown while a heal is running.
		if (!this.isHealing) {
			if (!this.started) { this.Start(); }
			if (exclamation == null) {
				exclamation = (GameObject)Instantiate(Resources.Load("preRedCross"), 
				                 player.transform.position + new Vector3(0, 28f, 0), Quaternion.identity);
				exclamation.transform.parent = player.transform;
			}
		}
	}
	
	/// <summary>
	/// Makes the base disableExclamation public.
	/// </summary>
	new public void disableExclamation() { base.disableExclamation(); }

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
