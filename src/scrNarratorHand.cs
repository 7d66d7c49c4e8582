/*
 * Moves a hand sprite through a list of waypoints and opens or closes it at each one to drop,
 * spawn or carry objects. positions, objects and handIsOpen are parallel lists and must stay the
 * same length. activateHand starts the run and, by default, inserts an off-camera start point.
 * When the list runs out, an off-camera end point is appended once; after the hand reaches it, the
 * hand deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class scrNarratorHand : scrPauseable {
	private const float WAIT_MAX = 0.25f;
	private const float ACTION_PERFORMED_MAX = 0.25f;


	public float MOVEMENT_SPEED = 6f;
	public List<Vector3> positions = new List<Vector3>();
	public List<GameObject> objects = new List<GameObject>();
	public List<bool> handIsOpen = new List<bool>();
	public Sprite openSprite;
	public Sprite closedSprite;
	/// <summary>
	/// Cleared when the end point is appended, so no further default points are added after that.
	/// </summary>
	public bool addDefaultStartAndEnd = true;

	private bool active;

	private float waitTimer;
	private float actionPerformedTimer; 
	private int currentIndex;
	private SpriteRenderer sr;
	private bool goingOffscreenAtEnd;
	private GameObject cameraObj;
	private scrGameState gs;
	private bool started;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
		cameraObj = FindObjectOfType<Camera>().gameObject;
		gs = FindObjectOfType<scrGameState>();
		started = true;
	}

	protected override void UpdateUnPaused() {
		if(active) { 
			if(actionPerformedTimer > 0) {
				actionPerformedTimer -= Time.deltaTime;
			} else {
				if(currentIndex == 0) {
					// Snaps to the first waypoint, so the hand starts there instead of sliding
					// from its scene position.
					transform.position = positions[0];
				}
				// Moves a fixed MOVEMENT_SPEED units per frame; a point within that distance
				// counts as reached.
				if(Vector3.Distance(transform.position, positions[currentIndex]) > MOVEMENT_SPEED){
					transform.position = Vector3.MoveTowards(transform.position, positions[currentIndex], MOVEMENT_SPEED);
				} else {
					// waitTimer starts at zero, so the first point acts at once and each later
					// point waits WAIT_MAX.
					if(waitTimer > 0f) {
						waitTimer -= Time.deltaTime;
					} else {
						waitTimer = WAIT_MAX;
						performAction();
						currentIndex++;
						if(currentIndex >= positions.Count) {
							if(addDefaultStartAndEnd) {
								addDefaultStartAndEnd = false;
								positions.Add(getDefaultEndPosition());
								objects.Add(null);
								handIsOpen.Add(true);
								goingOffscreenAtEnd = true;
							} else {
								gameObject.SetActive(false);
								if(gs.handShouldDropChar) {
									gs.resetHandVars();
								}
							}
						}
					}
				}
			}
		}
	}

	public void activateHand() {
		if(active) { 
			return;
		}
		if(addDefaultStartAndEnd){
			cameraObj = FindObjectOfType<Camera>().gameObject;
			positions.Insert(0, getDefaultStartPosition());
			objects.Insert(0, null);
			handIsOpen.Insert(0, true);
		}
		active = true;
	}

	private void performAction() {
		actionPerformedTimer = ACTION_PERFORMED_MAX;
		gs.PlaySound("HandPickup");
		// An open hand releases: an object already in the scene is unparented, and anything else
		// is instantiated at an offset of (5, 10). A closed hand grabs an active object by
		// parenting it to the hand.
		if(handIsOpen[currentIndex]) {
			sr.sprite = openSprite;
			if(objects[currentIndex] != null) {
				if(objects[currentIndex].activeInHierarchy){
					objects[currentIndex].transform.parent = null;
				} else {
					Instantiate(objects[currentIndex], transform.position + new Vector3(5f, 10f), Quaternion.identity);
				}
			}
		} else {
			sr.sprite = closedSprite;
			if(objects[currentIndex] != null) { 
				if(objects[currentIndex].activeInHierarchy){
					objects[currentIndex].transform.parent = transform;
				}
			}
		}
	}

	public void addElement(Vector3 pos, GameObject obj, bool open) {
		positions.Add(pos);
		objects.Add(obj);
		handIsOpen.Add(open);
	}

	public bool isGoingOffscreenAtEnd() {
		return goingOffscreenAtEnd;
	}

	/// <summary>
	/// Calls Start itself when needed, because this can run before Unity's Start; e.g. a camera at
	/// (100, 50, -10) gives (148, 282, 0).
	/// </summary>
	public Vector3 getDefaultStartPosition() {
		if(!started) {
			Start();
		}
		return cameraObj.transform.position - new Vector3(0, 0, cameraObj.transform.position.z) + new Vector3(48f, 232f);
	}

	public Vector3 getDefaultEndPosition() {
		if(!started) {
			Start();
		}
		return cameraObj.transform.position - new Vector3(0, 0, cameraObj.transform.position.z) + new Vector3(-172f, 232f);
	}

	protected override void OnPause() {

	}

	protected override void OnUnPause() {
		
	}
}
