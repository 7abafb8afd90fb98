/*
 * Sends named custom events to Unity Analytics, one public method per player action. Each method
 * builds a fresh dictionary of parameters, passes it with an event name to Analytics.CustomEvent
 * and writes a debug log line. Game over is reported from ClassControlGame and power use from
 * ClassControlPower, and both find this component with FindObjectOfType. The object survives scene
 * loads, so a single instance can serve both the title and game scenes.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class ClassAnalitycsSetup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object when a new scene loads, so the FindObjectOfType calls in the game code
		// can still reach it.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Records the score and remaining lives at the moment the power is fired. The score goes in as
	/// a float even though the caller passes an int.
	/// </summary>
	public void scrUsePower(float argPoints , int argLifes){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("points" , argPoints);
		dic.Add("lifes" , argLifes);

		Analytics.CustomEvent("usePower" , dic);

		Debug.Log("Analitycs/usePower");
	}

	public void scrGameOver(float argPoints ){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("points" , argPoints );

		Analytics.CustomEvent("gameOver" , dic);

		Debug.Log("Analitycs/GameOver");
	}

	/// <summary>
	/// The caller supplies the view value, and it is sent unchanged under a key that has the same
	/// name as the event.
	/// </summary>
	public void scrShowScore(float argView){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("showScore" , argView );

		Analytics.CustomEvent("showScore" , dic);

		Debug.Log("Analitycs/showScore");
	}

	public void scrShowAchivements(float argView){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("showAchivements" , argView );

		Analytics.CustomEvent("showAchivements" , dic);

		Debug.Log("Analitycs/ShowAchivements");
	}

	/// <summary>
	/// This method and the three that follow take no arguments. Each sends a constant 1.0 as its
	/// only parameter, so the event just marks that the action happened.
	/// </summary>
	public void scrUserPauseGame(){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("userPauseGame" , 1.0f );

		Analytics.CustomEvent("userPauseGame" , dic);

		Debug.Log("Analitycs/userPauseGame");
	}

	public void scrUserGoHome(){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("userGoHome" , 1.0f );

		Analytics.CustomEvent("userGoHome" , dic);

		Debug.Log("Analitycs/UserGoHome");
	}
		
	public void scrUserRestartGame(){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("userRestartGame" , 1.0f );

		Analytics.CustomEvent("userRestartGame" , dic);

		Debug.Log("Analitycs/restartGameScore");
	}

	public void scrUserRestartGamePause(){

		Dictionary<string,System.Object> dic = new Dictionary<string,System.Object>();

		dic.Add("userRestartGamePause" , 1.0f );

		Analytics.CustomEvent("userRestartGamePause" , dic);

		Debug.Log("Analitycs/restartGamePause");
	}
}
