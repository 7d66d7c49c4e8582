/*
 * Scripts the opening cutscene as a state machine that advances one stage per unpaused frame.
 * Start runs only if this cutscene is next: it places the sleeping player on this object with
 * colliders off. After the first frame starts the cutscene, a stage runs only while no dialog is
 * open. The stages are dialogs, a shake until its maximum, flailing, a fall, scripted AI-mode
 * flickering, waiting for the player to toggle AI mode, and waiting for an arrow key. Each stage's
 * flag or timer guards the else-if chain, so reordering branches reorders the scene.
 */
using UnityEngine;

public class scrCutscene0 : scrCutscene
{

    private Animator playerAnim;

    private const float WAVE_TIMER = .5f;
    /// <summary>
    /// Seconds of flailing after the shake ends and before the player drops to the floor.
    /// </summary>
    private float waveTimer = WAVE_TIMER; 
    private bool shookEnough = false;

    private const float FLOOR_TIMER = 1f;
    /// <summary>
    /// The fall branch repeats every frame until this reaches zero; the hurt sound plays only on
    /// the first of those frames, while it still equals FLOOR_TIMER exactly.
    /// </summary>
    private float floortimer = FLOOR_TIMER;
    
    //text 4 stuff
    private bool doneFlickeringAIMode = false; //set to true when the AI done flickering on/off
    private const float AI_FLICKER_TIMER = .4f;
    private float AIFlickerTimer = AI_FLICKER_TIMER;
    /// <summary>
    /// Counts AI-mode toggles; the sixth toggle, about 2.4 s after the stage starts at 0.4 s apart,
    /// ends the scripted flicker.
    /// </summary>
    private int numTimesFlickered = 0;

    private bool playerDoneFlickeringAIMode = false;
    private bool flickeredOnce = false;

    private bool shouldDisplayLastText = false;

    private GameObject sleepExclamation;

    private scrNavHandler navHandler;
    private scrDialogHandler dialogHandler;

    /// <summary>
    /// One flag per dialog; index i shows gs.cutscene0[i], for indexes 0 through 5.
    /// </summary>
    private bool[] dialogDone = new bool[6];

    // Use this for initialization
    void Start () {
        base.Start();
        // All setup, including playerAnim, navHandler and dialogHandler, happens only when
        // cutscene 0 is the next one due.
        if (isNextCutscene())
        {
            
            navHandler = FindObjectOfType<scrNavHandler>();

            // The colliders stay off until the fall stage turns them back on.
            foreach (Collider2D col in playerMove.GetComponents<Collider2D>()) {
                col.enabled = false;
            }
            playerMove.gameObject.transform.position = transform.position;
            playerMove.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Normal1";

            playerAnim = playerMove.gameObject.GetComponent<Animator>();
            playerAnim.SetInteger("direction", -1);
            playerAnim.SetBool("sleeping", true);
            // The "ZZ" bubble is parented to the player and destroyed when the shake stage
            // completes.
            sleepExclamation = (GameObject)Instantiate(Resources.Load("preEatBreadBubble"), transform.position + new Vector3(0, 32, 0), Quaternion.identity);
            sleepExclamation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "ZZ";
            sleepExclamation.transform.parent = playerMove.transform;

            // The AI-mode button stays locked until the scripted flicker finishes.
            navHandler.disableAIModeButton = true;
            dialogHandler = FindObjectOfType<scrDialogHandler>();
            playerMove.disableMovementButtons = true;

            FindObjectOfType<scrBedHeal>().disableExclamation();
            //destory the bed healer
            Destroy(FindObjectOfType<scrBedHeal>());
        }
    }

    protected override void UpdateUnPaused() {
        // The first qualifying frame only starts the cutscene; every later frame walks the stage
        // chain below.
        if (isNextCutscene() && !isHappening)
        {
            BeginCutscene();
            playerAnim.SetInteger("direction", -1);
            //destroy red cross
            GameObject redCross = GameObject.Find("preRedCross");
            if (redCross != null)
            {
                Destroy(redCross);
            }
        }
        else if (isHappening && !dialogHandler.isCurrentlyInDialog())
        {
            if (!dialogDone[0])
            {
                dialogDone[0] = true;
                gs.displayDialog(gs.cutscene0[0], scrDialogHandler.dialogOption.pause);
            }
            else if (!shookEnough)
            {
                // The shake component is added once, and the camera stops tracking the player
                // until the shake reaches its maximum.
                if (playerMove.gameObject.GetComponent<scrShakeUntilMax>() == null)
                {
                    playerMove.gameObject.AddComponent<scrShakeUntilMax>();
                    FindObjectOfType<scrCameraMovement>().setCamTargetPlayer(false);
                }
                if (playerMove.gameObject.GetComponent<scrShakeUntilMax>().isAtMaxShake())
                {
                    shookEnough = true;
                    playerMove.gameObject.GetComponent<scrShakeUntilMax>().stopShaking();
                    playerMove.gameObject.GetComponent<scrShakeUntilMax>().enabled = false;
                    // Removed, so a later shake (the bed's) starts from a fresh one.
                    Destroy(playerMove.gameObject.GetComponent<scrShakeUntilMax>());
                    playerAnim.SetBool("sleeping", false);
                    playerAnim.SetBool("flailing", true);
                    playerMove.gameObject.transform.position = transform.position + new Vector3(-32, 0);
                    Destroy(sleepExclamation);
                    FindObjectOfType<scrCameraMovement>().setCamTargetPlayer(true);
                }
            }
            else if (waveTimer > 0)
            {
                waveTimer -= Time.deltaTime;
            }
            else if (floortimer > 0)
            {
                if (floortimer == FLOOR_TIMER)
                {
                    gs.PlaySound("Hit_Hurt");
                }
                playerAnim.SetBool("sleeping", true);
                playerAnim.SetBool("flailing", false);
                // The player is held at 32 left and 25 below this object for the whole fall stage.
                playerMove.gameObject.transform.position = transform.position + new Vector3(-32, -25);
                foreach (Collider2D col in playerMove.GetComponents<Collider2D>()) {
                    col.enabled = true;
                }
                floortimer -= Time.deltaTime;
            }
            else if (!dialogDone[1])
            {
                dialogDone[1] = true;
                gs.displayDialog(gs.cutscene0[1], scrDialogHandler.dialogOption.pause);
                playerMove.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Normal";

            }
            else if (!dialogDone[2])
            {
                playerAnim.SetInteger("direction", 180);
                playerAnim.SetBool("sleeping", false);
                dialogDone[2] = true;
                gs.displayDialog(gs.cutscene0[2], scrDialogHandler.dialogOption.pause);
                //let the player walk around
                playerMove.setInCutscene(false);
            }
            else if (!doneFlickeringAIMode)
            {
                // Every AI_FLICKER_TIMER seconds, AI mode is toggled; the stage ends with AI mode
                // forced off and its button unlocked.
                if (AIFlickerTimer > 0)
                {
                    AIFlickerTimer -= Time.deltaTime;
                }
                else
                {
                    AIFlickerTimer = AI_FLICKER_TIMER;
                    numTimesFlickered += 1;
                    navHandler.setAIMode(!gs.isInAIMode());
                    if (numTimesFlickered == 6)
                    {
                        doneFlickeringAIMode = true;
                        // Zeroed so the next timed stage reacts immediately rather than waiting
                        // out a leftover delay.
                        AIFlickerTimer = 0;
                        navHandler.setAIMode(false);
                        navHandler.disableAIModeButton = false;
                    }
                }
            }
            else if (!dialogDone[3])
            {
                dialogDone[3] = true;
                gs.displayDialog(gs.cutscene0[3], scrDialogHandler.dialogOption.pause);
            }
            else if (!playerDoneFlickeringAIMode)
            {
                // The stage waits for the player to switch AI mode on. That arms a 0.4 s timer,
                // and when it expires AI mode is switched back off and the stage ends.
                if (AIFlickerTimer > 0)
                {
                    AIFlickerTimer -= Time.deltaTime;
                }
                //after a flicker, remove AI mode
                else if (flickeredOnce)
                {
                    navHandler.setAIMode(false);
                    playerDoneFlickeringAIMode = true;
                    flickeredOnce = false;
                }
                //if currently off, and flicker has been called, code above removes mode and sets boolean to true, otherwise setMode to on
                if (gs.isInAIMode() && !flickeredOnce)
                {
                    AIFlickerTimer = AI_FLICKER_TIMER;
                    flickeredOnce = true;
                }
            }
            else if (!dialogDone[4])
            {
                dialogDone[4] = true;
                gs.displayDialog(gs.cutscene0[4], scrDialogHandler.dialogOption.pause);
                playerMove.disableMovementButtons = false;
                // Stays set until the final dialog clears it.
                navHandler.gameForcesAIModeOff = true;
            }
            else if (!shouldDisplayLastText)
            {
                //return to player control after this text box
                if (AIFlickerTimer > 0)
                {
                    AIFlickerTimer -= Time.deltaTime;
                }
                else if (flickeredOnce)
                {
                    flickeredOnce = false;
                    shouldDisplayLastText = true;
                }

                if (Input.GetKeyDown(scrGeneralMethods.DOWN_KEY) || Input.GetKeyDown(scrGeneralMethods.UP_KEY) || 
                    Input.GetKeyDown(scrGeneralMethods.LEFT_KEY) || Input.GetKeyDown(scrGeneralMethods.RIGHT_KEY))
                {
                    if (!flickeredOnce)
                    {
                        AIFlickerTimer = AI_FLICKER_TIMER;
                        flickeredOnce = true;
                    }
                }
            }
            else if (!dialogDone[5])
            {
                dialogDone[5] = true;
                navHandler.gameForcesAIModeOff = false;
                // The final dialog uses the automatic option. EndCutscene then stores cutsceneNum
                // as the last finished cutscene.
                gs.setInAIMode(false);
                gs.displayDialog(gs.cutscene0[5], scrDialogHandler.dialogOption.automatic);
                EndCutscene();
            }
        }
    }

    protected override void OnPause()
    {
        //nothing
    }

    protected override void OnUnPause() {
        //nothing
    }
}
