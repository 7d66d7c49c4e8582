/*
 * Spawns the game-state prefab from Resources if none exists, and keeps any music player alive
 * across scene loads.
 */
using UnityEngine;

public class scrGameStateCreator : MonoBehaviour {
	void Awake(){
		if(FindObjectOfType<scrGameState>() == null){
			Instantiate(Resources.Load("preGameState"));
			grumbleAMP music = FindObjectOfType<grumbleAMP>();
			if(music != null){
				DontDestroyOnLoad(music.gameObject);
			}
		}
	}
}
