/*
 * Base for a switch puzzle. Start collects all switches, escalators and the AI and non-AI gates.
 * Switches report presses through triggerGate and pressColor, and a fully matched color sequence
 * calls the subclass's OnComplete. It also coordinates escalators and blocks, relays AI block
 * pushes to the game state, and AlreadyBeatPuzzle tears the puzzle down when it was cleared
 * before. started lets calls made before Start run it first.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class scrSwitchPuzzleHandler : MonoBehaviour 
{
	private scrGameState gs;

	public string correctSequence = scrGeneralMethods.UNKNOWN;
	private string currentSequence = string.Empty;

	public int numPuzzle = 0;

	private List<scrSwitch> switches;

	private bool isCompleted = false;

	private List<scrEscalator> escalators;

	protected bool started = false;

	protected abstract void OnComplete();

	private scrGate AIGate;
	private scrGate NonAIGate;
	
	protected void Start () 
	{
		started = true;
		gs = FindObjectOfType<scrGameState>();
		switches = new List<scrSwitch>();
		
		foreach (scrSwitch sw in FindObjectsOfType<scrSwitch>())
		{
			switches.Add(sw);
		}
		
		escalators = new List<scrEscalator>();
		foreach (scrEscalator escalator in FindObjectsOfType<scrEscalator>())
		{
			escalators.Add(escalator);
		}

		scrGate[] gates = FindObjectsOfType<scrGate>();
		
		foreach (scrGate gate in gates)
		{
			// If several gates share a kind, the last one found is kept.
			if (gate.isAIGate)
			{
				AIGate = gate;
			}
			else
			{
				NonAIGate = gate;
			}
		}
	}

	public void triggerGate(bool AI)
	{
		if (!started)
		{
			Start();
		}

		if (AI && AIGate != null)
		{
			AIGate.switchPressed();
		}
		else if (!AI && NonAIGate != null)
		{
			NonAIGate.switchPressed();
		}
	}

	public void pressColor(string color)
	{
		if (correctSequence.Equals(scrGeneralMethods.UNKNOWN))
		{
			return;
		}

		bool good = true;

		foreach (scrSwitch sw in switches)
		{
			// A color counts only once every switch of that color is pressed.
			if (sw.colorChar.Equals(color) && !sw.isPressed())
			{
				good = false;
				break;
			}
		}

		if (good && correctSequence.Contains(color))
		{
			currentSequence += color;

			// E.g. with correctSequence "RB", pressing R then B completes the puzzle; pressing B
			// then R fills the length without matching, so everything resets.
			if (currentSequence.Equals(correctSequence))
			{
				isCompleted = true;

				OnComplete();
			}
			else if (currentSequence.Length == correctSequence.Length)
			{
				//Reset
				currentSequence = string.Empty;
				
				ResetAll();
			}
		}
	}

	public void unPressColor(string color)
	{
		// Removes every occurrence of the color, not only the last.
		currentSequence = currentSequence.Replace(color, string.Empty);
	}

	public void pushBlock(string color, int direction)
	{
		// The message is B, then the color, then the direction index, e.g. "BR1" for red pushed
		// left.
		gs.sendAIPuzzleMessage(numPuzzle, "B" + color + direction);
	}

	public void ResetAll()
	{
		foreach (scrSwitch sw in switches)
		{
			sw.reset();
		}

		// The blocks go back too, or those still on the switches would press them again.
		foreach (scrMovableBlock mb in FindObjectsOfType<scrMovableBlock>())
		{
			mb.reset();
		}
	}

	public scrEscalator getOtherEscalatorMovingObj(GameObject currentEsc, GameObject go)
	{
		foreach (scrEscalator esc in escalators)
		{
			if (esc.getObjToMove() != null && esc.getObjToMove().Equals(go) && !esc.gameObject.Equals(currentEsc))
			{
				return esc;
			}
		}

		return null;
	}

	public void checkMovePermission(GameObject objTouch)
	{
		scrEscalator candidate = null;

		foreach (scrEscalator escalator in escalators)
		{
			if (escalator.getObjTouching() != null && escalator.getObjTouching().Equals(objTouch))
			{
				// A second touching escalator cancels the check, so an escalator is activated only
				// if it is the sole contact and is idle.
				if (candidate != null)
				{
					return;
				}

				candidate = escalator;
			}
		}

		if (candidate != null && candidate.getObjToMove() == null)
		{
			candidate.activate();
		}
	}

	public void reEnableEscalators()
	{
		foreach (scrEscalator escalator in escalators)
		{
			// Each escalator is moved by 0.0001 and back around the call, so it ends where it
			// started.
			escalator.transform.Translate(new Vector3(.0001f, .0001f, 0));
			escalator.setDisableTillTriggerExit(false);
			escalator.transform.Translate(new Vector3(-.0001f, -.0001f, 0));
		}
	}

	public void AlreadyBeatPuzzle()
	{
		if (!started)
		{
			Start();
		}

		scrMovableBlock[] blocks = FindObjectsOfType<scrMovableBlock>();
		
		foreach (scrMovableBlock mb in blocks)
		{
			Destroy(mb.gameObject);
		}
		
		foreach (scrSwitch sw in switches)
		{
			Destroy(sw.gameObject);
		}

		// Both gates are expected to have been found.
		Destroy(AIGate.gameObject);
		Destroy(NonAIGate.gameObject);

		ParticleSystem[] ps = FindObjectsOfType<ParticleSystem>();
		
		foreach (ParticleSystem p in ps)
		{
			p.Clear();
			Destroy(p.gameObject);
		}
		
		FindObjectOfType<scrAIZoneStarter>().enabled = false;
		
		isCompleted = true;

		OnComplete();
	}

	void OnDisable()
	{
		// Unless the puzzle is cleared or combatEnemyType is other than -1, disabling resets the
		// AI's knowledge of this puzzle.
		if (!gs.state.puzzleAICleared[numPuzzle] && gs.combatEnemyType == -1)
		{
			gs.resetAIKnowledge(numPuzzle);
		}
	}
}
