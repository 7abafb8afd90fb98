/*
 * Each frame, writes the controller's remaining lives into this object's Text, prefixed with "x",
 * so 3 lives shows as "x3".
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassCanvasTextLifes : MonoBehaviour {

	public Text lifesText;
	public	ClassControlGame refControlGame;

	void Start () {
	
		lifesText = GetComponent<Text>();
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
	}
	
	// Update is called once per frame
	void Update () {
	
		scrUpdateText();
	}

	private void scrUpdateText(){

		lifesText.text = "x" + refControlGame.scrGetLifes ().ToString ();

	}
}
