using UnityEngine;

/// <summary>
/// A spider that walks down to the hive and bites it until taps, bullets or the power kill it.
/// </summary>
public class ClassSpider : MonoBehaviour {

	/// <summary>
	/// 0 green, 1 red, 2 yellow, 3 blue, 4 purple; a kill is worth spiderType + 1 points.
	/// </summary>
	public int spiderType;
	public float life;
	public bool particles;

	/// <summary>
	/// 0 walking down to the hive, 1 biting the hive.
	/// </summary>
	int action;

	public GameObject prefabSndSpiderWeb;
	public GameObject prefabSndWhip;
	public GameObject prefabExplosion;

	ClassControlGame refControlGame;
	ClassControlPause refControlPause;
	ClassControlLvl refControlLvl;

	void Awake(){
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
		refControlPause = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlPause>();
		refControlLvl = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlLvl>();
	}

	// Use this for initialization
	void Start () {
		// Any colour from green up to the level's own, so from level 4 on all five come.
		spiderType = Random.Range(0 , Mathf.Min(refControlLvl.scrGetLvlIndexPlay () , 4) + 1);

		Instantiate(prefabSndSpiderWeb , this.transform.position , Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {

		if(!refControlPause.scrGetGamePause() && action == 0){
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y - (0.01f + refControlGame._gameSpeed), 0.0f);
		}
	}

	private void OnCollisionEnter2D(Collision2D collision2D){
		if(action == 0 && refControlGame.scrGetLifes() > 0 && collision2D.gameObject.GetComponent<ClassColmena>() != null){
			// Stays on the hive until it dies; once the game is over, a spider no longer bites.
			action = 1;
			refControlGame.scrLifeRest();
		}
	}

	void OnMouseDown(){
		Instantiate(prefabSndWhip , this.transform.position , Quaternion.identity);
		scrLifeRest(2.5f);
	}

	public int scrGetAction(){
		return action;
	}

	/// <summary>
	/// At zero life the kill counts for its colour and gives points; later hits count nothing.
	/// </summary>
	public void scrLifeRest(float argDamage){
		if(life > 0){
			life -= argDamage;
			if(life <= 0){
				if(spiderType == 0)
					refControlGame.countGreen ++;
				else if(spiderType == 1)
					refControlGame.countRed ++;
				else if(spiderType == 2)
					refControlGame.countYellow ++;
				else if(spiderType == 3)
					refControlGame.countBlue ++;
				else
					refControlGame.countPurple ++;

				refControlGame.scrCreateTextPoints(this.transform.position.x , this.transform.position.y , spiderType + 1);
				particles = true;
				Destroy(this.gameObject);
			}
		}
	}

	void OnDestroy(){
		if(particles)
			Instantiate(prefabExplosion , this.transform.position , Quaternion.identity);
	}
}
