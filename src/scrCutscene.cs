/*
 * Base class for numbered cutscenes that share progress through the game state. A cutscene counts
 * as next only when the last finished number equals its own number minus one. BeginCutscene and
 * EndCutscene toggle the player's cutscene flag, and EndCutscene records this number so the
 * following cutscene can start.
 */
using UnityEngine;

//PAUSEABLE!
public abstract class scrCutscene : scrPauseable
{
    protected scrGameState gs;
    protected scrPlayerMovement playerMove;
    protected bool isHappening = false;

    public int cutsceneNum = -1;

    protected new void Awake() { }

    // Use this for initialization
    protected new void Start()
    {
        gs = FindObjectOfType<scrGameState>();
        playerMove = FindObjectOfType<scrPlayerMovement>();
    }

    protected void BeginCutscene()
    {
        if (playerMove != null)
        {
            playerMove.setInCutscene(true);
        }
        isHappening = true;
    }

    protected void EndCutscene()
    {
        if (playerMove != null)
        {
            playerMove.setInCutscene(false);
        }
        isHappening = false;

        gs.state.lastCutsceneFinished = cutsceneNum;
    }

    protected bool isNextCutscene()
    {
        return gs.state.lastCutsceneFinished == (cutsceneNum - 1);
    }
}
