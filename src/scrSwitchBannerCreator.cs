/*
 * Draws the puzzle's correct color sequence as a row of child sprites: a left wall, one tile per
 * R, B, Y or G letter, and a right wall. Each child copies this object's sorting layer and depth
 * offset, and this object's own renderer is hidden.
 */
using UnityEngine;

public class scrSwitchBannerCreator : MonoBehaviour 
{
	private scrSwitchPuzzleHandler handler;

	public Sprite leftWall;

	public Sprite red;
	public Sprite blue;
	public Sprite yellow;
	public Sprite green;

	public Sprite rightWall;

	private scrOneTimeAutoDepth autoDepth;

	private SpriteRenderer mySR;

	private int transNum;

	// Use this for initialization
	void Start () 
	{
		handler = FindObjectOfType<scrSwitchPuzzleHandler>();
		autoDepth = GetComponent<scrOneTimeAutoDepth>();
		mySR = GetComponent<SpriteRenderer>();
		mySR.enabled = false;

		drawSequence(handler.correctSequence);
	}

	public void drawSequence(string sequence)
	{
		// Tiles are 32 apart and the row is centered on this object; e.g. "RB" starts at -48,
		// placing the walls at -48 and 48 and the tiles at -16 and 16.
		transNum = sequence.Length*(-16) - 16;

		addObject(leftWall);

		// Any other letter is skipped and takes no slot.
		for (int a = 0; a < sequence.Length; a++)
		{
			if (sequence.Substring(a, 1).Equals("R"))
			{
				addObject(red);
			}
			else if (sequence.Substring(a, 1).Equals("B"))
			{
				addObject(blue);
			}
			else if (sequence.Substring(a, 1).Equals("Y"))
			{
				addObject(yellow);
			}
			else if (sequence.Substring(a, 1).Equals("G"))
			{
				addObject(green);
			}
		}

		addObject(rightWall);
	}

	private void addObject(Sprite spr)
	{
		GameObject newObj = new GameObject();
		SpriteRenderer newSR = newObj.AddComponent<SpriteRenderer>();

		newSR.sprite = spr;
		newSR.sortingLayerName = mySR.sortingLayerName;

		scrOneTimeAutoDepth newDepth = newObj.AddComponent<scrOneTimeAutoDepth>();
		newDepth.manualOffset = autoDepth.manualOffset;

		newObj.transform.position = transform.position;
		newObj.transform.Translate(new Vector3(transNum, 0, 0));
		transNum += 32;
		newObj.transform.parent = transform;
	}
}
