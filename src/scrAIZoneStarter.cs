/*
 * Sets up an AI-zone puzzle from a trigger area. Awake finds the restarter and finisher among its
 * children. When the player enters the trigger while not already in an AI zone, the puzzle number
 * and both children are handed to the nav handler. If the saved state marks this puzzle as
 * cleared, Start instead has the switch puzzle handler tear the puzzle down and deactivates this
 * object.
 */
using UnityEngine;
using Pathfinding;

public class scrAIZoneStarter : scrInteractable 
{
	public int AIPuzzleNum = -1;

	private scrNavHandler handler;

	private scrAIZoneFinisher endPoint;
	private scrAIZoneRestarter startPoint;

	void Awake()
	{
		base.Awake();

		startPoint = GetComponentInChildren<scrAIZoneRestarter>();
		endPoint = GetComponentInChildren<scrAIZoneFinisher>();
	}

	// Use this for initialization
	void Start () 
	{
		gs = FindObjectOfType<scrGameState>();
		handler = FindObjectOfType<scrNavHandler>();
		
		// AIPuzzleNum -1 means there is no saved puzzle to check.
		if (AIPuzzleNum != -1 && FindObjectOfType<scrGameState>().state.puzzleAICleared[AIPuzzleNum])
		{
			scrSwitchPuzzleHandler sph = FindObjectOfType<scrSwitchPuzzleHandler>();

			if (sph != null)
			{
				sph.AlreadyBeatPuzzle();
			}

			gameObject.SetActive(false);
		}
	}

	private void activate()
	{
		handler.setAIZonePuzzle (AIPuzzleNum, startPoint, endPoint);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals("Player") && !gs.isInAIZone())
		{
			activate ();
		}
	}

	public override void AIInteractWith()
	{
		InteractWith();
	}

	protected override void Interact()
	{
	}

	public scrInteractable getFinisher()
	{
		return endPoint;
	}

	public scrInteractable getSpawn()
	{
		return startPoint;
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
