using UnityEngine;

/// <summary>
/// Zooms in and slides to the game position at the start of a scene.
/// </summary>
public class ClassCamera : MonoBehaviour {

	private float cameraSize;

	// Use this for initialization
	void Start () {

		// Target orthographic size; the camera shrinks toward this from any larger start value.
		cameraSize = 6.0f;

		Debug.Log(Screen.width);
	}
	
	// Update is called once per frame
	void Update () {

		scrCameraZoom();
	}

	private void scrCameraZoom(){

		// Steps 0.03 per frame and may stop up to one step below 6.0; a smaller start size is left
		// alone.
		if(Camera.main.orthographicSize > cameraSize)
			Camera.main.orthographicSize -= 0.03f;

		// Moves 3% of the remaining distance each frame, so it eases in and never quite arrives.
		this.transform.position = Vector3.Lerp ( this.transform.position , new Vector3(0.0f , 0.0f , -7.4f) , 0.03f);
	}
}
