/*
 * Shows an up or down label for the attack and defence multipliers on a TextMesh, swapping between
 * the two every two seconds. Each display method only changes the text when its multiplier differs
 * from 1. So with one buff the label stays on it, and with neither the text stays empty.
 */
using UnityEngine;

public class scrBuffDisplayer : MonoBehaviour {

    private const float ROTATE_MAX = 2f;

    private TextMesh textMesh;

    private float rotateTimer = 0f;
    private bool displayingATK = false;

    private float atkMult = 1f;
    private float defMult = 1f;

    // Use this for initialization
    void Start() {
        textMesh = GetComponent<TextMesh>();
        textMesh.text = string.Empty;
    }

    // Update is called once per frame
    void Update() {
        if (rotateTimer > 0) rotateTimer -= Time.deltaTime;
        else {
            rotateTimer = ROTATE_MAX;
            if (displayingATK) {
                displayDef();
            }
            else if (!displayingATK) {
                displayAtk();
            }
        }
    }

    private void displayAtk() {
        // A multiplier of exactly 1 leaves both the text and the flag as they are, so Update keeps
        // retrying the same stat on each swap.
        if (atkMult != 1f) {
            displayingATK = true;
            if (atkMult > 1f) {
                textMesh.text = "ATK UP";
                textMesh.color = Color.red;
            }
            else {
                textMesh.text = "ATK DOWN";
                textMesh.color = Color.black;
            }
        }
    }
    private void displayDef() {
        if (defMult != 1f) {
            displayingATK = false;
            if (defMult > 1f) {
                textMesh.text = "DEF UP";
                textMesh.color = Color.blue;
            }
            else {
                textMesh.text = "DEF DOWN";
                textMesh.color = Color.black;
            }
        }
    }

    /// <summary>
    /// Shows the new attack state at once, without resetting the rotation timer.
    /// </summary>
    public void setAtkMult(float mult) {
        atkMult = mult;
        displayAtk();
    }

    public void setDefMult(float mult) {
        defMult = mult;
        displayDef();
    }
}
