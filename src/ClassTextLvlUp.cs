using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level text, shown for two seconds.
/// </summary>
public class ClassTextLvlUp : MonoBehaviour {

	Text textLvlUp;

	void Awake(){
		textLvlUp = GetComponent<Text>();
	}

	public void scrSetAtributes(string argText){

		textLvlUp.text = argText;

		Destroy (this.gameObject , 2.0f);
	}
}
