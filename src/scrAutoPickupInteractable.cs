/*
 * Interacts as soon as an object tagged Player enters the trigger, with no key press, and turns
 * the player to face it.
 */
using UnityEngine;

public abstract class scrAutoPickupInteractable : scrInteractable 
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			InteractWith();
		}
	}

	public override void turnCharToFaceMe()
	{
		playerMove.faceDirection(transform.position - scrGeneralMethods.getColliderCenter(playerMove.getCorrectCollider()));
	}
}
