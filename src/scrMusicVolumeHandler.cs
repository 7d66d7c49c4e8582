/*
 * Halves the music volume while the pause menu is open, or while a pauseable dialog reports the
 * game as talking. Once, three seconds in, it asks the game state to UpdateMusic if nothing is
 * playing.
 */
using UnityEngine;

public class scrMusicVolumeHandler : MonoBehaviour {
	private const float VOLUME_REGULAR = 0.5f;
	private const float VOLUME_PAUSE = 0.25f;
	private const float MUSIC_CHECK_TIMER = 3.0f;

	private grumbleAMP musicHandler;
	/// <summary>
	/// Tracks the last volume sent, so setGlobalVolume is only called when the pause state flips.
	/// </summary>
	private float currentVolume = VOLUME_REGULAR;
	private scrDialogHandler dialogHandler;
	private scrPauseMenu pauseMenu;
	private float musicCheckTimer = MUSIC_CHECK_TIMER;
	private bool checkedMusic;

	// Use this for initialization
	void Start () {
		musicHandler = FindObjectOfType<grumbleAMP>();
		dialogHandler = FindObjectOfType<scrDialogHandler>();
		pauseMenu = FindObjectOfType<scrPauseMenu>();

		if(musicHandler == null) {
			// Removes only this component when no music player is found.
			Destroy(this);
		}
	}

	// Update is called once per frame
	void Update () {
		CheckMusic();

		if(pauseMenu.isTheGamePaused() || (dialogHandler.isCurrentlyInDialog() && dialogHandler.isGameTalking() && dialogHandler.inPauseableDialog())){
			if(currentVolume == VOLUME_REGULAR){
				currentVolume = VOLUME_PAUSE;
				musicHandler.setGlobalVolume(currentVolume);
			}
		} else {
			if(currentVolume == VOLUME_PAUSE){
				currentVolume = VOLUME_REGULAR;
				musicHandler.setGlobalVolume(currentVolume);
			}
		}
	}

	private void CheckMusic(){
		if(!checkedMusic){
			if(musicCheckTimer > 0f){
				musicCheckTimer -= Time.deltaTime;
			} else {
				checkedMusic = true;
				// Reached once, after MUSIC_CHECK_TIMER seconds of frames.
				if(!FindObjectOfType<grumbleAMP>().isPlaying()){
					FindObjectOfType<scrGameState>().UpdateMusic();
				}
			}
		}
	}
}
