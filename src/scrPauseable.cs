/*
 * Base for objects that freeze on pause: Update runs UpdateUnPaused only while unpaused, and Pause
 * and UnPause set the flag and then call their hooks.
 */
using UnityEngine;

public abstract class scrPauseable : MonoBehaviour {
	protected bool paused;
	
	// Update is called once per frame
	void Update () {
		if(!paused){
			UpdateUnPaused();
		}
	}

	protected abstract void UpdateUnPaused();
	protected abstract void OnPause();
	protected abstract void OnUnPause();

	public void Pause() {
		paused = true;
		OnPause();
	}

	public void UnPause() {
		paused = false;
		OnUnPause();
	}

	public bool isPaused() {
		return paused;
	}
}
