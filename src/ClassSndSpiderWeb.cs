using UnityEngine;

/// <summary>
/// One-shot sound with a random pitch, removed when the clip ends.
/// </summary>
public class ClassSndSpiderWeb : MonoBehaviour {

	AudioSource audioSource;

	void Awake(){
		audioSource = GetComponent<AudioSource>();
		// Pitch between 0.8 and 1.2 keeps repeated sounds from matching.
		audioSource.pitch = Random.Range(0.8f , 1.2f);
	}

	// Use this for initialization
	void Start () {
		Destroy(this.gameObject , audioSource.clip.length / audioSource.pitch);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
