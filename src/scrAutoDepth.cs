/*
 * Recomputes the sprite's sorting order every frame unless disabled is set.
 */
using UnityEngine;

public class scrAutoDepth : scrOneTimeAutoDepth {
	void Update () {
		if(!disabled){
			Calculate();
		}
	}
}
