using UnityEngine;

/// <summary>
/// Recomputes draw order every frame for moving sprites unless disabled.
/// </summary>
public class scrAutoDepth : scrOneTimeAutoDepth {
	public scrAutoDepth() {
	}

	void Update () {
		if(!disabled){
			Calculate();
		}
	}
}
