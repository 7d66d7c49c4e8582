using System.Collections.Generic;
using UnityEngine;
using Pathfinding;


//This class is the "brain" of the character when he's not connected to the player.  When he's itching
//for some fast action, this class is the one that handles making him move
public class scrNavHandler : scrPauseable {

    private const int MAX_GOALS_TO_STORE = 5;
    private const float PAUSE_INITIAL = 0.5f;
    private const float PAUSE_CONFUSED = 2f;

    private scrPlayerMovement playerMove;
    private Goal currentGoal = null;
    private Goal AIZoneSpawnGoal = null;
    private Goal AIZoneEndGoal = null;
    private bool hasReachedGoal = false;
    private float pauseTimeAfter = 0f;

    private bool isConfused = false;
    private float confusedTime = PAUSE_CONFUSED;

    private List<Goal> lastAchievedGoals = new List<Goal>();

    private scrGoalCreator goalCreator;
    private scrAILogicHandler AILogicHandler;
    private scrDialogHandler dialogHandler;
    private Seeker seeker;

    private scrGameState gs;

    private GameObject narratorGloveObj = null;

    private bool started = false;

    public bool disableAIModeButton = false;
    public bool gameForcesAIModeOff = false;

    private Goal permanentGoal = null;

    private bool combatMode = false;
    private scrCombatHandler combatHandler;

	private void Awake () {
        this.goalCreator = gameObject.GetComponent<scrGoalCreator>();
        this.AILogicHandler = gameObject.GetComponent<scrAILogicHandler>();
        dialogHandler = FindObjectOfType<scrDialogHandler>();
        // No Seeker in the scene marks this as a combat scene. In that case playerMove and seeker
        // stay null and only the combat AI key is handled.
        if (FindObjectOfType<Seeker>() == null) {
            combatMode = true;
            combatHandler = FindObjectOfType<scrCombatHandler>();
        }
        else {
            playerMove = FindObjectOfType<scrPlayerMovement>();
            seeker = playerMove.gameObject.GetComponent<Seeker>();
        }
	}

    private void Start()
    {
        // setCharacterPath can call Start before Unity does, so this flag keeps the setup from
        // running twice.
        if (started) return;
        started = true;

        gs = FindObjectOfType<scrGameState>();
        //if there are some goals from a previous scene load that work into the next scene.
        if (gs.isInAIZone()) {

            scrAIZoneStarter[] starters = FindObjectsOfType<scrAIZoneStarter>();
            foreach (scrAIZoneStarter starter in starters) {
                if (starter.AIPuzzleNum == gs.getAIZone()) {
                    setAIGoals(starter.getSpawn(), starter.getFinisher());
                    break;
                }
            }
        }

        // When gs.hasFled is set inside an AI zone, the hero heads back to the zone spawn instead
        // of taking the next direction.
        if (gs.hasFled && gs.isInAIZone()) currentGoal = AIZoneSpawnGoal;
        else setCurrentGoal();

        //Setting the AI mode to on if it's way it was before the scene loaded.
        setAIModeInternal(gs.isInAIMode());
    }

    public void setAIMode(bool ai) {
        gs.setInAIMode(ai);
        setAIModeInternal(ai);
    }

	//This should only get called when turning it on initially.  Nothing else
	//It just controls who is active and who is not.  The Player does not mind
	//being active or not because it doesn't deal with logic
    public void setAIModeInternal(bool ai) {
        setAIIcon(ai);
        if (playerMove != null) playerMove.applyAIMode(ai);
        FindObjectOfType<scrCameraShader>().applyAIDullness();
    }

    public void setAIIcon(bool aiMode) {
        transform.GetChild(0).gameObject.SetActive(aiMode);
    }

    protected override void OnPause() { }
    protected override void OnUnPause() { }

    private void Update() {
        // While paused, the AI key is read only during dialog. A mode change is passed on so the
        // dialog can reflect it.
        if (paused) {
            if (dialogHandler.isCurrentlyInDialog()) {
                bool oldAIMode = gs.isInAIMode();
                if (combatMode) trackAIKeyCombat();
                else trackAIKeyWorld();
                if (oldAIMode != gs.isInAIMode()) {
                    dialogHandler.applyAIModeChanges();
                }
            }
        }
        else UpdateUnPaused();
    }
    
	protected override void UpdateUnPaused() {

        // Autopilot is forced off only outside AI zones; inside a zone it stays on.
        if (gameForcesAIModeOff && gs.isInAIMode() && !gs.isInAIZone()) setAIMode(false);

        if (combatMode) trackAIKeyCombat();
        
        //This basically forces the cutscene to end and full game control to resume if for some reason the
        //narrator hand gets deleted early.
        else if (narratorGloveObj != null) {
            if (!narratorGloveObj.activeInHierarchy) {
                setAIMode(false);
                playerMove.setInCutscene(false);
                loseAIZonePuzzle();
                narratorGloveObj = null;
            }
        }
        else {
            trackAIKeyWorld();

            //if the player has reached a goal and is in AI mode, then he needs to go for the next goal.
            if (hasReachedGoal && gs.isInAIMode()) {
                if (pauseTimeAfter > 0) {
                    pauseTimeAfter -= Time.deltaTime;
                }
                else {
                    // When the list holds MAX_GOALS_TO_STORE (5), its oldest entry is removed before
                    // adding, so it never grows past 5.
                    if (lastAchievedGoals.Count == MAX_GOALS_TO_STORE) lastAchievedGoals.RemoveAt(0);

                    // This must run before permanentGoal is cleared and the next goal is picked,
                    // because setCurrentGoal would hand back the permanent goal again.
                    currentGoal.interactWith();

                    // A reached permanent goal is dropped so setCurrentGoal falls back to normal
                    // goals.
                    if (currentGoal == permanentGoal) permanentGoal = null;

                    lastAchievedGoals.Add(currentGoal);

                    //Don't want to get another goal if going for a movable block manipulative
                    if (!(currentGoal.getInteractable() is scrMovableBlock)) {
                        setCurrentGoal();
                        setCharacterPath();
                    }
                    else setCurrentGoal(); //but only update the goal for collision's sake

                    hasReachedGoal = false;
                    unfreezeChar();
                }
            }
            else if (hasReachedGoal) {
                // If autopilot was turned off while stopped at a goal, the flag is cleared so the
                // goal is not acted on when it comes back on.
                hasReachedGoal = false;
            }

            //if the player got confused, then he needs to time out his confusion and then go back to the AI zone start.
            if (isConfused) {
                // After PAUSE_CONFUSED (2 s) the hero walks back to the AI zone spawn.
                if (confusedTime > 0) {
                    confusedTime -= Time.deltaTime;
                }
                else {
                    isConfused = false;
                    currentGoal = AIZoneSpawnGoal;
                    setCharacterPath();
                }
            }
        }

        if (gameForcesAIModeOff && gs.isInAIMode() && !gs.isInAIZone()) {
            gs.displayDialog(gs.antiAIModeSnark);
            dialogHandler.applyAIModeChanges();
        }
    }

    private void trackAIKeyCombat() {
        if (Input.GetKeyDown(scrGeneralMethods.AI_KEY) && !disableAIModeButton) {
            // Combat toggling is blocked inside an AI zone and while the player is attacking.
            if (!gs.isInAIZone() && combatHandler != null && !combatHandler.getPlayer().isAttacking()) {
                setAIMode(!gs.isInAIMode());
            }
        }
    }

	//Tracks the AI key for when the player is supposed to be active
    private void trackAIKeyWorld() {
        if (Input.GetKeyDown(scrGeneralMethods.AI_KEY) && !disableAIModeButton) {
            // Inside an AI zone the key does not toggle the mode; it starts a retreat via the
            // narrator hand, and is ignored if a cutscene is already running.
            if (gs.isInAIZone()) { //'Manual Retreat'
                if (!playerMove.isInCutscene()) {
                    gs.randomDisplayDialog(gs.manualRetreatSnark, scrDialogHandler.dialogOption.automatic);
                    createNarratorHand();
                }
            }
            else {
                hasReachedGoal = false;
                unfreezeChar();
                // A fresh goal is picked only when switching on, and it is checked before
                // setAIMode flips the mode.
                if (!gs.isInAIMode()) setCurrentGoal();
                setAIMode(!gs.isInAIMode());
                    
            }
        }
    }

    /// <summary>
    /// This replaces any earlier permanent goal and repaths at once. setCurrentGoal prefers it over
    /// normal goals, but not inside an AI zone.
    /// </summary>
    public void setPermanentGoal(scrInteractable interactable) {
        this.permanentGoal = new Goal(0.25f, interactable);
        setCurrentGoal();
        setCharacterPath();
    }

    public bool hasPermanentGoal() {
        return this.permanentGoal != null;
    }

    public Goal getPermanentGoal() {
        return this.permanentGoal;
    }

    public void clearPermanentGoal() {
        this.permanentGoal = null;
        setCurrentGoal();
        setCharacterPath();
    }

    public List<int> requestItemCommands(int numTurns) {
        return AILogicHandler.requestItemCommands(numTurns);
    }

    public List<int> requestCombatCommands(int numTurns) {
        return AILogicHandler.requestCombatCommands(numTurns);
    }

	//We can't initialize the seeker when the game starts because it doesn't know where to go
	//So we have to wait until we actually want to figure out where to go to start it.
    public void setCharacterPath() {
        // A path can be requested before Start has run, and gs would still be null then.
        if (!started) Start();
	    // The path starts from the AI collider centre, and the result is delivered to
	    // playerMove.OnPathComplete.
	    seeker.StartPath(scrGeneralMethods.getColliderCenter(playerMove.getAICollider()),
                                   getDestination(),
                                   playerMove.OnPathComplete);
	}

	//Returns the next node where the player needs to go the compositeObj
    public Vector3 getDestination() {
        return currentGoal.getDest();
    }

	//This gets called when the player reaches the collider around his goal
    public void hasReachedDestination() {
        hasReachedGoal = true;
        pauseTimeAfter = currentGoal.getPauseTimeAfter();
        freezeChar();

        currentGoal.turnToFaceGoal();
    }

	//Get called when anything gets destroyed stuff so the pathfinder avoids it.
    public void updateGraph(Bounds b) {
        GraphUpdateObject guo = new GraphUpdateObject(b);
        AstarPath.active.UpdateGraphs(guo);
        // This repaths only in AI mode, since the graph changed under the current path.
        if (gs.isInAIMode()) setCharacterPath();
    }
    public void updateGraph() {
        GraphUpdateObject guo = new GraphUpdateObject();
        AstarPath.active.UpdateGraphs(guo);
        if (gs.isInAIMode()) setCharacterPath();
    }

    public void setAIZonePuzzle(int AIPuzzle, scrInteractable spawnPoint, scrInteractable endPoint) {
        // An already cleared puzzle never re-enters the zone or switches autopilot on.
        if (gs.state.puzzleAICleared[AIPuzzle]) {
            Debug.Log("We already cleared this puzzle");
            return;
        }

        // The zone must be set before setCurrentGoal so it reads the zone's directions.
        gs.setInAIZone(AIPuzzle);

        setAIGoals(spawnPoint, endPoint);

        setCurrentGoal();
        setAIMode(true);
    }

    private void setAIGoals(scrInteractable spawnPoint, scrInteractable endPoint) {
        AIZoneSpawnGoal = new Goal(0.5f, spawnPoint);
        AIZoneEndGoal = new Goal(0.5f, endPoint);
    }

    public void loseAIZonePuzzle() {
        // The zone is left first so setCurrentGoal picks a normal goal. updateGraph repaths only
        // because AI mode is still on until the last line.
        gs.leaveAIZone();
        goalCreator.resetAIZonePuzzle();
        setCurrentGoal();
        updateGraph();
        setAIMode(false);
    }

    public void winAIZonePuzzle() {
        gs.winAIZone();
        setCurrentGoal();
        setAIMode(false);
    }

    private void setCurrentGoal() {
        if (gs.isInAIZone()) {
            //If there's no directions left, then the AIZoneEndGoal
            if (gs.currentAIZoneDirections.Length > 0) {
                string direction = gs.currentAIZoneDirections.Substring(0,3);
                currentGoal = goalCreator.getPuzzleGoal(direction);

                gs.currentAIZoneDirections = gs.currentAIZoneDirections.Substring(3, gs.currentAIZoneDirections.Length - 3);
            }
            else currentGoal = AIZoneEndGoal;
        }
        else if (permanentGoal != null) currentGoal = this.permanentGoal;
        else {
            currentGoal = goalCreator.getNextGoal(lastAchievedGoals);
        }
    }

	//This is called when the player bumps into someone or something that is not on the path.
	//Probably we don't have to worry about that unless for some reason the AIZone directions are wrong
    public void abortPathBecauseUnreachable() {

        //Occasionally you can't reach a goal because one of the switches is pressed, and the pathfinding doesn't like that.
        //In these cases, we just move on because the state changes.
        if (currentGoal.getInteractable() is scrSwitch && ((scrSwitch)currentGoal.getInteractable()).isPressed()) {
            setCurrentGoal();
            setCharacterPath();
            return;
        }
        
        Debug.Log("ABORT ABORT ABORT");
        // The hero stops walking whatever happens next; the branches below either wait, start a
        // cutscene or repath.
        playerMove.setWalking(false);
        if (gs.isInAIZone()) {

            //if it's the goal to go back to the beginning, you can't make it, so stop trying.
            if (currentGoal == AIZoneSpawnGoal) {
                createNarratorHand();
                gs.randomDisplayDialog(gs.cantMakeItBackSnark, scrDialogHandler.dialogOption.automatic);
            }
            else {
                //Otherwise the player tripped up on the sandbags or some other obstacle and needs to head back to the place to start
                isConfused = true;
                // This restarts the full 2 s wait on each new confusion.
                confusedTime = PAUSE_CONFUSED;
                gs.randomDisplayDialog(gs.confusedSnark, scrDialogHandler.dialogOption.automatic);
            }

        }
        else {
            // Outside a zone, the unreachable goal is recorded like a reached one before the next
            // goal is chosen.
            if (lastAchievedGoals.Count == MAX_GOALS_TO_STORE) lastAchievedGoals.RemoveAt(0);

            lastAchievedGoals.Add(currentGoal);
            setCurrentGoal();
            setCharacterPath();
        }
    }
    
    private void createNarratorHand() {
        // Confusion is cleared so its timer cannot send the hero back to spawn during the hand
        // cutscene.
        isConfused = false;
        narratorGloveObj = (GameObject) Instantiate(Resources.Load("preNarratorGlove"));

        scrNarratorHand handScript = narratorGloveObj.GetComponent<scrNarratorHand>();
        // The hand has two stops, offset from the hero and then from the spawn interactable minus
        // the collider offset. It is closed at the first and open at the second.
        handScript.positions = new List<Vector3> { playerMove.transform.position + 
                                                  new Vector3(-4,-16,0), 
                                                  AIZoneSpawnGoal.getInteractable().transform.position - 
                                                  (Vector3)playerMove.getAICollider().offset +
                                                  new Vector3(-4,0,0) };
        handScript.objects = new List<GameObject> { playerMove.gameObject, playerMove.gameObject };
        handScript.handIsOpen = new List<bool> { false, true };
        handScript.MOVEMENT_SPEED = 10;
        handScript.activateHand();

        // The cutscene blocks a second manual retreat. UpdateUnPaused ends it when the glove goes
        // inactive.
        playerMove.setInCutscene(true);
        playerMove.setWalking(false);
    }
    private void freezeChar() {
        playerMove.setInAIPause(true);
    }
    private void unfreezeChar() {
        playerMove.setInAIPause(false);
    }


    public bool isPlayerConfused() {
        return isConfused;
    }
}
