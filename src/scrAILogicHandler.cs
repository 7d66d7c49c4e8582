/*
 * Plans AI commands from the play statistics held in scrGameState: which bread items to use over a
 * number of turns, and which enemy to target and which position to attack on each turn. The public
 * overload of requestItemCommands first adds attack or defense bread when most recorded encounters
 * with a present enemy type used it. It then hands the HP-based planning to the recursive
 * overload, passing a copy of the slots already chosen so none is proposed twice.
 * requestCombatCommands gives up if any live enemy type has too few recorded encounters; otherwise
 * it targets the type whose recorded position sequences are shortest on average and predicts a
 * position for each turn. Start must run before any request method, since they all use the
 * handlers it finds.
 */
using System.Collections.Generic;
using UnityEngine;

public class scrAILogicHandler : MonoBehaviour
{
    private scrCombatHandler combatHandler;

    private scrGameState gs;

    /// <summary>
    /// Below this many recorded item usages in the current context, the recursive planner proposes
    /// no bread at all.
    /// </summary>
    public const int MIN_BREAD_USAGES_TO_CONSIDER = 5;

    // Start is called before the first frame update
    void Start()
    {
        combatHandler = FindObjectOfType<scrCombatHandler>();
        gs = FindObjectOfType<scrGameState>();
    }

    /// <summary>
    /// Returns inventory slot indices, at most one per turn. It dereferences combatHandler without
    /// a check, so it needs a combat handler in the scene.
    /// </summary>
    public List<int> requestItemCommands(int numTurns)
    {
        if (numTurns == 0)
        {
            return new List<int>();
        }

        List<int> res = new List<int>();

        List<scrEnemy> enemyList = combatHandler.getEnemyList();

        bool useAttackBread = false;
        bool useDefenseBread = false;
        foreach (scrEnemy enemy in enemyList)
        {
            scrGameState.EnemyTypeStrategy strat = gs.state.getEnemyTypeStrategy(enemy.getEnemyTypeTreatedAs());

            // Because of the else, an enemy type that favours attack bread is not checked for
            // defense bread, but another enemy in the list can still set the defense flag.
            if (willUseAttackBread(strat))
            {
                useAttackBread = true;
            }
            else if (willUseDefenseBread(strat))
            {
                useDefenseBread = true;
            }
        }

        // Each bread type is proposed at most once per combat, and a slot that is found consumes
        // one of the turns.
        if (useAttackBread && !combatHandler.didUseAttackBread() && numTurns > 0)
        {
            // A result of -1 means no such bread is in the inventory, so nothing is added and no
            // turn is used.
            int attackBreadPos = gs.state.hasBreadItem(scrGameState.breadItems["Spicy Bread"]);

            if (attackBreadPos != -1)
            {
                res.Add(attackBreadPos);
                numTurns -= 1;
            }
        }
        if (useDefenseBread && !combatHandler.didUseDefenseBread() && numTurns > 0)
        {
            int defenseBreadPos = gs.state.hasBreadItem(scrGameState.breadItems["Wheat Bread"]);

            if (defenseBreadPos != -1)
            {
                res.Add(defenseBreadPos);
                numTurns -= 1;
            }
        }

        // The remaining turns start from the current HP with nothing on the ground. The recursion
        // adds to the copy, not to res. For example, with numTurns 3 and Spicy Bread in slot 2,
        // res is [2] and the recursion plans 2 turns while skipping slot 2.
        res.AddRange(requestItemCommands(numTurns, gs.state.HP, null, new List<int>(res)));

        return res;
    }

    /// <summary>
    /// Recurses once per turn, simulating HP after each proposed item (capped at MAX_HP) so later
    /// picks use the interval for the healed value. Inventory slots in breadPositionsTaken are
    /// already proposed and are skipped; each slot proposed here is added to it.
    /// </summary>
    public List<int> requestItemCommands(int numTurns, int HP, scrGameState.BreadItem breadOnGround, List<int> breadPositionsTaken = null)
    {
        if (numTurns == 0)
        {
            return new List<int>();
        }

        List<int> res = new List<int>();

        int totalUsages;
        scrGameState.HPIntervalItemUsages itemUsagesHPinterval;
        // Unity's Object-to-bool conversion is false when no combat handler was found, which
        // selects the out-of-combat statistics.
        if (combatHandler) // if in combat
        {
            totalUsages = gs.state.itemsUsedInCombat.getTotalItemUsages();
            itemUsagesHPinterval = gs.state.itemsUsedInCombat.getItemUsagesForHP(HP, gs.state.MAX_HP);
        }
        else
        { // out of combat
            totalUsages = gs.state.itemsUsedOutOfCombat.getTotalItemUsages();
            itemUsagesHPinterval = gs.state.itemsUsedOutOfCombat.getItemUsagesForHP(HP, gs.state.MAX_HP);
        }


        if (totalUsages < MIN_BREAD_USAGES_TO_CONSIDER)
        {
            return new List<int>();
        }

        // Share of all usages that fell in this HP interval. For example, 3 of 20 gives 0.15 and
        // bread is proposed, while 2 of 20 gives exactly 0.1 and is not enough.
        float probabilityOfBreadInterval = (float)itemUsagesHPinterval.getNumUsages() / totalUsages;
        if (probabilityOfBreadInterval > 0.1f)
        {
            List<scrGameState.BreadUsageCounter> breadUsageCounters = itemUsagesHPinterval.getBreadUsageCounters();

            // Counters are tried in list order, and the first usable one wins; the break keeps it
            // to one item per turn.
            for (int i = 0; i < breadUsageCounters.Count; i++)
            {
                // Skip asking for item we have if it's on the ground
                if (breadOnGround != null && breadOnGround.Equals(breadUsageCounters[i].getItem()))
                {
                    // -1 stands for taking the bread on the ground instead of an inventory slot.
                    // The deeper call passes null because that item is then gone.
                    res.Add(-1);
                    // Simulated HP is capped. For example, with HP 40, health 30 and MAX_HP 60,
                    // the next turn is planned at 60.
                    res.AddRange(requestItemCommands(numTurns - 1, Mathf.Min(gs.state.MAX_HP, HP + breadUsageCounters[i].getItem().health), null, breadPositionsTaken));
                    break;
                }

                int breadPos = gs.state.hasBreadItem(breadUsageCounters[i].getItem(), breadPositionsTaken);
                if (breadPos != -1)
                {
                    res.Add(breadPos);
                    // Records the slot so deeper turns skip it; when no list was given, nothing is
                    // recorded.
                    breadPositionsTaken?.Add(breadPos);
                    res.AddRange(requestItemCommands(numTurns - 1, Mathf.Min(gs.state.MAX_HP, HP + breadUsageCounters[i].getItem().health), breadOnGround, breadPositionsTaken));
                    break;
                }
            }
        }

        // If no counter's bread is available, the recursion stops here, so the result can be
        // shorter than numTurns.
        return res;
    }

    /// <summary>
    /// Returns pairs of enemy index then predicted attack position, 2 * numTurns entries in all. It
    /// is empty when numTurns is 0, when all enemies are dead, or when willRunAwayFrom holds for
    /// any live enemy type.
    /// </summary>
    public List<int> requestCombatCommands(int numTurns)
    {
        if (numTurns == 0)
        {
            return new List<int>();
        }

        List<int> res = new List<int>();
        List<scrEnemy> enemyList = combatHandler.getEnemyList();

        // Calculate the enemy to attack by iterating over steps
        List<int> addedEnemyTypes = new List<int>();

        int bestEnemyPos = -1;
        float bestEnemyTurnCount = -1;
        for (int i = 0; i < enemyList.Count; i++)
        {
            scrEnemy enemy = enemyList[i];

            // Each enemy type is scored once, at the index of its first living enemy.
            if (!enemy.IsDead() && !addedEnemyTypes.Contains(enemy.getEnemyTypeTreatedAs()))
            {
                addedEnemyTypes.Add(enemy.getEnemyTypeTreatedAs());

                if (willRunAwayFrom(gs.state.getEnemyTypeStrategy(enemy.getEnemyTypeTreatedAs())))
                {
                    // A single run-away type cancels the whole plan, including targets already
                    // scored.
                    return new List<int>();
                }
                else
                {
                    float avgTurnsToKill = getAvgTurnsToKill(gs.state.getEnemyTypeStrategy(enemy.getEnemyTypeTreatedAs()));
                    // -1 marks "no best yet"; on a tie the earlier enemy is kept.
                    if (avgTurnsToKill < bestEnemyTurnCount || bestEnemyTurnCount == -1)
                    {
                        bestEnemyTurnCount = avgTurnsToKill;
                        bestEnemyPos = i;
                    }
                }
            }
        }

        if (bestEnemyPos == -1)
        {
            return new List<int>();
        }

        // Decide the enemy's moves
        int numAttackedByPlayer = enemyList[bestEnemyPos].getNumTimesAttacked();
        int bestEnemyTypeTreatedAs = enemyList[bestEnemyPos].getEnemyTypeTreatedAs();
        for (int curTurn = 0; curTurn < numTurns; curTurn++)
        {
            res.Add(bestEnemyPos);
            // The turn index continues from the attacks already made on this enemy, so the
            // prediction follows the recorded sequence where the fight currently stands.
            int attackPosition = getPositionToAttack(bestEnemyTypeTreatedAs, numAttackedByPlayer + curTurn);
            res.Add(attackPosition);
            Debug.Log(bestEnemyPos + ", " + attackPosition);
        }

        return res;
    }

    /// <summary>
    /// Average length of the recorded position sequences. requestCombatCommands only calls it after
    /// willRunAwayFrom has returned false for the same strategy.
    /// </summary>
    private float getAvgTurnsToKill(scrGameState.EnemyTypeStrategy strat)
    {
        float avg = 0;
        foreach (scrGameState.EnemyEncounter en in strat.getEnemyEncounters())
        {
            avg += en.getPositions().Count;
        }
        return avg / strat.getEnemyEncounters().Count;
    }

    private bool willRunAwayFrom(scrGameState.EnemyTypeStrategy strat)
    {
        // With the cap of 5 combats, fewer than 2.5 recorded encounters (0, 1 or 2) means running away.
        return strat.getEnemyEncounters().Count < scrGameState.MAX_COMBATS_PER_ENEMY_TYPE / 2f;
    }

    /// <summary>
    /// True only for a strict majority. For example, 2 of 4 gives 2 &gt; 2 and is false, 3 of 5 is
    /// true, and no encounters gives 0 &gt; 0, which is false.
    /// </summary>
    private bool willUseAttackBread(scrGameState.EnemyTypeStrategy strat)
    {
        int numUsedAttackBread = 0;
        foreach (scrGameState.EnemyEncounter en in strat.getEnemyEncounters())
        {
            if (en.getUsedAttackBread())
            {
                numUsedAttackBread++;
            }
        }
        return numUsedAttackBread > strat.getEnemyEncounters().Count / 2f;
    }

    private bool willUseDefenseBread(scrGameState.EnemyTypeStrategy strat)
    {
        int numUsedDefenseBread = 0;
        foreach (scrGameState.EnemyEncounter en in strat.getEnemyEncounters())
        {
            if (en.getUsedDefenseBread())
            {
                numUsedDefenseBread++;
            }
        }
        return numUsedDefenseBread > strat.getEnemyEncounters().Count / 2f;
    }

    /// <summary>
    /// Majority vote over encounters for the position used at targetTurn. A sequence shorter than
    /// targetTurn + 1 wraps around; for example, length 3 at turn 4 reads index 1. Positions must
    /// lie in 0 to 4 to index posCount. Because of &gt;=, the latest position to reach the top
    /// count wins ties, and the result is 0 when there are no encounters.
    /// </summary>
    private int getPositionToAttack(int enemyType, int targetTurn)
    {
        scrGameState.EnemyTypeStrategy strat = gs.state.getEnemyTypeStrategy(enemyType);

        // return most common position at the targetTurn
        List<int> posCount = new List<int> { 0, 0, 0, 0, 0 };
        int mostCommonPos = 0;

        foreach (scrGameState.EnemyEncounter en in strat.getEnemyEncounters())
        {
            int attackPosition = -1;
            if (en.getPositions().Count < targetTurn + 1)
            {
                attackPosition = en.getPositions()[targetTurn % en.getPositions().Count];
            }
            else
            {
                attackPosition = en.getPositions()[targetTurn];
            }
            posCount[attackPosition] += 1;

            if (posCount[attackPosition] >= posCount[mostCommonPos])
            {
                mostCommonPos = attackPosition;
            }
        }

        return mostCommonPos;
    }
}
