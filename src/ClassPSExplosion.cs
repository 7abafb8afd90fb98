using UnityEngine;

/// <summary>
/// Plays a sound on spawn and removes the effect after 5 seconds.
/// </summary>
public class ClassPSExplosion : MonoBehaviour {

	public ParticleSystem particleSystem;
	public AudioSource soundAplash;

	void Awake(){
		soundAplash = GetComponent<AudioSource>();
		particleSystem = GetComponent<ParticleSystem>();
	}

	// Use this for initialization
	void Start () {
		soundAplash.Play ();
		Destroy (this.gameObject ,5.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
