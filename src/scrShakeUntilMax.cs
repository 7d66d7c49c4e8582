/*
 * Each press of a direction key restarts the shake from the original position, with strength
 * raised by shakeIncrement and capped at MAX_SHAKE. From 0, twelve presses reach 3.
 */
using UnityEngine;

public class scrShakeUntilMax : scrAnyShake {
	public float MAX_SHAKE = 3.0f;
	public float shakeIncrement = 0.25f;

	protected override void UpdateUnPaused() {
		base.UpdateUnPaused();
		if(Input.GetKeyDown(scrGeneralMethods.RIGHT_KEY) || Input.GetKeyDown(scrGeneralMethods.UP_KEY) || Input.GetKeyDown(scrGeneralMethods.LEFT_KEY) || Input.GetKeyDown(scrGeneralMethods.DOWN_KEY)){
			transform.position = originalPos;
			Shake(Mathf.Min(maxShake+shakeIncrement, MAX_SHAKE), 0.5f);
		}
	}

	public bool isAtMaxShake(){
		// Exact equality works because Min returns MAX_SHAKE itself once capped.
		return (maxShake==MAX_SHAKE);
	}
}
