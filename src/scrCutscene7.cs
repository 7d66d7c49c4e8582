/*
 * Runs a scripted sequence as a ladder of flagged steps in UpdateUnPaused, and at most one step
 * runs per frame. After a one-second wait it shows the first dialog. A narrator glove then drops
 * three overworld enemies while the camera follows it, and the camera returns to where it stood. A
 * second dialog ends the cutscene.
 */
using UnityEngine;
using System.Collections.Generic;

public class scrCutscene7 : scrCutscene {
	private const float WAIT_TIMER = 1.0f;

	private bool setUpDroppingEnemies;
	private bool finishedDroppingEnemies;
	private Vector3 startCamPos;
	private bool movedBack;

	private scrCameraMovement camMove;
	private GameObject childEnemies;
	private GameObject narratorGloveObj;
	private bool[] dialogDone = new bool[2];
	private float moveSpeed = 4.0f;
	private float waitTimer = WAIT_TIMER;

	void Start() {
		base.Start();
		childEnemies = transform.GetChild(0).gameObject;
		childEnemies.SetActive(false);
		camMove = FindObjectOfType<scrCameraMovement>();
		// The empty branch keeps this script alive for a next cutscene while fleeing. Otherwise an
		// earlier unfinished cutscene removes the whole object, and an already reached one just
		// shows the enemies.
		if(isNextCutscene() && (playerMove.isFleeing() || gs.hasFled)){

		}else if(gs.state.lastCutsceneFinished < cutsceneNum-1){
			Destroy(gameObject);
			return;
		}else{
			childEnemies.SetActive(true);
			Destroy(this);
		}
	}

	protected override void UpdateUnPaused() {
		if(isNextCutscene() && !isHappening && !gs.isInAIZone()){
			BeginCutscene();
		}else if(isHappening){
			if(waitTimer > 0){
				waitTimer -= Time.deltaTime;
			}else if(!dialogDone[0]){
				dialogDone[0] = true;
				gs.displayDialog(gs.cutscene7[0], scrGeneralMethods.getDialogOption());
				// Recorded here so the camera can come back to this spot once the glove is gone.
				startCamPos = camMove.transform.position;
			}else if(!setUpDroppingEnemies){
				setUpDroppingEnemies = true;
				camMove.setCamTargetPlayer(false);
				narratorGloveObj = (GameObject)Instantiate(Resources.Load("preNarratorGlove"));
				scrNarratorHand narratorGlove = narratorGloveObj.GetComponent<scrNarratorHand>();
				// Each list has seven entries, and only the open-hand entries (1, 3, 5) carry the
				// enemy prefab; the first position is the camera position plus (48, 250) and 10 on
				// z.
				narratorGlove.positions = new List<Vector3>{
					new Vector3(48f, 250f)+camMove.transform.position+new Vector3(0f, 0f, 10f),
					new Vector3(204.0f, 33.0f),
					new Vector3(204.0f, 33.0f),
					new Vector3(-117.0f, -40.0f),
					new Vector3(-117.0f, -40.0f),
					new Vector3(-188.0f, -386.0f),
					new Vector3(-188.0f, -386.0f)
				};
				narratorGlove.objects = new List<GameObject>{
					null,
					(GameObject)Resources.Load("preEnemyOverworld"),
					null,
					(GameObject)Resources.Load("preEnemyOverworld"),
					null,
					(GameObject)Resources.Load("preEnemyOverworld"),
					null
				};
				narratorGlove.handIsOpen = new List<bool>{
					false,
					true,
					false,
					true,
					false,
					true,
					false
				};
				narratorGlove.MOVEMENT_SPEED = 10.0f;
				narratorGlove.activateHand();
			}else if(!finishedDroppingEnemies){
				if(narratorGloveObj.activeInHierarchy){
					if(!narratorGloveObj.GetComponent<scrNarratorHand>().isGoingOffscreenAtEnd()){
						// The camera moves at most 12 units per frame toward the glove, kept 10
						// units behind it on z, and stops following once the glove heads
						// offscreen.
						Vector3 movedPos = Vector3.MoveTowards(camMove.transform.position, narratorGloveObj.transform.position+new Vector3(0, 0, -10), 12.0f);
						camMove.transform.position = movedPos;
					}
				}else{
					finishedDroppingEnemies = true;
				}
			}else if(!movedBack){
				Vector3 movedPos = Vector3.MoveTowards(camMove.transform.position, startCamPos, moveSpeed);
				camMove.transform.position = movedPos;
				// The step is 4 units per frame and is not scaled by time, so from 6 units away
				// one step leaves it 2 away, which already counts as back.
				if(Vector3.Distance(movedPos, startCamPos) < moveSpeed){
					movedBack = true;
					camMove.setCamTargetPlayer(true);
				}
			}else if(!dialogDone[1]){
				dialogDone[1] = true;
				gs.displayDialog(gs.cutscene7[1], scrGeneralMethods.getDialogOption());
				// Every scrEnterCombat object with an enemyID other than 3 is removed before the
				// child enemies are shown.
				scrEnterCombat[] enemies = FindObjectsOfType<scrEnterCombat>();
				foreach(scrEnterCombat enemy in enemies){
					if(enemy.enemyID != 3){
						Destroy(enemy.gameObject);
					}
				}
				childEnemies.SetActive(true);
				EndCutscene();
				Destroy(this);
			}
		}
	}

	protected override void OnPause(){}
	protected override void OnUnPause(){}
}
