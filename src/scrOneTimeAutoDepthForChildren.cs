/*
 * After computing its own depth, copies that sorting order onto each child sprite in the same
 * sorting layer that has no scrOneTimeAutoDepth of its own.
 */
using UnityEngine;

public class scrOneTimeAutoDepthForChildren : scrOneTimeAutoDepth {
	void Start () {
		base.Start();
		int sortingOrder = sr.sortingOrder;
		string layerName = sr.sortingLayerName;

		SpriteRenderer[] allSr = GetComponentsInChildren<SpriteRenderer>();
		foreach(SpriteRenderer srInLoop in allSr){
			if(srInLoop.sortingLayerName.Equals(layerName) && !srInLoop.gameObject.GetComponent<scrOneTimeAutoDepth>()){
				srInLoop.sortingOrder = sortingOrder;
			}
		}
	}
}
