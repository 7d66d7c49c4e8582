/*
 * Shared static helpers and settings: key names read through Input.GetKeyDown, collider geometry,
 * color codes, item sprites, and the dialog mode chosen by AI mode.
 */
using UnityEngine;

public class scrGeneralMethods : MonoBehaviour {

	/// <summary>
	/// Both x and y are infinite, so no finite position can equal it.
	/// </summary>
	public static Vector3 IMPOSSIBLE_VEC = new Vector3(float.PositiveInfinity, float.PositiveInfinity);
	public static string UNKNOWN = "?";
	#region keys
		public static string UP_KEY = "w";
		public static string RIGHT_KEY = "d";
		public static string DOWN_KEY = "s";
		public static string LEFT_KEY = "a";
		public static string INTERACT_KEY = "l";
		public static string BACK_KEY = "k";
		public static string PAUSE_KEY = "space";
		public static string AI_KEY = "o";
	#endregion
	
	/// <summary>
	/// Scales the collider offset by the local scale, then rotates it; e.g. offset (2,1) with scale
	/// (3,1) and 90° about z gives (6,1), then (-1,6).
	/// </summary>
	public static Vector2 getColliderOffset(Collider2D c) {
		return c.transform.rotation * new Vector2(c.offset.x * c.transform.localScale.x, c.offset.y * c.transform.localScale.y);
	}

	public static Vector3 getColliderCenter(Collider2D c) {
		return c.transform.position + (Vector3) getColliderOffset(c);
	}

	/// <summary>
	/// Only the exact upper-case codes R, B, Y and G map to colors; any other string, including
	/// lower case, gives white.
	/// </summary>
	public static Color setUpColor(string colorChar) {
		if(colorChar == "R") {
			return Color.red;
		} else if(colorChar == "B") {
			return Color.blue;
		} else if(colorChar == "Y") {
			return Color.yellow;
		} else if(colorChar == "G") {
			return Color.green;
		} else {
			return Color.white;
		}
	}

	/// <summary>
	/// Checks the bread, CD and glove tables in that order; a name in none of them returns null.
	/// </summary>
	public static Sprite getSpriteForItem(string item) {
		if(scrGameState.breadItems.ContainsKey(item)){
			return Resources.Load<Sprite>("PauseMenuItems/bread");
		} else if(scrGameState.cdItems.ContainsKey(item)){
			return Resources.Load<Sprite>("PauseMenuItems/CD");
		} else if(scrGameState.gloveItems.ContainsKey(item)){
			if(item.Equals("Claws of Justice")){
				return Resources.Load<Sprite>("PauseMenuItems/clawsOfJustice");
			}
			else{
				return Resources.Load<Sprite>("PauseMenuItems/bareHand");
			}
		}
		return null;
	}

	public static scrDialogHandler.dialogOption getDialogOption() {
		if(FindObjectOfType<scrGameState>().isInAIMode()) {
			return scrDialogHandler.dialogOption.automaticAndPause;
		} else {
			return scrDialogHandler.dialogOption.pause;
		}
	}
}
