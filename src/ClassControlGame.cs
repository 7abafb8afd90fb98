/*
 * Holds the central game state: score, lives, the per-colour counters, difficulty and spider
 * spawning. It also drives game over and both restart paths. Awake collects the level, pause and
 * power controllers that share this object, and Update then raises difficulty, counts the
 * displayed score toward the real one and spawns spiders. Spawning and difficulty stop while the
 * game is paused, during the tutorial or once lives reach zero. On game over it shows the score
 * canvas and removes every spider. The two restart methods reset the same counters but differ in
 * how they clean up afterwards.
 */
using UnityEngine;

public class ClassControlGame : MonoBehaviour {

	/// <summary>
	/// points is the real score. tempPoints trails it by one per frame and is what the score text
	/// shows.
	/// </summary>
	public	int points;
	public int tempPoints;

	public int circleCount;

	public int comboColor;
	public int comboCount;

	public int lifes;
	public 	bool	tutorial;

	/// <summary>
	/// Counters for each colour, read and bumped by ClassControlLvl when it decides whether to show
	/// a level banner.
	/// </summary>
	public	int	countGreen;
	public int countRed;
	public int countYellow;
	public int countBlue;
	public int countPurple;

	/// <summary>
	/// gameSpeed is recalculated each unpaused frame from the two fields below.
	/// </summary>
	public	float gameSpeed;	
	public	float gameSpeedCount;
	public float gameSpeedSeno;

	public	ClassControlPause	refControlPause;
	public	ClassControlLvl refControlLvl;
	ClassControlPower refControlPower;

	public GameObject	prefabTextScore;

	public GameObject	objCanvasScore;

	public	GameObject	prefabSpiderGreen;
	public	GameObject	refTutorialText;
	public	GameObject	refPowerButton;

	public GameObject	refContainer;

	public	int	spiderGreenTime;

	public float _gameSpeed {
		get {
		
			return gameSpeed; }

	}

	/// <summary>
	/// Needs ClassControlLvl, ClassControlPause and ClassControlPower on the same GameObject.
	/// </summary>
	void Awake(){
		refControlLvl = GetComponent<ClassControlLvl>();
		refControlPause = GetComponent<ClassControlPause> ();

		refControlPower = GetComponent<ClassControlPower> ();
	}

	// Use this for initialization
	void Start () {

		scrCreateSpidersTutorial ();
		if(tutorial)
			scrSetInterfazShow (false);

	}
	
	// Update is called once per frame
	void Update () {

		scrGameDificultUpdate();
		scrCountTempPoints ();
		scrCreateSpider ();
	}

	private void scrGameDificultUpdate(){

		// Each frame, the amplitude grows by 0.000001 and the phase by 0.001, and the phase wraps
		// to zero once it reaches 180 radians. After 1000 frames, the amplitude is 0.001 and the
		// phase is 1.0, so gameSpeed is about 0.00084.
		if(!refControlPause.scrGetGamePause () && !tutorial){
			gameSpeedCount += 0.000001f;

			if(gameSpeedSeno < 180.0f)
				gameSpeedSeno += 0.001f;
			else
				gameSpeedSeno = 0.0f;

			gameSpeed = Mathf.Abs(Mathf.Sin (gameSpeedSeno) * gameSpeedCount);
		}
	}

	public int scrGetPoints(){

		return points;
	}

	public void scrAddPoints(int argPoints){

		points += argPoints;
		if(points >= 2500 && lifes == 10){

		}
	}

	public void scrCreateTextPoints(float argPosX , float argPosY , int argPoints){

		GameObject textScore = (GameObject) Instantiate (prefabTextScore , new Vector3(argPosX , argPosY , 1.0f) , Quaternion.identity);
		ClassTextScore cTextScore = textScore.GetComponent<ClassTextScore> ();

		cTextScore.scrSetText (argPoints);
	}

	/// <summary>
	/// The displayed score climbs one point per frame, so a 30-point jump takes 30 frames to show.
	/// The else branch also snaps it down if it is ever above the real score.
	/// </summary>
	public void scrCountTempPoints(){

		if(tempPoints < points){
			tempPoints ++;
		}else
			tempPoints = points;
	}

	public float scrGetTempPoints(){

		return tempPoints;
	}

	public int scrGetLifes(){

		return lifes;
	}

	/// <summary>
	/// Removes one life. At zero or below, it ends the game: it records the final score, switches
	/// to the score canvas and sets every spider to play its particles. Each spider is then
	/// destroyed after a random delay of 0.5 to 1 second.
	/// </summary>
	public void scrLifeRest(){
		lifes --;
		if(lifes <= 0){
			scrUpdateAchivementScore ();
			FindObjectOfType<ClassAnalitycsSetup> ().scrGameOver (points);

			scrSetInterfazShow (false);
			objCanvasScore.SetActive (true);
			lifes = 0;

			GameObject[] arrSpider = GameObject.FindGameObjectsWithTag("tagSpider");
			foreach(GameObject spider in arrSpider){

				spider.GetComponent<ClassSpider>().particles = true;
				Destroy(spider , Random.Range(0.5f , 1.0f));
			}
		}
	}

	public bool scrGetTutorial(){
		return tutorial;
	}

	/// <summary>
	/// This is the restart used from the pause menu. It destroys every remaining spider at once and
	/// unpauses. The level returns to 0 with the next threshold at 6, and the power starts at 600
	/// of the 1000 it needs.
	/// </summary>
	public void scrGameRestart(){

		countGreen = 0;
		countRed = 0;
		countYellow = 0;
		countBlue = 0;
		countPurple = 0;

		points = 0;
		tempPoints = 0;
		lifes = 3;
		circleCount = 0;
		gameSpeed = 0;
		gameSpeedCount = 0;
		gameSpeedSeno = 0;

		refControlLvl.scrSetGameLvl (0);
		refControlLvl.scrSetGameLvlXpNext(6.0f);

		refControlPower.scrSetPowerActivate(600.0f);

		GameObject[] arrSpider = GameObject.FindGameObjectsWithTag("tagSpider");
		foreach(GameObject spider in arrSpider){
			spider.GetComponent<ClassSpider>().particles = true;
			Destroy(spider);
		}
		refControlPause.scrUnPauseGame ();
	}

	/// <summary>
	/// This is the restart used from the score panel. It resets the same values as scrGameRestart
	/// but does not destroy spiders or unpause. Instead it hides the score canvas and shows the
	/// interface again.
	/// </summary>
	public void scrGameRestartScore(){

		countGreen = 0;
		countRed = 0;
		countYellow = 0;
		countBlue = 0;
		countPurple = 0;

		points = 0;
		tempPoints = 0;
		lifes = 3;
		circleCount = 0;
		gameSpeed = 0;
		gameSpeedCount = 0;
		gameSpeedSeno = 0;

		refControlLvl.scrSetGameLvl (0);
		refControlLvl.scrSetGameLvlXpNext(6.0f);

		refControlPower.scrSetPowerActivate(600.0f);

		objCanvasScore.SetActive (false);

		scrSetInterfazShow (true);
	}

	private void scrUpdateAchivementScore(){

		if(points >= 1500){
		}

		if(points >= 2000){
		}

		if(points >= 5000){
		}

		if(points == 500){
		}else if(points == 1000){
		}else if(points == 1500){
		}
	}

	public void scrCreateSpider(){
		if(!refControlPause.scrGetGamePause() && scrGetLifes() > 0 && !tutorial){
			// spiderGreenTime counts down in frames, and a pair of spiders spawns when it reaches
			// zero.
			if(spiderGreenTime > 0 ){
				spiderGreenTime --;
			}else{
				
				// One spider appears at the left (x from -2.5 to -1) and one at the right (x from
				// 1 to 2.5). Both start just above y = 5, at slightly different random heights.
				float rand = Random.Range(0.0f , 0.5f);
				Instantiate(prefabSpiderGreen , new Vector3(Random.Range (-2.5f , -1.0f) , 5.0f + rand , 0.0f) , 
					Quaternion.Euler(0.0f , 180.0f , 0.0f));

				rand = Random.Range(0.0f , 2.0f);
				Instantiate(prefabSpiderGreen , new Vector3(Random.Range (1.0f , 2.5f) , 5.0f + rand , 0.0f) , 
					Quaternion.Euler(0.0f , 180.0f , 0.0f));

				// The delay shrinks by 14 frames per level. Level 0 waits 150 frames and level 5
				// waits 80. From level 11 the value is negative, so a pair spawns on the next
				// frame.
				spiderGreenTime = 150 - refControlLvl.scrGetLvlIndexPlay () * 14;
				
			}
		}
	}

	/// <summary>
	/// In tutorial mode, places two spiders already on screen (y from -1.5 to 1.5) instead of
	/// dropping them from above, and shows the tutorial text.
	/// </summary>
	private void  scrCreateSpidersTutorial(){
		if(tutorial){
			Instantiate(prefabSpiderGreen , new Vector3(Random.Range (-2.5f , -1.0f) , Random.Range(-1.5f , 1.5f) , 0.0f) , 
				Quaternion.Euler(0.0f , 180.0f , 0.0f));

			Instantiate(prefabSpiderGreen , new Vector3(Random.Range (1.0f , 2.5f) , Random.Range(-1.5f , 1.5f) , 0.0f) , 
				Quaternion.Euler(0.0f , 180.0f , 0.0f));

			refTutorialText.SetActive(true);
		}
	}

	/// <summary>
	/// The tutorial text is hidden whether the flag is turned on or off.
	/// </summary>
	public void scrSetTutorial(bool argTutorialActive){
	
		tutorial = argTutorialActive;
		refTutorialText.SetActive (false);
	}

	public void scrSetInterfazShow(bool argActive){
		refContainer.SetActive (argActive);

		refPowerButton.SetActive (argActive);
	}
}
