using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Title screen buttons.
/// </summary>
public class ClassCanvasTitle : MonoBehaviour {

	public ClassAchivementsSetup refAchivementSetup;
	public ClassAnalitycsSetup refAnalitycsSetup;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The scene name must match an entry in the build settings.
	/// </summary>
	public void scrButtonPlay(){

		SceneManager.LoadScene ("sceneGame");
	}

	public void scrButtonAchivements(){


	}

	public void scrButtonLeaderBoards(){


	}
}
