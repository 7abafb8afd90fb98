/*
 * Runs a turret that each frame looks for a spider within 2 units and turns to face it. When its
 * cooldown counter is full, it fires a bullet at that spider. The counter climbs by one per frame
 * to 50, so the bee can shoot at most once every 50 frames.
 */
using UnityEngine;

public class ClassBee : MonoBehaviour {

	public int showHit;

	public GameObject prefabBullet;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Targeting runs before charging, so on the frame it fires, showHit goes from 0 back to 1.
		scrSelectObjective();
		scrChargeShowHit();
	}

	private void scrSelectObjective(){
		// Returns one collider on the spider layer within a radius of 2 of the bee, or null when
		// none is in range.
		Collider2D colliderCheck = Physics2D.OverlapCircle(new Vector2(this.transform.position.x , this.transform.position.y) ,2.0f, LayerMask.GetMask("layerSpider"));
		if(colliderCheck != null){
			this.transform.rotation = Quaternion.LookRotation(Vector3.forward , (colliderCheck.transform.position - this.transform.position));

			if(showHit >= 50){
				GameObject bullet = (GameObject) Instantiate(prefabBullet , this.transform.position , Quaternion.identity);
				// The direction is not normalized, so the force grows with distance. A spider 2
				// units away gives a force of 400, and one 0.5 away gives 100.
				Vector2 vecFire = new Vector2(colliderCheck.transform.position.x - this.transform.position.x , 
					colliderCheck.transform.position.y - this.transform.position.y);
				bullet.GetComponent<Rigidbody2D>().AddForce (vecFire * 200.0f);
				showHit = 0;
			}
		}
	}

	private void scrChargeShowHit(){
		if(showHit < 50){
			showHit ++;
		}
	}
}
