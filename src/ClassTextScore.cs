using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "+N" text of a kill; it adds the points to the score and checks for a level-up.
/// </summary>
public class ClassTextScore : MonoBehaviour {

	Text textScore;

	ClassControlGame refControlGame;
	ClassControlLvl refControlLvl;

	void Awake(){
		textScore = GetComponent<Text>();
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
		refControlLvl = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlLvl>();
	}

	public void scrSetText(int argPoints){

		textScore.text = "+" + argPoints.ToString ();

		refControlGame.scrAddPoints (argPoints);
		refControlLvl.scrCheckLvlUp ();

		Destroy (this.gameObject , 1.0f);
	}
}
