/*
 * Each frame, writes the game controller's displayed score into this object's Text. That score
 * counts up by one per frame toward the real total.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassCanvas : MonoBehaviour {

	public Text scoreText;
	public	ClassControlGame refControlGame;

	void Start () {

		scoreText = GetComponent<Text>();
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();

	}
	
	// Update is called once per frame
	void Update () {

		scrUpdateText();

	}

	private void scrUpdateText(){

		scoreText.text = refControlGame.scrGetTempPoints ().ToString ();

	}
}
