/*
 * Keeps a bubble 28 units above the player on each unpaused frame. Once setType gives it a type,
 * it fades its own sprite and its child's sprite out over one second, then destroys itself.
 * setType must run before the first update, since it finds the player and the renderers.
 */
using UnityEngine;

public class scrLearnBubble : scrPauseable {
	private const float FADE_MAX = 1f;
	private SpriteRenderer sr, childSR;
	private GameObject player;
	private string type = string.Empty;
	private float fadeTime = FADE_MAX;

	protected override void UpdateUnPaused () {
		transform.position = player.transform.position+new Vector3(0,28,0);
		// An empty type means setType hasn't run yet, so no fade.
		if(!type.Equals(string.Empty)){
			if(fadeTime > 0){
				fadeTime -= Time.deltaTime;
				// Alpha equals the time left, so it falls linearly from 1 to 0.
				sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, fadeTime);
				childSR.color = new Color(childSR.color.r, childSR.color.g, childSR.color.b, fadeTime);
			}else{
				Destroy(gameObject);
			}
		}
	}

	//type for the base should be S# where # is the color then for the grad G#;. Type for the bubble is B# where # is the color
	public void setType(string t){
		type = t;
		player = GameObject.FindGameObjectWithTag("Player");
		sr = GetComponent<SpriteRenderer>();
		GameObject childGO = transform.GetChild(0).gameObject;
		childSR = childGO.GetComponent<SpriteRenderer>();
		if(t.Substring(0,1).Equals("S")){
			sr.color = scrGeneralMethods.setUpColor(t.Substring(1,1));
			childGO.SetActive(false);
		}else if(t.Substring(0,1).Equals("B")){
			childSR.color = scrGeneralMethods.setUpColor(t.Substring(1,1));
			// For example, a third character of 1 gives 1*90+90 = 180 degrees.
			childGO.transform.rotation = Quaternion.Euler(new Vector3(0,0,int.Parse(t.Substring(2,1))*90+90));
		}
	}

	protected override void OnPause(){}
	protected override void OnUnPause(){}
}
