/*
 * Charges the special power and fires it. Charge rises by 0.1 on each unpaused frame outside the
 * tutorial until it reaches 1000, which takes 10000 frames from empty or 4000 from the restart
 * value of 600. When full, the value is held at 1001 and the power button becomes visible.
 * Activating the power resets the charge, reports the event to analytics and launches five bees in
 * columns across the bottom of the screen. cameraWidth is measured once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassControlPower : MonoBehaviour {

	public float powerActivate;	//power activado en el momento
	public  ClassControlGame refControlGame;
	public	ClassControlPause refControlPause;

	public	Image refSlider;

	public float cameraWidth;

	public	GameObject prefabPowerBee;
	public	GameObject refButtonPower;
	public	Image 	refButtonImage;

	void Awake(){
		refControlGame = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
		refControlPause = GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlPause>();
	}

	// Use this for initialization
	void Start () {
		scrCalculateCameraWidth ();

		scrUpdatePowerSlider ();
	}
	
	// Update is called once per frame
	void Update () {
		
		scrPowerCharge ();
		scrButtonPowerActive ();
	}

	public void scrPowerActivate(){
		if(powerActivate >= 1000.0f){

			powerActivate = 0.0f;
			scrUpdatePowerSlider ();
			FindObjectOfType<ClassAnalitycsSetup> ().scrUsePower (refControlGame.scrGetPoints () , refControlGame.scrGetLifes ());

			//para cada columna
			float columnWidth = cameraWidth/3.0f;

			// Loops ii from -2 to 2, placing five bees at x = ii * cameraWidth / 3. The vertical
			// offset sin(|36 * ii|) * 0.4 staggers their heights, with the middle bee at no
			// offset.
			for (int ii = -2;ii<3;ii++) {
				Instantiate(prefabPowerBee , new Vector3 (columnWidth*ii, -Camera.main.orthographicSize - 0.5f - Mathf.Sin(Mathf.Abs(36*ii)) * 0.4f,0.0f) , Quaternion.Euler(0.0f , 0.0f , 90.0f));
			}

		}
	}

	public void scrPowerCharge(){
		if(!refControlGame.scrGetTutorial()){
			// Once charged, the value is pinned to 1001, which stops further charging and the
			// slider updates.
			if(powerActivate < 1000.0f){
				if(!refControlPause.scrGetGamePause()){
					powerActivate += 0.1f;
					scrUpdatePowerSlider ();
				}
			}else
				powerActivate = 1001.0f;
		}
	}

	public void scrUpdatePowerSlider(){

		refSlider.fillAmount = powerActivate/1000.0f;
	}



	public void scrCalculateCameraWidth()
	    {
	        // orthographicSize is half the view height, so the result is half the view width. On a
	        // 16:9 screen at size 6, it is about 10.67, which puts the columns about 3.56 apart.
	        float ratio = (float)Screen.width / Screen.height;
	        float v_height = Camera.main.orthographicSize;

	        cameraWidth = (ratio * v_height);
		Debug.Log ("Ancho camera : " + cameraWidth.ToString ());
	    }

	/// <summary>
	/// Runs every frame, showing the button at full opacity when charged and hiding it at 20% alpha
	/// otherwise.
	/// </summary>
	public void scrButtonPowerActive(){

		if(powerActivate >= 1000.0f){
			refButtonPower.SetActive (true);
			refButtonImage.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

		}else{
			refButtonPower.SetActive (false);
			refButtonImage.color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
		}
		
	}

	public void scrSetPowerActivate(float argValue){
		powerActivate = argValue;
	}
}
