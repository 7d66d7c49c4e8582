/*
 * Grows the object from zero to full size over MAX_GROW seconds; for example, at 0.25 s the scale
 * is 0.5. After that it holds at 1.
 */
using UnityEngine;

public class scrYouWinTextGrow : MonoBehaviour {

    private const float MAX_GROW = .5f;
    private float growTimer = MAX_GROW;

    // Update is called once per frame
    void Update() {
        if (growTimer > 0)
        {
            growTimer -= Time.deltaTime;
            float decimalTimer = (MAX_GROW-growTimer)/MAX_GROW;
            transform.localScale = new Vector3(decimalTimer, decimalTimer, 1);
        }
        else
        {
            transform.localScale = new Vector3(1,1,1);
        }
    }
}
