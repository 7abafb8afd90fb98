/*
 * Tracks the player's level and the score needed for the next level, and creates the floating
 * level-up banner. scrCheckLvlUp bumps any colour counter that has just reached 2, showing a
 * banner at most once per call. It then raises the level when the score passes the threshold.
 * ClassControlGame resets the level and threshold on restart.
 */
using UnityEngine;

public class ClassControlLvl : MonoBehaviour {

	public	int	lvlIndexPlay;
	public	float lvlXpNext;
    
	public	ClassControlGame refControlGame;
	public	GameObject prefabTextLvlUp;

	// Use this for initialization
	void Start () {
		refControlGame = GetComponent<ClassControlGame> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void scrCheckLvlUp(){

		// A counter at exactly 2 is pushed to 3, so each colour shows its banner only once.
		// Because the checks are chained with else-if, at most one colour triggers per call, and
		// green is never checked.
		if (refControlGame.countRed == 2) {
			refControlGame.countRed ++;
			scrCreateTextLvlUp ("Nivel " + lvlIndexPlay.ToString());
            
        } else 	if (refControlGame.countYellow == 2) {
			refControlGame.countYellow ++;
			scrCreateTextLvlUp ("Nivel " + lvlIndexPlay.ToString());
            
        } else 	if (refControlGame.countBlue == 2) {
			refControlGame.countBlue ++;
			scrCreateTextLvlUp ("Nivel " + lvlIndexPlay.ToString());
            
        } else 	if (refControlGame.countPurple == 2) {
			refControlGame.countPurple ++;
			scrCreateTextLvlUp ("Nivel " + lvlIndexPlay.ToString());
            
        }

		
		if(refControlGame.scrGetPoints() > lvlXpNext){

                     lvlIndexPlay ++;
            // The threshold grows by 20% plus 50 times the new level. Starting from 6, level 1
            // needs 6 + 1.2 + 50 = 57.2, and level 2 needs 57.2 + 11.44 + 100 = 168.64.
            lvlXpNext += (lvlXpNext * 0.2f) + (50.0f * lvlIndexPlay);

			// A level-up shows its banner only after red, yellow, blue and purple have each
			// reached at least 2.
			if(refControlGame.countRed >= 2 && refControlGame.countYellow >= 2 && refControlGame.countBlue >= 2 && refControlGame.countPurple >= 2){
					scrCreateTextLvlUp ("Nivel " + lvlIndexPlay.ToString());
            }
        }
	}

	public int scrGetLvlIndexPlay(){

		return lvlIndexPlay;
	}

    void scrCreateTextLvlUp(string argText)
	{

		GameObject textLvlUp = (GameObject) Instantiate (prefabTextLvlUp , new Vector3(0.0f , 0.0f , 0.0f) , Quaternion.identity);
		ClassTextLvlUp cTextlvlUp = textLvlUp.GetComponent<ClassTextLvlUp> ();

		cTextlvlUp.scrSetAtributes (argText);
    }

	public int scrGetGameLvl(){

		return lvlIndexPlay;
	}

	public void scrSetGameLvl(int argLvlIndex){
		lvlIndexPlay = argLvlIndex;
	}

	public void scrSetGameLvlXpNext(float argLvlXpNext){
		lvlXpNext = argLvlXpNext;
	}
}
