/*
 * Fades the object's sprite from full to zero alpha over TIME_MAX seconds of unpaused time, then
 * destroys the object.
 */
using UnityEngine;

public class scrFadeThenDestroy : scrPauseable
{
    private float timer;
    private SpriteRenderer sr;

    [SerializeField]
    public float TIME_MAX = 1;

	// Use this for initialization
	void Start ()
    {
        sr = GetComponent<SpriteRenderer>();

        timer = TIME_MAX;
	}
	
	// Update is called once per frame
	protected override void UpdateUnPaused () {

        if (timer > 0 )
        {
            timer -= Time.deltaTime;
            // Alpha is the remaining fraction; for example, TIME_MAX 1 and timer 0.25 give alpha
            // 0.25.
            sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, timer / TIME_MAX);

        }
        else
        {
            Destroy(gameObject);
        }
	}

    protected override void OnPause()
	{
		
	}

	protected override void OnUnPause()
	{
		
	}
}
