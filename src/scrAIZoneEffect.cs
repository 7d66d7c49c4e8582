/*
 * Drives the AI-zone marker sprite. Inside the zone it shrinks it and attaches it to the player;
 * outside it grows it back and returns it to its original parent. When binocular mode is on, it
 * swaps in a binocular sprite. setBinocularMode starts a one-second transition during which a
 * black overlay shows, the player is held in a cutscene and the sprite sits on its original
 * parent; when the timer runs out, applyBinocularMode sets the final sprite, scale and cutscene
 * state. In binocular mode the direction keys move the camera directly. Nothing updates while
 * paused.
 */
using UnityEngine;

public class scrAIZoneEffect : scrPauseable
{
    private const float BINOCULAR_SCALE = 1;
    /// <summary>
    /// Camera units moved per frame while a key is held; this is not scaled by deltaTime.
    /// </summary>
    private const float BINOCULAR_SPEED = 4;
    private const float AI_ZONE_SCALE = 1;
    /// <summary>
    /// Scale changes by speed per second, so growing from 1 to 4 takes about 0.75 seconds.
    /// </summary>
    private const float NON_AI_ZONE_SCALE = 4f;
    private const float BINOCULAR_MAX = 1;
    private float currentScale;
    private scrGameState gs;
    private bool binocularMode = false;
    /// <summary>
    /// Starts true so that no transition runs until setBinocularMode is called.
    /// </summary>
    private bool appliedBinocularMode = true;
    private float binocularTimer;
    private float speed = 4f;

    private SpriteRenderer sr;

    private scrPlayerMovement playerMove;

    public Sprite binocularSpr;
    public Sprite AIZoneSpr;

    private GameObject cam;
    private bool parentIsCamera = true;
    private Transform originalParent;
    private SpriteRenderer blackBinocularSprite;



    // Use this for initialization
    void Start()
    {
        playerMove = FindObjectOfType<scrPlayerMovement>();
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        sr = GetComponent<SpriteRenderer>();
        gs = FindObjectOfType<scrGameState>();
        originalParent = transform.parent;
        // The third child of the original parent must hold the black overlay sprite.
        blackBinocularSprite = originalParent.GetChild(2).gameObject.GetComponent<SpriteRenderer>();

        if (gs.isInAIZone())
        {
            currentScale = AI_ZONE_SCALE;
        }
        else
        {
            currentScale = NON_AI_ZONE_SCALE;
        }

        // The sprite is switched on only outside combat; otherwise its enabled state is left as it
        // is.
        if (FindObjectOfType<scrCombatHandler>() == null)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        transform.localScale = new Vector3(currentScale, currentScale, 1);
    }

    // Update is called once per frame
    protected override void UpdateUnPaused()
    {
        // This block keeps the sprite stuck in place when going through the transition into/out of the binoculars
        if (!appliedBinocularMode)
        {
            if (!parentIsCamera)
            {
                parentIsCamera = true;
                transform.parent = originalParent;
                transform.position = originalParent.transform.position;
            }

            if (binocularTimer > 0)
            {
                binocularTimer -= Time.deltaTime;
            }
            else
            {
                appliedBinocularMode = true;

                applyBinocularMode();
            }
        }
        else if (gs.isInAIZone()) // if in AI zone
        {
            // Reparents to the player once on entering the zone. The null check covers scenes with
            // no scrPlayerMovement.
            if (parentIsCamera && playerMove != null)
            {
                parentIsCamera = false;
                transform.parent = playerMove.transform;
                transform.position = playerMove.transform.position;
            }

            if (currentScale > AI_ZONE_SCALE)
            {
                currentScale -= Time.deltaTime * speed;
            }
            else
            {
                // A frame step can undershoot below 1 briefly; this branch clamps it on the next
                // frame.
                currentScale = AI_ZONE_SCALE;
            }
        }
        else if (binocularMode) // if out of AI zone, but nearby and in binocular mode
        {
            // Opposite keys held together cancel to 0.
            int moveUpOrDown = 0;
            int moveLeftOrRight = 0;
            moveUpOrDown += Input.GetKey(scrGeneralMethods.UP_KEY) ? 1 : 0;
            moveLeftOrRight += Input.GetKey(scrGeneralMethods.RIGHT_KEY) ? 1 : 0;
            moveUpOrDown += Input.GetKey(scrGeneralMethods.DOWN_KEY) ? -1 : 0;
            moveLeftOrRight += Input.GetKey(scrGeneralMethods.LEFT_KEY) ? -1 : 0;

            cam.transform.Translate(new Vector3(moveLeftOrRight * BINOCULAR_SPEED, moveUpOrDown * BINOCULAR_SPEED, 0));

        }
        else if (currentScale < NON_AI_ZONE_SCALE) // if out of AI zone and not in binocular mode
        {
            currentScale += Time.deltaTime * speed;
        }
        else
        {
            currentScale = NON_AI_ZONE_SCALE;

            // Returns the sprite to its original parent only once it has fully grown.
            if (!parentIsCamera)
            {
                parentIsCamera = true;
                transform.parent = originalParent;
                transform.position = originalParent.transform.position;
            }
        }

        transform.localScale = new Vector3(currentScale, currentScale, 1);
    }

    /// <summary>
    /// The player stays in a cutscene until applyBinocularMode runs. On entering binocular mode,
    /// every scrEnterCombat is frozen too; they are released only when applyBinocularMode leaves
    /// binocular mode.
    /// </summary>
    public void setBinocularMode(bool mode)
    {
        binocularMode = mode;
        appliedBinocularMode = false;
        binocularTimer = BINOCULAR_MAX;

        blackBinocularSprite.enabled = true;
        playerMove.setWalking(false);
        cam.GetComponent<scrCameraMovement>().setCamTargetPlayer(!binocularMode);

        playerMove.setInCutscene(true);

        if (binocularMode)
        {
            scrEnterCombat[] enArr = FindObjectsOfType<scrEnterCombat>();
            foreach (scrEnterCombat en in enArr)
            {
                en.setInCutscene(true);
            }
        }
        
    }

    private void applyBinocularMode()
    {
        playerMove.setInCutscene(binocularMode);
        blackBinocularSprite.enabled = false;

        if (binocularMode)
        {
            currentScale = BINOCULAR_SCALE;
            sr.sprite = binocularSpr;
        }
        else
        {
            currentScale = NON_AI_ZONE_SCALE;
            sr.sprite = AIZoneSpr;
            // The z of -10 keeps the camera in front of the scene plane when it snaps back to the
            // player.
            cam.transform.position = playerMove.transform.position + new Vector3(0, 0, -10);

            scrEnterCombat[] enArr = FindObjectsOfType<scrEnterCombat>();
            foreach (scrEnterCombat en in enArr)
            {
                en.setInCutscene(false);
            }
        }
    }

    protected override void OnPause()
	{
		
	}

	protected override void OnUnPause()
	{
		
	}
}
