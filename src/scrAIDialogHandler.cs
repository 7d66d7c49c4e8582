/*
 * Picks the answers an automated player gives in dialog with NPCs, returning either a fixed answer
 * string or a choice index written as a string. getResponse branches on the NPC being talked to
 * and on game-state progress. For the three bread-selling NPCs it calls buyBread, which ranks the
 * breads to buy through setUpBreadToBuy and getBreadToBuy. That ranking uses the recorded item
 * usages in and out of combat and is cached in breadItems.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class scrAIDialogHandler : MonoBehaviour {
    private scrGameState gs;
    private int numQuestionOn;
	private int lastBreadInventoryTotal;
	/// <summary>
	/// -1 means no NPC; reset restores this.
	/// </summary>
	private int currentNPC = -1;

	/// <summary>
	/// Holds four entries, one per priority 0 to 3, and any entry may be null.
	/// </summary>
	private List<scrGameState.BreadItem> breadItems = new List<scrGameState.BreadItem>();

    // Use this for initialization
    void Start () {
        gs = FindObjectOfType<scrGameState>();
		lastBreadInventoryTotal = gs.state.breadInventory.Count;
    }

	public void setCurrentNPC(int num) {
		currentNPC = num;
	}

    public void reset() {
		currentNPC = -1;
        numQuestionOn = 0;
    }

    public string getResponse(int maxChoice, List<int> previousChoices) {
        // The comparison runs before currentNPC is overwritten, so numQuestionOn counts repeated
        // calls for the same NPC.
        if (gs.getNPCTalkingTo() == currentNPC) {
            numQuestionOn++;
        }
        currentNPC = gs.getNPCTalkingTo ();
		// This fixed answer applies only to the first talk with NPC 29, whose dialog point has
		// already moved on to 1 when the question is asked.
		if (currentNPC == 29 && gs.state.NPCDialogPoints [29] == 1) {
			return scrTextList.wendellAIAnswer;
		} else if (currentNPC == 9) {
			List<string> breadOptions = new List<string> ();
			breadOptions.Add ("White Bread");
			breadOptions.Add ("Wheat Bread");
			breadOptions.Add ("Gus's Bread");
			return buyBread (breadOptions);
		} else if (currentNPC == 16) {
			List<string> breadOptions = new List<string> ();
			breadOptions.Add ("Hearty Bread");
			breadOptions.Add ("Spicy Bread");
			breadOptions.Add ("Princess Bread");
			return buyBread (breadOptions);
		} else if (currentNPC == 26) {
			List<string> breadOptions = new List<string> ();
			breadOptions.Add ("Yesterday's Bread");
			breadOptions.Add ("Plain Old Bread");
			return buyBread (breadOptions);
		} else if (currentNPC == -1 && gs.state.lastCutsceneFinished == 16) {
			// The number of choices already made picks the answer, so the first question uses
			// index 0.
			return scrTextList.cutscene17Answers [previousChoices.Count];
		} else if ( (currentNPC == 24) && gs.state.lastCutsceneFinished == 17) {
			// For NPC 24 after cutscene 17, the first choice decides the path: choices 0 or 2 give
			// an empty answer, and choice 1 gives the path-2 answers.
			if (previousChoices.Count == 1) {
				if (previousChoices [0] == 0 || previousChoices [0] == 2) {
					return "";
				} else if (previousChoices [0] == 1) {
					return scrTextList.cutscene18Path2Answer;
				}
			} else if (previousChoices.Count == 2) {
				if (previousChoices [0] == 0 || previousChoices [0] == 2) {
					return "";
				} else if (previousChoices [0] == 1) {
					return scrTextList.C18_MARIA_QUESTION_AI_ANSWER;
				}
			} else {
				return scrTextList.C18_MARIA_QUESTION_AI_ANSWER;
			}
		}
		if ((currentNPC == 24) && gs.state.lastCutsceneFinished == 1) {
			return "";
		}

        // Any other case answers with the highest choice index.
        return maxChoice.ToString();
    }

	private string buyBread(List<string> breadOptions) {
		setUpBreadToBuy ();
		// Priorities are scanned in order, so the highest-priority wanted bread that this NPC
		// sells wins, e.g. Spicy Bread at NPC 16 gives "1".
		for (int i = 0; i < breadItems.Count; i++) {
			if (breadItems[i] != null) {
				for (int j = 0; j < breadOptions.Count; j++) {
					if (breadItems [i].Equals (scrGameState.breadItems [breadOptions[j]])) {
						return j.ToString ();
					}
				}
			}
		}
		// With no match, the answer is the option count, one past the last bread index.
		return breadOptions.Count.ToString ();
	}

	private void setUpBreadToBuy() {
		// The cache is rebuilt when it is empty or when the inventory size differs from the
		// recorded total.
		if (breadItems.Count == 0 || lastBreadInventoryTotal != gs.state.breadInventory.Count) {
			breadItems.Clear ();
			for (int priority = 0; priority < 4; priority++) {
				breadItems.Add (getBreadToBuy (priority));
			}
		}
	}

	private scrGameState.BreadItem getBreadToBuy(int priority) {
		// A full inventory makes every priority null, so nothing is bought.
		if (gs.state.breadInventory.Count == scrGameState.MAX_BREAD_HELD || priority > 3) {
			return null;
		}
		scrGameState.ItemUsageHolder usageHolder;
		if (priority == 0 || priority == 2) { //combat is 0 or 2
			usageHolder = gs.state.itemsUsedInCombat;
		} else { //out of combat is 1 or 3
			usageHolder = gs.state.itemsUsedOutOfCombat;
		}
		scrGameState.HPIntervalItemUsages highest = null, secondHighest = null;
		// For usages 5, 3 and 8, highest goes 5 then 8, and secondHighest goes 3 then 5.
		foreach (scrGameState.HPIntervalItemUsages usage in usageHolder.getHPIntervals()) {
			if (highest == null) {
				highest = usage;
			} else if (usage.getNumUsages () > highest.getNumUsages ()) {
				secondHighest = highest;
				highest = usage;
			} else if (secondHighest == null) {
				secondHighest = usage;
			} else if (usage.getNumUsages () > secondHighest.getNumUsages ()) {
				secondHighest = usage;
			}
		}
		scrGameState.HPIntervalItemUsages highestUsage = highest;
		if (priority == 2 || priority == 3) {
			highestUsage = secondHighest;
		}
		// Only intervals with enough usages count, and the first bread counter of that interval is
		// taken.
		if (highestUsage.getNumUsages () >= scrAILogicHandler.MIN_BREAD_USAGES_TO_CONSIDER) {
			return highestUsage.getBreadUsageCounters ()[0].getItem ();
		}
		return null;
	}
}
