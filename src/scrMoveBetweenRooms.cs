/*
 * Sends the player to another scene. Interact or inCodeTrigger writes the arrival location,
 * direction and layer into the game state, starts the music fade and sets active. The replaced
 * Update then runs a FADE_MAX-second screen fade and loads levelToLoad. While active is set,
 * normal input handling is skipped. With enterOnTrigger set, the door fires as soon as the player
 * touches it instead of showing a prompt.
 */
using UnityEngine;

public class scrMoveBetweenRooms : scrPickupInteractable {
	const float FADE_MAX = 1f;

	/************** PUBLIC VARIABLES **************/

	public GameObject animateWhenOpen = null;
	public Vector2 location = new Vector2(0f, 0f);
	public bool enterOnTrigger = false;
	public string levelToLoad;
	public int outputDirection = 180; // left
	public int outputLayer;

	/************** PRIVATE VARIABLES **************/
	protected bool active = false;
	scrCameraShader camShader;
	float fadeTimer = FADE_MAX;

	/************** ON STARTUP, UPDATE, ETC. **************/
	protected new void Awake () {
		base.Awake();
		camShader = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<scrCameraShader>();
		// The door animation is frozen at speed 0 until Interact sets the speed back to 1.
		if (animateWhenOpen) { animateWhenOpen.GetComponent<Animator>().speed = 0f; }
	}

	protected new void Start () {
		base.Start();
	}

	protected override void UpdateUnPaused() {
		if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && playerCanManuallyInteract() && nextToChar) {
			InteractWith();
		}
	}

	
	/************** INTERACTIONS W/ OTHER CLASSES **************/
	
	protected override void OnPause () {

	}
	
	protected override void OnUnPause () {

	}
	
	
	/************** COLLISION FUNCTIONS **************/

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag.Equals ("Player")) {
			if (this.enterOnTrigger) {
				InteractWith();
			}
			else {
				nextToChar = true;
				enableExclamation();
			}
		}
	}

	protected void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag == "Player" && 
		    (dialogHandler == null || !dialogHandler.isCurrentlyInDialog()) &&
		    !this.enterOnTrigger) {
			nextToChar = true;
			enableExclamation ();
		}
	}

	void Update() {
		if (active) {
			if (fadeTimer > 0) {
				fadeTimer -= Time.deltaTime;
				camShader.screenFade = fadeTimer / FADE_MAX;
			}
			else {
				active = false;
				fadeTimer = FADE_MAX;
				// If the target is the current scene, the fade finishes without a load. fadeTimer
				// was already reset, so a later activation fades again.
				if (levelToLoad != UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) {
					UnityEngine.SceneManagement.SceneManager.LoadScene(levelToLoad);
				}
			}
		}
		else if (! this.paused) {
			this.UpdateUnPaused ();
		}
	}

	protected void SetGameStateVars() {
		gs.state.roomStartLoc = location;
		gs.state.levelPlayed = levelToLoad;
		gs.state.startDirection = outputDirection;
		gs.state.layer = outputLayer;
		gs.AttemptFadeOutMusic();
	}
	
	protected override void Interact () {
		if (!active) {
			active = true;
			this.SetGameStateVars();
			if (player.GetComponent<scrPlayerMovement>()) {
				player.GetComponent<scrPlayerMovement>().Pause();
			}
			if (animateWhenOpen) { animateWhenOpen.GetComponent<Animator>().speed = 1f; 
				animateWhenOpen.GetComponent<Animator>().SetBool("shouldOpen", true);}
		}
	}

	public override void AIInteractWith () {
		InteractWith();
	}

	/// <summary>
	/// Unlike Interact, this does not pause the player or open the door, and it sets active even if
	/// a transition is already running.
	/// </summary>
	public void inCodeTrigger() {
		active = true;
		SetGameStateVars();
	}

	public bool IsActive() {
		return active;
	}
}
