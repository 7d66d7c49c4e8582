using UnityEngine;

/// <summary>
/// Jitters the object around the position it had when the shake began, and puts it back there once
/// the timer runs out.
/// </summary>
public class scrAnyShake : scrPauseable {

    protected float shakeTimer,
                  maxShake;
    GameObject target;
    
    protected Vector3 originalPos;

    // Use this for initialization
    void Start () {
        originalPos = this.transform.position;
    }
	
	// Update is called once per frame
	override protected void UpdateUnPaused () {
        if (shakeTimer > 0)
        {
            shakeTimer -= Time.deltaTime;
            // The level is cast to int before picking the offset, so a level below 1 gives no
            // visible shake and offsets are whole units.
            transform.position = originalPos + new Vector3(Random.Range(-(int)maxShake, (int)maxShake + 1), 
                                                        Random.Range(-(int)maxShake, (int)maxShake + 1),
                                                        0f);
        }
        else if (maxShake > 0)
        {
            // Zeroing maxShake makes the position reset run only once after a shake ends.
            maxShake = 0;
            transform.position = originalPos;
        }
    }

    // Easier way to shake
    public void Shake(float level, float time)
    {
        // The rest position is taken only when no shake is running or waiting to reset, so a
        // second Shake keeps the first one's rest position rather than a jittered spot.
        if (maxShake <= 0) originalPos = transform.position;
        maxShake = level;
        shakeTimer = time;
    }

    public void stopShaking()
    {
        // Position is restored on the next unpaused frame, not immediately.
        shakeTimer = 0;
    }

    public bool isShaking()
    {
        return shakeTimer > 0;
    }

    protected override void OnPause()
    {
    }

    protected override void OnUnPause()
    {
    }
}
