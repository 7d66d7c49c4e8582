/*
 * Runs the bakery purchase talk as a small state machine on pointInConvo. Interact shows the base
 * dialog and sets it to 0. Later updates read the player's choice and check inventory space and
 * money, then either buy at once in AI mode or ask to confirm and buy at state 1. Every ending
 * path sets it back to -1, which returns the update to waiting for the interact key.
 */
using UnityEngine;

public class scrBakerDialogInteractable : scrDialogInteractable 
{
	private scrDialogHandler handler;
	private scrAIDialogHandler AIDialogHandler;

	private int pointInConvo = -1;
	
	private string breadType = string.Empty;

	// Use this for initialization
	protected void Start () 
	{
		base.Start();
		
		handler = FindObjectOfType<scrDialogHandler>();
		AIDialogHandler = FindObjectOfType<scrAIDialogHandler>();
	}

	protected override void UpdateUnPaused () 
	{	
		// State 0 reads the answer to the bread menu; it moves to 1 first so that a confirmation
		// question shown below is read on a later update.
		if (pointInConvo == 0)
		{
			pointInConvo = 1;
			if (handler.getCurrentQuestionChoice() != handler.getMaxQuestionChoices())
			{
				if (gs.state.breadInventory.Count == scrGameState.MAX_BREAD_HELD)
				{
					additionalDialog("SELF:I can't carry any more...&Aidan:Never mind, sorry...");
					pointInConvo = -1;
					return;
				}

				// The bread name is the choice text before '(', trimmed; e.g. "Rye (5)" gives
				// "Rye", which is the key into breadItems.
				breadType = handler.getLastChoiceText().Split('(')[0].Trim();
				scrGameState.BreadItem bread = scrGameState.breadItems[breadType];

				if (bread.cost > gs.state.money)
				{
					additionalDialog("SELF:I don't have enough money for the " + bread.name + "...&Aidan:Never mind, sorry...");
					pointInConvo = -1;
				}
				else
				{
					string yesChoice = gs.bakeryYesChoices[Random.Range(0, gs.bakeryYesChoices.Length)];
					string noChoice = gs.bakeryNoChoices[Random.Range(0, gs.bakeryNoChoices.Length)];

					if (gs.isInAIMode())
					{
						buyBread();
					}
					else
					{
						additionalDialog("QUESTION:Are you sure you want to buy the " + breadType + "?\n" + yesChoice + "\n" + noChoice);
					}
				}
			}
			else
			{
				additionalDialog("Aidan:I don't want to buy any bread, sorry.");
				pointInConvo = -1;
			}
		}
		else if (pointInConvo == 1)
		{
			// Choice 0 is the yes line, listed first in the confirmation question.
			if (handler.getCurrentQuestionChoice() == 0)
			{
				buyBread();
			}
			else
			{
				additionalDialog("Aidan:Never mind...");
				pointInConvo = -1;
			}
		}
		else if(Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY) && nextToChar && playerCanManuallyInteract())
		{
			InteractWith();
		}
	}
	
	protected override void Interact()
	{
		base.Interact();

		pointInConvo = 0;
	}
	
	public override void AIInteractWith()
	{
		InteractWith();

		if (npcNum == 26)
		{
			playerMove.setLastDirection(270);
		}
	}

	protected void additionalDialog(string text)
	{
		AIDialogHandler.setCurrentNPC(npcNum);
		gs.displayDialog(text, scrGeneralMethods.getDialogOption());
		
		if (npcNum == 26)
		{
			playerMove.setLastDirection(270);
		}
	}

	protected void buyBread()
	{
		scrGameState.BreadItem bi = scrGameState.breadItems[breadType];

		// If money falls short here, nothing is shown and the talk just ends.
		if (bi.cost <= gs.state.money)
		{
			gs.state.breadInventory.Add(bi);
			gs.state.money -= bi.cost;

			additionalDialog("Aidan:I'll take the " + bi.name + ".");
		}

		pointInConvo = -1;
	}
}
