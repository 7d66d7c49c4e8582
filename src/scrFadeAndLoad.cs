using UnityEngine;
using UnityEngine.SceneManagement;

public class scrFadeAndLoad : MonoBehaviour {
    /// <summary>
    /// The screen fades out over one second, then the saved game is loaded.
    /// </summary>
    private const float FADE_MAX = 1f;
    private float fadeTimer = FADE_MAX;

    private scrCameraShader camShader;

    private scrGameState gs;

    public bool active = false;

	// Use this for initialization
	void Start () {
        gs = FindObjectOfType<scrGameState>();
        camShader = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<scrCameraShader>();
	}
	
	// Update is called once per frame
	void Update () {
        if (active){
            if (fadeTimer > 0){
                fadeTimer -= Time.deltaTime;
                camShader.screenFade = fadeTimer / FADE_MAX;
            } else {
                active = false;
                fadeTimer = FADE_MAX;
                // If Load fails, ResetState runs and levelPlayed is then set to StartScene, the
                // scene to load.

                gs.setInAIMode(false);
                gs.leaveAIZone();
                
                if (gs.Load()){
                    gs.handShouldDropChar = true;
                }
                else {
                    gs.ResetState();
                    gs.state.levelPlayed = "StartScene";
                }

                SceneManager.LoadScene(gs.state.levelPlayed);
            }
        }
	}
}
