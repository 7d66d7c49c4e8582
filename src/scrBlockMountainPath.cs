using UnityEngine;

public class scrBlockMountainPath : MonoBehaviour
{
    private scrGameState gs;

    // Use this for initialization
    void Start()
    {
        gs = FindObjectOfType<scrGameState>();
    }

    // Update is called once per frame
    void Update()
    {
        // Blocks the path until cutscene 5 or later has finished.
        if (gs.state.lastCutsceneFinished > 4)
        {
            Destroy(gameObject);
        }
    }
}
