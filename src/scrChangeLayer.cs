using UnityEngine;

public class scrChangeLayer : MonoBehaviour {
	private scrLayerManager layerManager;
	private Collider2D myCollider;

	// Use this for initialization
	void Start () {
		layerManager = GameObject.FindGameObjectWithTag("GameState").GetComponent<scrLayerManager>();
		myCollider = GetComponent<Collider2D>();
	}
	
	/// <summary>
	/// Counts only the player's always-on AI collider, so each crossing counts once, and only when
	/// its centre is below this trigger's centre, so entering from below raises the layer and
	/// leaving downward lowers it.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player" && other == other.GetComponent<scrPlayerMovement>().getAICollider()){
			if(other.gameObject.transform.position.y + other.offset.y < gameObject.transform.position.y + myCollider.offset.y){
				layerManager.incrementPlayerLayer();
			}
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Player" && other == other.GetComponent<scrPlayerMovement>().getAICollider()){
			if(other.gameObject.transform.position.y + other.offset.y < gameObject.transform.position.y + myCollider.offset.y){
				layerManager.decrementPlayerLayer();
			}
		}
	}
}
