/*
 * Shows the credits text as automatic dialog on start, and plays a back sound and returns to
 * StartScene when the back key is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class scrCredits : MonoBehaviour {
    private scrGameState gs;

	void Start () {
        gs = FindObjectOfType<scrGameState>();

        gs.displayDialog(gs.creditsText, scrDialogHandler.dialogOption.automatic);
	}
	
	void Update () {
		if (Input.GetKeyDown(scrGeneralMethods.BACK_KEY))
        {
            //play back/cancel sound
            gs.PlaySound("Menu_Back");
            SceneManager.LoadScene("StartScene");
        }
	}
}
