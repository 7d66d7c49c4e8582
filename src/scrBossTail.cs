using UnityEngine;

public class scrBossTail : MonoBehaviour {

    private SpriteRenderer sr;
    private SpriteRenderer parentSR;
    private scrCombatHandler handler;

	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
        parentSR = GetComponentInParent<SpriteRenderer>();
        handler = FindObjectOfType<scrCombatHandler>();
	}
	
	// Update is called once per frame
	void Update () {
        // Once all enemies are dead, the tail fades out and this script removes itself. Destroy
        // takes effect after the frame, so the sorting below still runs once.
        if (handler.allEnemiesAreDead()) {
            gameObject.AddComponent<scrFadeThenDestroy>();
            Destroy(this);
        }
        //Player turn means you move elements with the enemy: put him in front so you can see him
        if (handler.getWhoseTurnIsIt() == 1) sr.sortingOrder = parentSR.sortingOrder + 10;
        //Otherwise enemy turn so you dark him out and put him in back
        else sr.sortingOrder = parentSR.sortingOrder + 2;
	}
}
