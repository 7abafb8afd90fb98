using UnityEngine;

/// <summary>
/// Bullet that damages a spider on hit and removes itself.
/// </summary>
public class ClassBeeBullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Fallback lifetime so bullets that never hit anything still get removed.
		Destroy(this.gameObject,50.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	private void OnCollisionEnter2D(Collision2D collision2D){
		Debug.Log("colision");
		if(collision2D.gameObject.tag == "tagSpider"){
			ClassSpider spider = collision2D.gameObject.GetComponent<ClassSpider>();
			// Damage applies only while the spider is in action state 1; the bullet is destroyed
			// either way.
			if(spider.scrGetAction() == 1)
				spider.scrLifeRest(2.5f);
			Destroy(this.gameObject);
		}
	}
}
