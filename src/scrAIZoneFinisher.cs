/*
 * Ends an AI-zone puzzle in victory. An interaction, whether from the player or routed from the
 * AI, reports the win to the nav handler. It then fades out this finisher, the restarter and every
 * movable block and switch in the scene, and stops all particle systems.
 */
using UnityEngine;

public class scrAIZoneFinisher : scrInteractable 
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
		handler.winAIZonePuzzle();
		
		gameObject.AddComponent<scrFadeThenDestroy>();
		
		FindObjectOfType<scrAIZoneRestarter>().gameObject.AddComponent<scrFadeThenDestroy>();
		
		scrMovableBlock[] blocks = FindObjectsOfType<scrMovableBlock>();
		
		foreach (scrMovableBlock mb in blocks)
		{
			mb.gameObject.AddComponent<scrFadeThenDestroy>();
		}
		
		scrSwitch[] switches = FindObjectsOfType<scrSwitch>();
		
		foreach (scrSwitch sw in switches)
		{
			sw.gameObject.AddComponent<scrFadeThenDestroy>();
		}
		
		// Particles are only stopped, not cleared, so those already emitted play out.
		ParticleSystem[] ps = FindObjectsOfType<ParticleSystem>();
		
		foreach (ParticleSystem p in ps)
		{
			p.Stop();
		}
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
