/*
 * Holds the pause flag that the game, power and power-bee scripts read each frame. Pausing shows
 * the pause canvas and hides the in-game interface, and unpausing reverses both.
 */
using UnityEngine;

public class ClassControlPause : MonoBehaviour {

	public bool gamePaused;
	public int spiderGreenTime;

	public GameObject objCanvasPause;

	public	ClassControlGame refControlGame;

	void Awake(){
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool scrGetGamePause(){

		return gamePaused;
	}

	/// <summary>
	/// Also hides the power button and container through ClassControlGame, so the player cannot
	/// fire the power while paused.
	/// </summary>
	public void scrPauseGame(){

		objCanvasPause.SetActive (true);
		refControlGame.scrSetInterfazShow (false);
		gamePaused = true;
	}

	public void scrUnPauseGame(){

		objCanvasPause.SetActive (false);
		refControlGame.scrSetInterfazShow (true);
		gamePaused = false;
	}
}
