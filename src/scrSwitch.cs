/*
 * A floor switch pressed by whatever enters its trigger: a colored switch reacts only to a movable
 * block of its own color, and an uncolored one reacts to any collider. Pressing and leaving swap
 * the sprite and toggle the matching gate through the puzzle handler. Presses made while the
 * player is in control also count toward the color sequence.
 */
using UnityEngine;

public class scrSwitch : scrAutoPickupInteractable 
{
	public string colorChar = scrGeneralMethods.UNKNOWN;

	private bool pressed = false;

	private SpriteRenderer sr;
	protected Sprite unPressedSprite;
	public Sprite pressedSprite;

	private scrSwitchPuzzleHandler handler;

	public bool isAISwitch = false;

	private bool checkTriggerStay = true;

	private bool unPressOnLeave = true;

	// Use this for initialization
	void Start () 
	{
		sr = GetComponent<SpriteRenderer>();
		unPressedSprite = sr.sprite;
		handler = FindObjectOfType<scrSwitchPuzzleHandler>();
		
		sr.color = scrGeneralMethods.setUpColor(colorChar);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (colorChar != scrGeneralMethods.UNKNOWN)
		{
			scrMovableBlock mb = other.GetComponent<scrMovableBlock>();

			if (mb == null || !mb.colorChar.Equals(colorChar))
			{
				return;
			}
		}

		if (!pressed)
		{
			InteractWith();
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (checkTriggerStay)
		{
			OnTriggerEnter2D (other);
			// Only a press uses the flag up, so a collider that doesn't match leaves it for the block.
			checkTriggerStay = !pressed;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (colorChar != scrGeneralMethods.UNKNOWN)
		{
			scrMovableBlock mb = other.GetComponent<scrMovableBlock>();
			
			if (mb == null || !mb.colorChar.Equals(colorChar))
			{
				return;
			}
		}
		
		if (unPressOnLeave)
		{
			UnPress();
		}
	}

	protected override void Interact()
	{
		Press();
	}
	
	protected void Press()
	{
		sr.sprite = pressedSprite;
		pressed = true;
		handler.triggerGate(isAISwitch);
		
		if (playerCanManuallyInteract())
		{
			handler.pressColor(colorChar);
		}
	}

	public void CompleteAndDisable()
	{
		// Shows the pressed look and disables the component without touching the gate or the
		// sequence.
		sr.sprite = pressedSprite;
		pressed = true;
		enabled = false;
	}
	
	protected void UnPress()
	{
		sr.sprite = unPressedSprite;
		pressed = false;
		handler.triggerGate(isAISwitch);
	}

	public void reset()
	{
		// checkTriggerStay is re-armed so that a block already lying on the switch presses it
		// again.
		UnPress();
		checkTriggerStay = true;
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

	public bool isPressed()
	{
		return pressed;
	}

	public override void AIInteractWith()
	{
		// Pressing only when unpressed stops a repeat call from toggling the gate again.
		if (! pressed)
		{
			InteractWith();
		}
	}
}
