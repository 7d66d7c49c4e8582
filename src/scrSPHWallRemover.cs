/*
 * A wall that vanishes once its switch puzzle is solved: OnComplete hides the sprite and turns off
 * the collider.
 */
using UnityEngine;

public class scrSPHWallRemover : scrSwitchPuzzleHandler 
{
	private SpriteRenderer sr;
	private BoxCollider2D bc;

	protected void Start()
	{
		base.Start();
		
		sr = GetComponent<SpriteRenderer>();
		bc = GetComponent<BoxCollider2D>();
	}

	protected override void OnComplete()
	{
		// OnComplete can come from AlreadyBeatPuzzle, which runs only the base Start, so the
		// components are fetched again here.
		sr = GetComponent<SpriteRenderer>();
		bc = GetComponent<BoxCollider2D>();

		sr.enabled = false;
		bc.enabled = false;
	}
}
