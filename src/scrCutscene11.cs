/*
 * Shows one dialog from gs.cutscene11 when this cutscene is due. The next unpaused update after
 * that records it as finished. Start destroys just this component, not the GameObject, when
 * another cutscene is due first.
 */
using UnityEngine;

public class scrCutscene11 : scrCutscene
{
    private bool[] dialogDone = new bool[1];
    private scrNavHandler navHandler;

    // Use this for initialization
    void Start()
    {
        base.Start();
        navHandler = FindObjectOfType<scrNavHandler>();
        if (!isNextCutscene())
        {
            Destroy(this);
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
                dialogDone[0] = true;
                gs.displayDialog(gs.cutscene11[0], scrGeneralMethods.getDialogOption());
            }
            else
            {
                EndCutscene();
            }
        }
    }

    protected override void OnPause(){
        //nothing
    }

    protected override void OnUnPause() {
        //nothing
    }
}
