/*
 * Sets the sprite's sorting order at Start from the bottom of its collider, so objects lower on
 * screen draw in front.
 */
using UnityEngine;

public class scrOneTimeAutoDepth : MonoBehaviour {
	protected SpriteRenderer sr;
	protected float collisionBoxBottom;
	public float manualOffset;
	public bool disabled;

	protected void Start() {
		//prevent math error
		transform.position = new Vector3((int) transform.position.x, (int) transform.position.y, transform.position.z);
		setUp();
		Calculate();
	}

	public void setUp(){
		sr = GetComponent<SpriteRenderer>();
		Collider2D col = GetComponent<Collider2D>();
		if(col){
			collisionBoxBottom = col.offset.y - (col.bounds.extents.y);
		}
	}

	public void setManualOffset(float val){
		manualOffset = val;
		setUp();
		Calculate();
	}

	public void Calculate(){
		if(sr == null){
			setUp();
		}
		// Example: y 100, collider bottom -8 and no manual offset give -(100-8) = -92.
		sr.sortingOrder = (int) -(transform.position.y + collisionBoxBottom - manualOffset);
	}
}
