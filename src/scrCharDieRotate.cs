/*
 * Plays a death tilt once dead is set: the object turns to 90 degrees over half a second, springs
 * back to 75, holds, then settles at 90, each later phase lasting a quarter second. The phases run
 * in order because each timer is only counted down after the previous one reaches zero.
 */
using UnityEngine;

public class scrCharDieRotate : MonoBehaviour {

    private const float DIE_TIMER = 0.5f;
    private const float UP_TIMER = 0.25f;
    private const float HOLD_TIMER = 0.25f;
    private const float DOWN_TIMER = 0.25f;

    public bool dead = false;

    private Transform childTrans;
    private float dieTimer = DIE_TIMER;
    private float upTimer = UP_TIMER;
    private float holdTimer = HOLD_TIMER;
    private float downTimer = DOWN_TIMER;

	// Use this for initialization
	void Start () {
        childTrans = transform.GetChild(0);
	}
	
	// Update is called once per frame
	void Update () {
        if (dead) {
            if (dieTimer > 0f) {
                dieTimer -= Time.deltaTime;
                transform.rotation = Quaternion.Euler(0, 0, 90 * ((DIE_TIMER - dieTimer) / DIE_TIMER));
            }
            else if (upTimer > 0f) {
                upTimer -= Time.deltaTime;
                // Moves from 90 down to 75; for example, halfway through, with upTimer at 0.125,
                // the angle is 90 - 15 * 0.5 = 82.5.
                transform.rotation = Quaternion.Euler(0, 0, 90 - (15) * ((UP_TIMER - upTimer) / UP_TIMER));
            }
            else if (holdTimer > 0f) {
                holdTimer -= Time.deltaTime;
                transform.rotation = Quaternion.Euler(0, 0, 75);
            }
            else if (downTimer > 0f) {
                downTimer -= Time.deltaTime;
                transform.rotation = Quaternion.Euler(0, 0, 75 + (15) * ((DOWN_TIMER - downTimer) / DOWN_TIMER));
            }
            else {
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }
        }
	}
}
