using UnityEngine;

/// <summary>
/// One-shot whip sound, same pattern as the web sound.
/// </summary>
public class ClassSndWhip : MonoBehaviour {

	AudioSource audioSource;

	void Awake(){
		audioSource = GetComponent<AudioSource>();
		audioSource.pitch = Random.Range(0.8f , 1.2f);
	}

	// Use this for initialization
	void Start () {
		// Removed after the clip's length at its pitch.
		Destroy(this.gameObject , audioSource.clip.length / audioSource.pitch);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
