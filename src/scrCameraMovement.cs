using UnityEngine;

/// <summary>
/// Follows the player each frame, clamped to a rectangle and snapped to whole units.
/// </summary>
public class scrCameraMovement : MonoBehaviour
{

    private Transform playerTransform;

    private bool inCutscene = false;
    private bool shouldTargetPlayer = true;

    public bool useMaxAndMin = true;    //use the max and min x and y values or not
    //dashes are what are reported in Unity, in-game their size is still 32^2
    public int maxX;
    public int maxY;

    public int minX;
    public int minY;

    //Initialize
    void Start()
    {
        // With no Player-tagged object the script disables itself, so Update never reads a null
        // playerTransform.
        if (GameObject.FindGameObjectWithTag("Player") == null){
            this.enabled = false;
        }
        else if (FindObjectOfType<scrPlayerMovement>()){
            playerTransform = FindObjectOfType<scrPlayerMovement>().transform;
        } else {
            playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }

    //Update camera's position to where the player is
    void Update()
    {
        // Starting from the current position keeps the camera still when it is not targeting the
        // player.
        float newPosX = this.transform.position.x;
        float newPosY = this.transform.position.y;

        
        //Make sure it doesn't go out of bounds
        if (shouldTargetPlayer)
        {
            newPosX = playerTransform.position.x;
            newPosY = playerTransform.position.y;
        }
        if (useMaxAndMin)
        {
            // Max then Min clamps into minX..maxX; if minX exceeds maxX, maxX wins.
            newPosX = Mathf.Min(Mathf.Max(newPosX, minX), maxX);
            newPosY = Mathf.Min(Mathf.Max(newPosY, minY), maxY);
        }

        //truncate the positions, as strange graphical errors occur when dealing with fractions
        this.transform.position = new Vector3 ((int)newPosX, (int)newPosY, -10);
    }


    /// <summary>
    /// While false, the camera holds whatever position targetPosition last set, still clamped.
    /// </summary>
    public void setCamTargetPlayer(bool target)
    {
        shouldTargetPlayer = target;
    }

    /// <summary>
    /// Places the camera once with the same clamping and truncation as Update; it only lasts while
    /// the player is not being targeted.
    /// </summary>
    public void targetPosition(Vector3 pos)
    {
        float newPosX = pos.x;
        float newPosY = pos.y;


        //Make sure it doesn't go out of bounds
        if (useMaxAndMin)
        {
            newPosX = Mathf.Min(Mathf.Max(newPosX, minX), maxX);
            newPosY = Mathf.Min(Mathf.Max(newPosY, minY), maxY);
        }

        //truncate the positions, as strange graphical errors occur when dealing with fractions
        this.transform.position = new Vector3((int)newPosX, (int)newPosY, -10);
    }
}
