/*
 * Mirrors the object horizontally every FLIP_MAX seconds by negating its x scale, with Start
 * loading the first interval.
 */
using UnityEngine;

public class scrFlipOnTimer : MonoBehaviour {
    private float flipTimer = 0;
    public float FLIP_MAX = 0.1f;

	void Start () {
        flipTimer = FLIP_MAX;
	}
	
	void Update () {
	    if (flipTimer > 0){
            flipTimer -= Time.deltaTime;
        } else {
            flipTimer = FLIP_MAX;
            this.transform.localScale = new Vector3(this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
        }
	}
}
