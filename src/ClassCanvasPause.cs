/*
 * Handles the buttons of the pause menu. It takes the pause and game controllers from the object
 * tagged tagGameController, which resumes or restarts play. The Home button loads the title scene
 * and destroys that controller object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassCanvasPause : MonoBehaviour {

	public	ClassControlPause refControlPause;
	public ClassControlGame refControlGame;
	void Awake(){

		refControlPause = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlPause>();
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void scrButtonPlay(){

		refControlPause.scrUnPauseGame ();

	}

	public void scrButtonHome(){

		SceneManager.LoadScene ("sceneTitle");
		// refControlPause sits on the tagged controller object, so this destroys the whole game
		// controller together with ClassControlGame.
		Destroy (refControlPause.gameObject);
	}

	public void scrButtonAchivement(){



	}

	public void scrButtonRestart(){

		// A restart also unpauses, which hides this pause canvas and shows the in-game interface
		// again.
		refControlGame.scrGameRestart ();
	}

	public void scrButtonScore(){

	}
}
