using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds all goals once in Awake from the interactables that are active and enabled at that
/// moment; objects enabled later never become goals.
/// </summary>
public class scrGoalCreator : MonoBehaviour {

    private List<Goal> nonPuzzleGoals;
    private Dictionary<string, Goal[]> movableBlockGoals;
    private Dictionary<string, Goal> switchGoals;

    public void Awake() {
        nonPuzzleGoals = new List<Goal>();
        movableBlockGoals = new Dictionary<string, Goal[]>();
        switchGoals = new Dictionary<string, Goal>();

        scrInteractable[] foundInteractables = FindObjectsOfType<scrInteractable>();
        foreach (scrInteractable i in foundInteractables) {
            if (!i.gameObject.activeInHierarchy || !i.enabled) {
                continue;
            }

            float pauseTimeAfter = 0;
            if(i is scrMoveBetweenRooms) { 
                // scrEnterCombat is a kind of scrMoveBetweenRooms and is skipped entirely, so it
                // never becomes a goal.
                if(i is scrEnterCombat) { continue; }
                pauseTimeAfter = .25f; //goals based on movement have a lower pause time usually!
                nonPuzzleGoals.Add(new Goal(pauseTimeAfter, i));
            }
            else if(i is scrDialogInteractable) {
                pauseTimeAfter = .5f;
                nonPuzzleGoals.Add(new Goal(pauseTimeAfter, i));
            }
            else if(i is scrSwitch) {
                scrSwitch sw = (scrSwitch)i;
                pauseTimeAfter = .5f;
                //most likely some gates hang out in here as a switch, ignore those!
                if(sw.isAISwitch) { //add the goal if it'a AI switchs
                    string colorChar = sw.colorChar;
                    // Only the first AI switch found per colour is kept; later ones with the same
                    // colour are dropped.
                    if (!switchGoals.ContainsKey(colorChar)) { //don't override them
                        switchGoals.Add(colorChar, new Goal(pauseTimeAfter, i));
                    }
                }

            }
            else if(i is scrMovableBlock) {
                scrMovableBlock mb = (scrMovableBlock)i;
                //again, other blocks hang out in here! only those that are ai blocks
                if (mb.isAIBlock) {
                    pauseTimeAfter = .5f;
                    string colorChar = mb.colorChar;
                    //this array will be set up to hold the 4 goals needed per block, for the 4 face sides of the block
                    Goal[] goals = new Goal[4] { new Goal(Vector3.down * 16, pauseTimeAfter, i), //from below, first entry: (0)
                                           new Goal(Vector3.right * 32, pauseTimeAfter, i),    //from right side second entry: (1)          
                                           new Goal(Vector3.up * 16, pauseTimeAfter, i),       //from above, third entry: (2)
                                           new Goal(Vector3.left * 32, pauseTimeAfter, i) };   //from left, fourth entry: (3)

                    // The array position is the digit used in "B" sequences: 0 below, 1 right, 2
                    // above, 3 left. Only the first AI block per colour is kept.
                    if (!movableBlockGoals.ContainsKey(colorChar)) { //should not be contained yet
                        movableBlockGoals.Add(colorChar, goals);
                    }
                }
            } 
        }

        //misc. for AI testing
        if (nonPuzzleGoals.Count == 0) { //if no random interactables are present (if this object is here)
            // Keeps the list non-empty so getRandomNonPuzzleGoal never indexes an empty list. This
            // goal has no interactable, so it leads to the origin with a pause of 1.
            nonPuzzleGoals.Add(new Goal(new Vector3(0, 0, 0))); //just add a simple goal, AI will go NW and loop around through
        }
    }

    /// <summary>
    /// "BR2" gives face 2 (above) of block colour R, and "SG" gives switch colour G. Any other
    /// first character returns null. Shorter strings throw on Substring.
    /// </summary>
    public Goal getPuzzleGoal(string threeCharSequence) {
        if (threeCharSequence.Substring(0, 1).Equals("B")) {
            return getMovableBlockGoal(threeCharSequence.Substring(1, 2));
        } else if (threeCharSequence.Substring(0, 1).Equals("S")) {
            return getSwitchGoal(threeCharSequence.Substring(1, 1));
        }

        return null;
    }

    private Goal getMovableBlockGoal(string goal) {
        string colorChar = goal.Substring(0, 1);
        // A non-digit throws on parse, and a digit above 3 is out of range. An unknown colour
        // throws KeyNotFoundException.
        int index = int.Parse(goal.Substring(1, 1));
        return movableBlockGoals[colorChar][index];
    }

    private Goal getSwitchGoal(string color) {
        return switchGoals[color];
    }

    //resets the puzzle
    public void resetAIZonePuzzle() {
        foreach(Goal g in switchGoals.Values) {
            ((scrSwitch)g.getInteractable()).reset();
        }

        // Each block sits behind four goals, so its reset runs four times.
        foreach(Goal[] g in movableBlockGoals.Values) {
            foreach (Goal g2 in g) {
                ((scrMovableBlock)g2.getInteractable()).reset();
            }
        }
    }

    private Goal getRandomNonPuzzleGoal() {
        // The upper bound is exclusive for ints, so the index stays within 0..Count-1.
        return nonPuzzleGoals[Random.Range(0, nonPuzzleGoals.Count)];
    }

    public Goal getNextGoal(List<Goal> goalsShouldNotPick) {
        Goal g = getRandomNonPuzzleGoal();
        // At most three rerolls, so the result can still be excluded or a room move. If every goal
        // moves between rooms, one is returned anyway.
        for (int i = 0; i < 3; i++) { //try to get 3 times that isn't in the order
            if (goalsShouldNotPick.Contains(g) || g.getInteractable() is scrMoveBetweenRooms) {
                g = getRandomNonPuzzleGoal();
            }
        }
        return g;
    }

}

/// <summary>
/// Offset is relative to the interactable's collider centre, or an absolute position when there is
/// no interactable.
/// </summary>
public class Goal {

    private Vector3 offset; //stored as offset
    private float pauseTimeAfter;
    private scrInteractable objToInteract;

    //optional destination
    public Goal(scrInteractable obj) : this(Vector3.zero, 1, obj) {
    }

    //optional interactable
    public Goal(Vector3 destination) : this(destination, 1, null) {
    }

    //optional destination
    public Goal(float pauseTimeAfter, scrInteractable obj) : this(Vector3.zero, pauseTimeAfter, obj) {
    }

    public Goal(Vector3 offset, float pauseTimeAfter, scrInteractable obj) {
        this.offset = offset;
        this.pauseTimeAfter = pauseTimeAfter;
        this.objToInteract = obj;
    }

    /// <summary>
    /// Recomputed on each call so it follows objects that move. The interactable needs a
    /// Collider2D.
    /// </summary>
    public Vector3 getDest() { //calculated upon request
        if (hasInteractable()) { //center of the object, plus the offset
            return scrGeneralMethods.getColliderCenter(objToInteract.gameObject.GetComponent<Collider2D>()) + offset;
        }
        return offset;
    }

    public float getPauseTimeAfter() {
        return pauseTimeAfter;
    }

    public scrInteractable getInteractable() {
        return objToInteract;
    }

    public bool hasInteractable() {
        return objToInteract != null;
    }

    //AI interacts with the object
    public void interactWith() {
        if(hasInteractable()) {
            objToInteract.AIInteractWith();
        }
    }

    public void turnToFaceGoal() {
        if (hasInteractable()) {
            objToInteract.turnCharToFaceMe();
        }
    }

}
