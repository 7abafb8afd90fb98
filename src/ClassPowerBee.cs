/*
 * Moves a power bee up the screen at 0.05 per unpaused frame and destroys it once it passes y =
 * 30. Every frame, even while the game is paused, it checks a box just below itself for a spider.
 * Any spider found there plays its particles, gets a floating score text worth its spiderType + 1,
 * and is destroyed.
 */
using UnityEngine;

public class ClassPowerBee : MonoBehaviour {
	
	ClassControlGame refControlGame;
	ClassControlPause refControlPause;

	void Awake(){
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
		refControlPause = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlPause>();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		scrMove ();

		scrCollisionSpider ();
	}

	private void scrMove(){
		if(!refControlPause.scrGetGamePause() ){
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + 0.05f, 0.0f);


		// The removal check sits inside the pause check, so paused bees are never removed.
		if(this.transform.position.y > 30.0f){
			Destroy(this.gameObject);
		}
		}
	}

	private void scrCollisionSpider(){
		// The search box is 0.6 wide and reaches from 0.5 to 1.5 below the bee. Only one spider is
		// taken per frame.
		Collider2D colliderSpider = Physics2D.OverlapArea (new Vector2 (this.transform.position.x - 0.3f, this.transform.position.y-0.5f), 
			new Vector2 (this.transform.position.x + 0.3f, this.transform.position.y - 1.5f), LayerMask.GetMask ("layerSpider"));
		if(colliderSpider != null){
			ClassSpider spider = colliderSpider.gameObject.GetComponent<ClassSpider> ();
			spider.particles = true;

			//Crear texto puntuacion
			refControlGame.scrCreateTextPoints(this.transform.position.x , this.transform.position.y + 0.1f , (spider.spiderType + 1));

			Destroy(colliderSpider.gameObject);
		}
	}
}
