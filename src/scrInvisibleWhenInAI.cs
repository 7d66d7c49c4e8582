using UnityEngine;

/// <summary>
/// Hides the sprite or mesh renderer in AI mode and, if flagged, during the chosen kinds of dialog.
/// </summary>
public class scrInvisibleWhenInAI : MonoBehaviour {

    private scrGameState gs;
    private SpriteRenderer sr;
    private MeshRenderer mr;
    private bool visible = true;

    private scrDialogHandler dialogHandler;

    public bool alsoInvisibleDuringPauseableDialog;

    public bool nonGameDialogInvisible = false;

    // Use this for initialization
    void Start() {
        gs = FindObjectOfType<scrGameState>();
        sr = GetComponent<SpriteRenderer>();
        mr = GetComponent<MeshRenderer>();
        setVisible(!gs.isInAIMode());
        dialogHandler = FindObjectOfType<scrDialogHandler>();
    }

    // Update is called once per frame
    void Update() {
        // The dialog rules take precedence, and AI mode is only checked when neither applies.
        if (alsoInvisibleDuringPauseableDialog && dialogHandler.isCurrentlyInDialog() && dialogHandler.inPauseableDialog()) {
            //if game, and game is currently in pause dialog, also invisibleDuringDialog
            if(visible) {setVisible(false);}
        } else if (nonGameDialogInvisible && dialogHandler.isCurrentlyInDialog() && !dialogHandler.isGameTalking()) {
            if (visible) { setVisible(false); }
        } else { //if in ai mode, be invisible
                // The intended state is visible == !AI mode. Renderers are touched only on a
                // mismatch, not every frame.
                if (gs.isInAIMode() == visible) { //respond only if these don't line up
                setVisible(!visible);
            }
        }
    }

    /// <summary>
    /// Either renderer may be missing, so each is checked before use.
    /// </summary>
    void setVisible(bool vis) {
        visible = vis;
        if (sr) { //2d
            sr.enabled = visible;
        }
        if (mr) { //3d
            mr.enabled = visible;
        }
    }
}
