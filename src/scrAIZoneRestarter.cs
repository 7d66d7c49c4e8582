/*
 * Reports a lost AI-zone puzzle: any interaction, including one routed from the AI, calls
 * loseAIZonePuzzle on the nav handler found at Start.
 */
using UnityEngine;

public class scrAIZoneRestarter : scrInteractable 
{
	private scrNavHandler handler;

	// Use this for initialization
	void Start () 
	{
		handler = FindObjectOfType<scrNavHandler>();
	}
	
	public override void AIInteractWith()
	{
		InteractWith();
	}

	protected override void Interact()
	{
		handler.loseAIZonePuzzle();
	}
	
	protected override void UpdateUnPaused () 
	{
	}
	
	protected override void OnPause()
	{
	}
	
	protected override void OnUnPause()
	{
	}
	
	public override void turnCharToFaceMe()
	{
	}
}
