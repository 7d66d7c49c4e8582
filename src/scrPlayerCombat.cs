/*
 * Handles the player's side of turn-based combat. Each frame, chooseActions reads menu keys, or in
 * AI mode asks the nav handler for commands. It queues up to NUM_ATTACKS entries in the parallel
 * lists charsToAttack and locationsToAttack. An entry that targets this object means eating the
 * bread whose bag index is next in breadIndexList. A full queue sets shouldAttack. performAction
 * then handles the entry at attacksDone, and draw positions the menus and arrows to match the
 * current screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class scrPlayerCombat : scrCombatChar
{
    /// <summary>
    /// Menu screens: the main action list, enemy target selection, and the bread list.
    /// </summary>
    private enum screen { MAIN = 0, ENEMY = 1, ITEM = 2 };

    /// <summary>
    /// enemySelected indexes the handler's enemy list; whichPosition indexes that enemy's
    /// attackableRelativePositions.
    /// </summary>
    private int enemySelected = 0;
    private int whichPosition = 0;
    private screen currentScreen = screen.MAIN;
    private List<string> actionChoices = new List<string>() { "ATTACK", "ITEM", "RUN" };
    private int actionSelected = 0;

    private GameObject combatChoiceDialog;
    private GameObject combatChoiceArrow;
    private GameObject itemDialog;
    private TextMesh movesLeft;
    private TextMesh itemTextMesh;

    private scrAutoDepth autoDepth;

    private int itemSelected = 0;
    /// <summary>
    /// Bag indexes queued for eating, in the same order as the self-targeted entries in
    /// charsToAttack.
    /// </summary>
    private List<int> breadIndexList = new List<int>();

    private scrNavHandler navHandler;

    private bool shouldRecordResults = false;

    /// <summary>
    /// Ensures the enemy cursor resets to the first alive enemy once per turn; it is cleared again
    /// when the queue fills.
    /// </summary>
    private bool alreadyResetVars = false;

    protected new void Start()
    {
        base.Start();

        //load combat prefabs
        combatChoiceDialog = (GameObject)Instantiate(Resources.Load("preCombatChoices"), new Vector3(-120, 0, 0), Quaternion.identity);
        combatChoiceArrow = combatChoiceDialog.transform.GetChild(0).gameObject;
        movesLeft = combatChoiceDialog.transform.GetChild(1).GetComponent<TextMesh>();
        itemDialog = combatChoiceDialog.transform.GetChild(3).gameObject;
        itemTextMesh = itemDialog.transform.GetChild(0).gameObject.GetComponent<TextMesh>();

        autoDepth = GetComponent<scrAutoDepth>();
        navHandler = FindObjectOfType<scrNavHandler>();

        gs = FindObjectOfType<scrGameState>();
        // HP and ATK are copied from the saved state; performAction resyncs HP after eating.
        HP = gs.state.HP;
        ATK = gs.state.ATK;
    }

    protected override void chooseActions()
    {
        // Input is read only on the player's turn before attacking or fleeing is committed, while
        // draw still runs every frame.
        if (myTurn && !shouldAttack && !shouldFlee)
        {
            //if AI Mode is enabled setup the AI commands
            if (gs.isInAIMode())
            {
                // AI commands are queued before the key handling, so the queue can already be full
                // this same frame.
                fillListsWithAICommands();
            }

            //set enemy selected after other char's go to the next enemy
            if (!alreadyResetVars)
            {
                enemySelected = handler.getNextAliveEnemy(-1, 1);
                alreadyResetVars = true;
            }

            //if up
            if (Input.GetKeyDown(scrGeneralMethods.UP_KEY))
            {
                if (currentScreen == screen.MAIN)
                {
                    if (actionSelected != 0)
                    {
                        actionSelected--;
                        gs.PlaySound("Menu_Move");
                    }
                }
                else if (currentScreen == screen.ENEMY)
                {
                    int origEnemySelected = enemySelected;
                    // Directions are passed as angles: 0 for up, 180 for down, 90 for left and 270
                    // for right. A vertical move resets to the first position.
                    enemySelected = handler.getEnemyInDirection(enemySelected, 0);
                    whichPosition = 0;

                    if (enemySelected != origEnemySelected)
                    {
                        gs.PlaySound("Menu_Move");
                    }
                }
                else if (currentScreen == screen.ITEM && itemSelected != 0)
                {
                    itemSelected--;
                    gs.PlaySound("Menu_Move");
                }
            }
            //if down
            else if (Input.GetKeyDown(scrGeneralMethods.DOWN_KEY))
            {
                if (currentScreen == screen.MAIN)
                {
                    if (actionSelected != actionChoices.Count - 1)
                    {
                        actionSelected++;
                        gs.PlaySound("Menu_Move");
                    }
                }
                else if (currentScreen == screen.ENEMY)
                {
                    int origEnemySelected = enemySelected;
                    enemySelected = handler.getEnemyInDirection(enemySelected, 180);
                    whichPosition = 0;

                    if (enemySelected != origEnemySelected)
                    {
                        gs.PlaySound("Menu_Move");
                    }
                }
                else if (currentScreen == screen.ITEM && itemSelected < gs.state.breadInventory.Count - 1)
                {
                    itemSelected++;
                    gs.PlaySound("Menu_Move");
                }
            }
            //if left
            else if (Input.GetKeyDown(scrGeneralMethods.LEFT_KEY))
            {
                if (currentScreen == screen.ENEMY)
                {
                    // Left from the first position jumps to the neighbouring enemy's last
                    // position. For example, a neighbour with 3 positions gives whichPosition 2.
                    // Otherwise the cursor steps left within the same enemy.
                    if (whichPosition == 0)
                    {
                        int newEnemySelected = handler.getEnemyInDirection(enemySelected, 90);
                        if (newEnemySelected != enemySelected)
                        {
                            whichPosition = handler.getEnemyList()[newEnemySelected].attackableRelativePositions.Length - 1;
                            gs.PlaySound("Menu_Move");
                        }
                        enemySelected = newEnemySelected;
                    }
                    else
                    {
                        whichPosition--;
                        gs.PlaySound("Menu_Move");
                    }
                }
            }
            //if right
            else if (Input.GetKeyDown(scrGeneralMethods.RIGHT_KEY))
            {
                if (currentScreen == screen.ENEMY)
                {
                    // Right from the last position jumps to the next enemy's first position;
                    // otherwise it steps right within the current enemy.
                    if (whichPosition == handler.getEnemyList()[enemySelected].attackableRelativePositions.Length - 1)
                    {
                        int newEnemySelected = handler.getEnemyInDirection(enemySelected, 270);
                        if (newEnemySelected != enemySelected)
                        {
                            whichPosition = 0;
                            gs.PlaySound("Menu_Move");
                        }
                        enemySelected = newEnemySelected;
                    }
                    else
                    {
                        whichPosition++;
                        gs.PlaySound("Menu_Move");
                    }
                }
            }
            //if bread pressed
            else if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY))
            {
                if (currentScreen == screen.MAIN)
                {
                    if (actionSelected == 0)
                    {
                        currentScreen = screen.ENEMY;
                        gs.PlaySound("Interact");
                    }
                    else if (actionSelected == 1)
                    {
                        currentScreen = screen.ITEM;
                        setUpItemTextMesh();
                        gs.PlaySound("Interact");
                    }
                    else if (actionSelected == 2)
                    {
                        setUpFlee();
                        gs.PlaySound("Interact");
                    }
                }
                else if (currentScreen == screen.ENEMY)
                {
                    gs.PlaySound("Interact");
                    scrEnemy selectedEnemy = handler.getEnemyList()[enemySelected];
                    charsToAttack.Add(selectedEnemy);
                    locationsToAttack.Add(whichPosition);
                    currentScreen = screen.MAIN;
                    actionSelected = 0;
                    // A target sign is spawned at the chosen spot on the enemy.
                    Instantiate(Resources.Load("preTargetSign"), selectedEnemy.getAttackablePosition(whichPosition), Quaternion.identity);
                }
                else if (currentScreen == screen.ITEM && !breadIndexList.Contains(itemSelected) && itemSelected < gs.state.breadInventory.Count)
                {
                    breadIndexList.Add(itemSelected);
                    charsToAttack.Add(this);
                    // Self entries use location 0 as a placeholder; performAction ignores it.
                    locationsToAttack.Add(0);
                    currentScreen = screen.MAIN;
                    actionSelected = 0;
                    gs.PlaySound("Interact");
                }
            }
            //if x (back)
            else if (Input.GetKeyDown(scrGeneralMethods.BACK_KEY))
            {
                if (currentScreen == screen.MAIN)
                {
                    //if an action has been chosen
                    if (charsToAttack.Count > 0 && charsToAttack.Count != attacksDone)
                    {
                        if (charsToAttack[charsToAttack.Count - 1].Equals(this))
                        {
                            breadIndexList.RemoveAt(breadIndexList.Count - 1);
                        }
                        charsToAttack.RemoveAt(charsToAttack.Count - 1);
                        locationsToAttack.RemoveAt(locationsToAttack.Count - 1);

                        gs.PlaySound("Menu_Back");
                    }
                }
                else if (currentScreen == screen.ENEMY)
                {
                    currentScreen = screen.MAIN;
                    gs.PlaySound("Menu_Back");
                }
                else if (currentScreen == screen.ITEM)
                {
                    currentScreen = screen.MAIN;
                    gs.PlaySound("Menu_Back");
                }
            }

            // Reaching NUM_ATTACKS entries commits the turn and re-arms the enemy cursor reset for
            // the next turn.
            if (charsToAttack.Count == NUM_ATTACKS)
            {
                shouldAttack = true;
                shouldRecordResults = true;
                alreadyResetVars = false;
            }
        }
        draw();
    }

    private void draw()
    {
        if (currentScreen == screen.ENEMY && !shouldAttack && myTurn && !shouldFlee)
        {
            handler.placeArrow(enemySelected, whichPosition);
        }
        else
        {
            handler.placeArrow(-1, -1);
        }

        if (currentScreen == screen.MAIN && !shouldAttack && myTurn && !shouldFlee)
        {
            combatChoiceDialog.transform.position = new Vector3(-120, 0, 0);
            // The arrow sits 15 units lower per option; for example, RUN (2) gives y offset 14 −
            // 30 = −16.
            combatChoiceArrow.transform.position = combatChoiceDialog.transform.position + new Vector3(-32, 14 - 15 * actionSelected);

            movesLeft.text = "Moves: " + (NUM_ATTACKS - charsToAttack.Count);
        }
        else if (currentScreen != screen.ITEM)
        {
            //hide this from the screen
            combatChoiceDialog.transform.position = new Vector3(1000, 1000, 100);
        }

        if (currentScreen == screen.ITEM && !shouldAttack && myTurn && !shouldFlee)
        {
            itemDialog.SetActive(true);
            // The same arrow is reused for the bread list: 60 − 15 × itemSelected.
            combatChoiceArrow.transform.position = itemDialog.transform.position + new Vector3(-65, 60 - 15 * itemSelected);
        }
        else
        {
            itemDialog.SetActive(false);
        }
    }

    private void setUpItemTextMesh()
    {
        itemTextMesh.text = string.Empty;
        for (int i = 0; i < gs.state.breadInventory.Count; i++)
        {
            //if this bread item is already chosen to be eaten
            if (breadIndexList.Contains(i))
            {
                itemTextMesh.text += "-----\n";
            }
            else
            {
                itemTextMesh.text += gs.state.breadInventory[i].name + "\n";
            }
        }
    }

    public void setUpFlee()
    {
        shouldFlee = true;
        anim.SetBool("fleeing", true);
        // The loss is a tenth of the money, with a minimum of 1. For example, 25 loses 2 and 5
        // loses 1. With 0 money, nothing is lost and no money sprite appears.
        int moneyToLose = Mathf.Max(1, gs.state.money / 10);
        //sometimes you can scape without losing money
        if (gs.state.money != 0)
        {
            gs.state.money = Mathf.Max((gs.state.money - moneyToLose), 0);

            GameObject moneyObject = (GameObject)Instantiate(Resources.Load("preCombatBread"), getCenterOnGround(), Quaternion.identity);
            moneyObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("PauseMenuItems/money");
            moneyObject.GetComponent<SpriteRenderer>().sortingLayerName = "Ground";
        }
    }


    protected override void performAction()
    {
        if (charsToAttack[attacksDone].Equals(this))
        {
            // Breads are always eaten from the front of breadIndexList. For example, with queued
            // slots [1, 3], slot 1 is eaten and the 3 becomes 2 before the front is removed.
            handler.eatBread(breadIndexList[0]);
            // The breads queued after this one move up a slot in the bag once it is eaten.
            for (int i = 1; i < breadIndexList.Count; i++) if (breadIndexList[i] > breadIndexList[0]) breadIndexList[i]--;
            breadIndexList.RemoveAt(0);
            // The damage text shows the change from the local HP copy to the state's HP after
            // eating; the copy is then resynced.
            createDamageText(gs.state.HP - HP, getAttackablePosition(0), false);
            HP = gs.state.HP;
            gs.PlaySound("Powerup");
            gs.PlaySound("BreadCrunch");
        }
        else
        {
            handler.attackEnemy(charsToAttack[attacksDone], locationsToAttack[attacksDone]);
        }
    }

    protected override void fleeUpdate()
    {
        gs.hasFled = true;
        // Fleeing moves 2 units left per call.
        transform.Translate(new Vector3(-2f, 0, 0));
    }

    protected override void onDie()
    {
        transform.parent.GetComponent<scrCharDieRotate>().dead = true;
    }

    protected override void getRidOfThis() { }

    protected override void calcDepth(int atkDone)
    {
        autoDepth.disabled = false;
        // The depth offset comes from the handler for the current target and position, plus 4.
        autoDepth.setManualOffset(handler.calcOffset(charsToAttack[atkDone], locationsToAttack[atkDone]) + 4);
    }

    protected override void resetDepth()
    {
        // −1 together with disabled hands depth back to normal behaviour between attacks.
        autoDepth.setManualOffset(-1f);
        autoDepth.disabled = true;
    }

    public List<int> getListOfBreadIndexesToEat()
    {
        // Returns the live list, so callers see and can change the queue itself.
        return breadIndexList;
    }

    /// <summary>
    /// AI fills remaining slots with item commands first, then combat commands as enemy index and
    /// position pairs; an empty combat list for the moves left makes the player flee.
    /// </summary>
    private void fillListsWithAICommands()
    {
        List<int> itemCommands = navHandler.requestItemCommands(NUM_ATTACKS - attacksDone);
        for (int i = 0; i < itemCommands.Count; i++)
        {
            charsToAttack.Add(this);
            locationsToAttack.Add(0);
            breadIndexList.Add(itemCommands[i]);
        }

        List<int> combatCommands = navHandler.requestCombatCommands(NUM_ATTACKS - attacksDone - itemCommands.Count);
        if (combatCommands.Count != 0)
        {
            shouldAttack = true;
            // Combat commands are read as flat pairs, and a trailing odd element is skipped. For
            // example, [0, 2, 1, 0] queues enemy 0 at position 2 and enemy 1 at position 0.
            // shouldAttack is set even if fewer pairs came back than moves were left.
            for (int i = 0; i < combatCommands.Count - 1; i += 2)
            {
                charsToAttack.Add(handler.getEnemyList()[combatCommands[i]]);
                locationsToAttack.Add(combatCommands[i + 1]);
            }
        }
        else if (NUM_ATTACKS - attacksDone - itemCommands.Count > 0)
        {
            //if moves were left to fill and no commands came back, flee
            setUpFlee();
        }
    }

    protected override void onTryToAttackDeadChar()
    {
        // If every enemy is dead, the entry is just skipped. In AI mode, all remaining moves count
        // as skipped, unfinished entries are removed and the queue is refilled. Manual mode skips
        // one entry.
        if (handler.allEnemiesAreDead())
        {
            attacksDone++;
        }
        else if (gs.isInAIMode())
        {
            skippedTurns = NUM_ATTACKS - attacksDone;
            removeIncompletedAttacks();
            fillListsWithAICommands();
        }
        else
        {
            attacksDone++;
            skippedTurns++;
        }
    }

    public override Vector3 getAttackablePosition(int num)
    {
        //if attacking itself, do the original way
        if (handler.getWhoseTurnIsIt() == 0)
        {
            Debug.Log("PLAYER ATTACKABLE POSITION RETURNING OLD WAY...");
            return transform.position + attackableRelativePositions[num];
        }

        // On an enemy's turn, that enemy is found at turn number minus one. The offset comes from
        // a table indexed by its enemyType.
        int enemyCharNum = handler.getEnemyList()[handler.getWhoseTurnIsIt() - 1].enemyType;
        return transform.position + gs.enemyAttackCharacterPositions[enemyCharNum];
    }

    public override float getColliderOffsetY()
    {
        // Uses the same turn-to-enemy mapping as getAttackablePosition, reading the per-type
        // vertical offset.
        int enemyType = handler.getEnemyList()[handler.getWhoseTurnIsIt() - 1].enemyType;
        return gs.enemyCharacterOffsetForAttacking[enemyType];
    }

    public bool getShouldRecordResults()
    {
        return shouldRecordResults;
    }
}
