/*
 * Opens the gate by hiding its first child once every switch whose isAISwitch matches isAIGate is
 * pressed. It closes again when any of them is released. Each change plays a sound, updates the
 * navigation graph and rescans A* pathfinding. switchPressed can run before Start, so it calls
 * Start itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class scrGate : MonoBehaviour {
	public bool isAIGate;
	private List<scrSwitch> switches;
	private bool gateIsOpen;
	private string openSoundName = "HandPickup", closeSoundName = "HandPickup";
	private bool started;

	private scrGameState gs;
	private scrNavHandler navHandler;

	void Start(){
		started = true;
		gs = FindObjectOfType<scrGameState>();
		navHandler = FindObjectOfType<scrNavHandler>();
		switches = new List<scrSwitch>();
		scrSwitch[] allSwitches = FindObjectsOfType<scrSwitch>();
		foreach(scrSwitch swi in allSwitches){
			if(swi.isAISwitch == isAIGate){
				switches.Add(swi);
			}
		}
	}

	public void switchPressed(){
		if(!started){
			Start();
		}
		// With no matching switches the loop finds nothing and the gate opens.
		foreach(scrSwitch swi in switches){
			if(!swi.isPressed()){
				// Closing happens only from the open state, so the close sound doesn't repeat.
				if(gateIsOpen){
					closeGate();
				}
				return;
			}
		}
		openGate();
	}

	private void openGate(){
		transform.GetChild(0).gameObject.SetActive(false);
		gateIsOpen = true;
		gs.PlaySound(openSoundName);
		navHandler.updateGraph();
		AstarPath.active.Scan();
	}

	private void closeGate(){
		transform.GetChild(0).gameObject.SetActive(true);
		gateIsOpen = false;
		gs.PlaySound(closeSoundName);
		navHandler.updateGraph();
		AstarPath.active.Scan();
	}
}
