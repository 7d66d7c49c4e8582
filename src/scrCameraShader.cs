/*
 * Draws each rendered frame through a shader material that scales brightness by screenFade and
 * applies screenDullness. Awake pauses the game state until the intro fade has run for FADE_IN_MAX
 * seconds, and Update then unpauses it once. Dullness eases toward a target set by
 * setScreenDullness, clearScreenDullness or applyAIDullness.
 */
using UnityEngine;

public class scrCameraShader : MonoBehaviour {
    private float FADE_IN_MAX = 1f;
    [Range(0f, 1f)]
    public float screenFade;
    [Range(0f, 1f)]
    public float screenDullness;
    private float desiredDullness;

    private float fadeIn = 0f;

    private Material material;  //the shader

    private scrGameState gs;

    public bool introFadeFinished;

    void Awake(){
        transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().enabled = true;

        material = new Material((Shader)Resources.Load("Shaders/DefaultShader"));

        gs = FindObjectOfType<scrGameState>();
        // Pauses only while the intro is still to play, so a camera with introFadeFinished already
        // set never pauses the game.
        if (!introFadeFinished && gs != null){
            gs.PauseAll();
        }
    }

    void Update(){
        if (!introFadeFinished){
            //if the camera is still fading in...
            if (fadeIn < FADE_IN_MAX){
                fadeIn += Time.deltaTime;
                //keep fadeIn's max between 0 and 1, as this is easier to deal with
                screenFade = Mathf.Min(fadeIn, 1f);
            } else {
                introFadeFinished = true;
                if (gs != null){
                    gs.UnPauseAll();
                }
            }
        }

        //screen dullness transitions slowly
        if (desiredDullness != screenDullness){
            float distToMove = Time.deltaTime;
            // Snaps when the remaining gap is under one frame's step, e.g. gap 0.01 with deltaTime
            // 0.016, so dullness never overshoots its target.
            if (Mathf.Abs(desiredDullness - screenDullness) < distToMove){
                screenDullness = desiredDullness;
            } else if (desiredDullness > screenDullness){
                screenDullness += distToMove;
            } else {
                screenDullness -= distToMove;
            }
        }
    }

    public void setScreenDullness(float dullness){
        desiredDullness = dullness;
    }

    public void clearScreenDullness(){
        desiredDullness = 0f;
    }

    //Manipulate the pixels as they appear on the screen
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetFloat ("_Multiplier", screenFade);
        material.SetFloat("_Dullness", screenDullness);

        Graphics.Blit(source, destination, material);
    }

    public void applyAIDullness(){
        gs = FindObjectOfType<scrGameState>();

        // With music number 1, AI mode clears dullness and normal play sets 0.5; any other music
        // reverses this.
        bool isFranceMusic = gs.getMusicNum().Equals(1);

        bool inAI = gs.isInAIMode();

        if (isFranceMusic){
            setScreenDullness(inAI ? 0f : .5f);
        }else{
            setScreenDullness(inAI ? .5f : 0f);
        }
    }
}
