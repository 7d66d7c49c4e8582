using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Layer index 0..2 maps to both the Normal and Ground sorting layers of the same number; only
/// colliders on the player's current layer stay enabled.
/// </summary>
public class scrLayerManager : MonoBehaviour {
	public static string[] normalLayerNames = new string[]{ "Normal", "Normal1", "Normal2" };
	public static string[] groundLayerNames = new string[]{ "Ground", "Ground1", "Ground2" };
	/// <summary>
	/// Built once in SetUp; colliders created later are not sorted and stay enabled whatever their
	/// layer.
	/// </summary>
	private List<List<Collider2D>> colliderList; //contains the lists of colliders on each layer
	private SpriteRenderer charSr;
	private scrGameState gameState;

	public void SetUp(){
		charSr = GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>();
		gameState = this.gameObject.GetComponent<scrGameState>();
		SortAllColliders();
	}

	private void SortAllColliders(){
		colliderList = new List<List<Collider2D>>();
		for(int j = 0; j < normalLayerNames.Length; j++){
			colliderList.Add(new List<Collider2D>());
		}
		//arrange colliders based on the sorting layer of its spriteRenderer
		Collider2D[] allColliders = (Collider2D[])GameObject.FindObjectsOfType(typeof(Collider2D));
		int currentLayer = gameState.state.layer;
		foreach(Collider2D col in allColliders){
			// Triggers are never switched off, so layer-change triggers keep firing on every
			// layer.
			if(col.isTrigger || col.gameObject.tag.Equals("Player")){
				continue;//skip this if it's a trigger because we don't disable trigger check its. Also, skip the player's collider because the logic is confusing 
			}

			SpriteRenderer sr = col.gameObject.GetComponent<SpriteRenderer>();
			//if the object has a spritrenderer, add it's collider to the list that matches the sprite renderer's sorting layer
			if(sr){
				for(int i=0;i<normalLayerNames.Length;i++){
					if(sr.sortingLayerName.Equals(normalLayerNames[i]) || sr.sortingLayerName.Equals(groundLayerNames[i])){
						colliderList[i].Add(col);
						//if this isn't the starting layer, disable the collider that was just added
						if(currentLayer != i){
							col.enabled = false;
						}
					}
				}
			}	
		}
	}

	//disable the colliders in one layer
	private void DisableColliders(int layer){
		foreach(Collider2D col in colliderList[layer]){
			col.enabled = false;
		}
	}

	//enable the colliders in one layer
	private void EnableColliders(int layer){
		foreach(Collider2D col in colliderList[layer]){
			col.enabled = true;
		}
	}

	//called when the character moves from one layer to a higher layer
	public void incrementPlayerLayer(){
		// Clamped at the top layer; extra calls do nothing rather than running off the array.
		if(gameState.state.layer == normalLayerNames.Length-1){
			return;
		}
		//disable the colliders that represent where the character is walking and isn't now
		DisableColliders(gameState.state.layer);
		gameState.state.layer++;
		//enable the colliders that represent where the character is now walking and wasn't before
		EnableColliders(gameState.state.layer);
		setPlayerLayer(gameState.state.layer);
	}

	//called when the character moves from one layer to a lower layer
	public void decrementPlayerLayer(){
		// Clamped at layer 0 the same way.
		if(gameState.state.layer == 0){
			return;
		}
		//same as incrementPlayerLayer
		DisableColliders(gameState.state.layer);
		gameState.state.layer--;
		EnableColliders(gameState.state.layer);
		setPlayerLayer(gameState.state.layer);
	}

	//set the player's sorting layer on a new layer
	public void setPlayerLayer(int layer){
		// Uses the saved layer, not the argument, so the passed value has no effect.
		charSr.sortingLayerName = normalLayerNames[gameState.state.layer];
	}
}
