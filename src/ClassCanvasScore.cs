/*
 * Runs the end-of-game results panel. Each time it is enabled, it hides the in-game interface and
 * shows the share of bees saved. Restart resets the game state through the controller and shows
 * the interface again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassCanvasScore : MonoBehaviour {

	public	ClassControlGame refControlGame;

	Text textFinalInfo;

	void Awake(){
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();

		textFinalInfo = transform.Find ("textFinalInfo").gameObject.GetComponent<Text> ();
	}

	// Each time the results show
	void OnEnable () {

		refControlGame.scrSetInterfazShow (false);

		// The cast to float avoids integer division, so 250 points is shown as 25 and 1234 points
		// as 123.4.
		textFinalInfo.text = "Salvaste el " + ((float)refControlGame.scrGetPoints () * 100 / 1000).ToString () + "% de las abejas";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void scrButtonAchivement(){
	
	}

	public void scrButtonScore(){

	}

	public void scrButtonRestart(){

		refControlGame.scrGameRestartScore ();

		refControlGame.scrSetInterfazShow (true);
	}
}
