/*
 * Runs a scripted exchange once the preceding cutscene has finished. Start turns the player to
 * face 270, or destroys this object if the cutscene is not next. The update then shows a dialog,
 * walks this object right for two seconds and shows a second dialog. Finally it ends the cutscene,
 * gives the nav handler a permanent goal at doorwayTarget and removes this object.
 */
using UnityEngine;

public class scrCutscene1 : scrCutscene
{
    private const float WALK_AWAY_TIMER = 2f;

    private Animator playerAnim;

    private bool[] dialogDone = new bool[2];
    private float walkAwayTimer = WALK_AWAY_TIMER;
    public GameObject doorwayTarget;

    // Use this for initialization
    void Start()
    {
        base.Start();
        if (isNextCutscene())
        {
            playerMove.setLastDirection(270);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    protected override void UpdateUnPaused() {
        if (isNextCutscene() && !isHappening)
        {
            BeginCutscene();
        }
        else if (isHappening)
        {
            if (!dialogDone[0])
            {
                playerMove.setLastDirection(270);
                dialogDone[0] = true;
                gs.displayDialog(gs.cutscene1[0], scrGeneralMethods.getDialogOption());
            }
            else if (walkAwayTimer > 0)
            {
                walkAwayTimer -= Time.deltaTime;
                this.GetComponent<Animator>().SetBool("walking", true);
                playerMove.setWalking(false);
                transform.localScale = new Vector3(1, 1, 1);
                // Moves 2 units per frame rather than per second, so the distance covered in the
                // two seconds depends on frame rate.
                transform.Translate(new Vector3(2f, 0, 0));
            }
            else if (!dialogDone[1])
            {
                dialogDone[1] = true;
                gs.displayDialog(gs.cutscene1[1], scrGeneralMethods.getDialogOption());
            }
            else
            {
                EndCutscene();
                FindObjectOfType<scrNavHandler>().setPermanentGoal(doorwayTarget.GetComponent<scrInteractable>());
                Destroy(this.gameObject);
            }
        }
    }

    protected override void OnPause() {
        // Freezes this object's animation while paused; OnUnPause restores normal speed.
        this.GetComponent<Animator>().speed = 0;
    }

    protected override void OnUnPause() {
        this.GetComponent<Animator>().speed = 1;
    }
}
