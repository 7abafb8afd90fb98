// The console start: it does the Unity host's part for the game's scripts, on the stand-in for the
// Unity engine in stubs/UnityEngine. It builds the two scenes in code, wires the buttons as their
// OnClick lists would, runs frames and turns typed taps into OnMouseDown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the game on typed commands: frames N, click NAME, tap X Y.
/// </summary>
public static class Program {

	/// <summary>
	/// The buttons of the current scene: the name typed, the object that shows it, its OnClick list.
	/// </summary>
	static readonly List<(string name, GameObject objShown, Action onClick)> buttons = new List<(string, GameObject, Action)>();
	static readonly List<GameObject> canvases = new List<GameObject>();

	/// <summary>
	/// Prints the status after the start, then one status line for each line read, until ReadLine
	/// returns null at the end of input.
	/// </summary>
	public static void Main(){
		Console.WriteLine(scrStart());
		string line;
		while((line = Console.ReadLine()) != null)
			Console.WriteLine(scrRun(line));
	}

	/// <summary>
	/// Loads sceneTitle and runs its first frame, as Unity draws one before any touch.
	/// </summary>
	public static string scrStart(){
		// Reset also clears the registered scenes, so the scenes must be registered after it; it
		// lets a second scrStart begin from an empty engine.
		Engine.Reset();
		Engine.RegisterScene("sceneTitle" , scrBuildTitle);
		Engine.RegisterScene("sceneGame" , scrBuildGame);
		// Load runs the build with Engine.loading set, so every AddComponent in the build skips
		// Awake; the root objects are woken only after the whole build, when the fields set below
		// are already in place.
		Engine.Load("sceneTitle");
		Engine.Frame();
		return scrStatus();
	}

	/// <summary>
	/// One command; a click or a tap is delivered within the frame that it runs.
	/// </summary>
	public static string scrRun(string argLine){
		// Extra spaces are dropped, so "click  Play" still gives two words; an empty line gives
		// none and ends as an unknown command.
		string[] words = argLine.Split(' ' , StringSplitOptions.RemoveEmptyEntries);
		// A count that is not a number falls through to the unknown-command reply; a count of zero
		// or less runs no frame but still returns the status.
		if(words.Length == 2 && words[0] == "frames" && int.TryParse(words[1] , out int count)){
			for(int ii = 0; ii < count; ii++)
				Engine.Frame();
		}else if(words.Length == 2 && words[0] == "click"){
			// With no match, FirstOrDefault returns the default tuple, whose onClick is null.
			// Names repeat across canvases ("Restart", "Score", "Achievement"), so only the entry
			// whose object is shown can match: with canvasPause shown and canvasScore hidden,
			// "click Restart" picks the pause entry.
			Action onClick = buttons.FirstOrDefault(b => b.name == words[1] && b.objShown.activeInHierarchy).onClick;
			if(onClick == null)
				return "no button " + words[1] + " is shown";
			onClick();
			// A LoadScene called by the button only sets the pending scene; this frame loads it at
			// its end, after the button list has been used.
			Engine.Frame();
		}else if(words.Length == 3 && words[0] == "tap" && float.TryParse(words[1] , NumberStyles.Float , CultureInfo.InvariantCulture , out float x)
			&& float.TryParse(words[2] , NumberStyles.Float , CultureInfo.InvariantCulture , out float y)){
			// The zero radius means the tap hits the nearest collider, on any layer, whose circle
			// holds the point. The numbers are world units, parsed with the invariant culture so
			// "1.5" reads the same everywhere.
			Engine.Tap(new Vector2(x , y));
			Engine.Frame();
		}else
			return "unknown command: " + argLine;
		return scrStatus();
	}

	/// <summary>
	/// The scene, time, score and lives texts, level, power fill, shown canvases and each spider.
	/// </summary>
	public static string scrStatus(){
		string status = string.Format(CultureInfo.InvariantCulture , "scene {0} time {1:0.00}" , Engine.sceneName , Engine.time);
		GameObject objController = GameObject.FindGameObjectWithTag("tagGameController");
		// Only the sceneGame build makes an object tagged tagGameController, so the title status
		// has no score part.
		if(objController != null){
			// Score and lives are read from the texts the scripts last wrote. A text whose object
			// is hidden gives null, which prints as empty.
			status += string.Format(CultureInfo.InvariantCulture , " score {0} lives {1} level {2} power {3:0.000}" ,
				scrFindText("textScore") , scrFindText("textLifes") , objController.GetComponent<ClassControlLvl>().scrGetGameLvl() ,
				objController.GetComponent<ClassControlPower>().refSlider.fillAmount);
		}
		status += " shown: " + string.Join(", " , canvases.Where(c => c.activeInHierarchy).Select(c => c.name));
		// textFinalInfo sits under canvasScore, which starts hidden, so this line appears only
		// once the score canvas is shown.
		string results = scrFindText("textFinalInfo");
		if(results != null)
			status += "\n  " + results;
		// Prefabs are never activeInHierarchy, so the tagged spider prefab is left out and only
		// spawned spiders are listed.
		foreach(GameObject spider in GameObject.FindGameObjectsWithTag("tagSpider")){
			ClassSpider cSpider = spider.GetComponent<ClassSpider>();
			status += string.Format(CultureInfo.InvariantCulture , "\n  spider ({0:0.00}, {1:0.00}) type {2} life {3} action {4}" ,
				spider.transform.position.x , spider.transform.position.y , cSpider.spiderType , cSpider.life , cSpider.scrGetAction());
		}
		return status;
	}

	static string scrFindText(string argName){
		return Engine.objects.FirstOrDefault(o => o.name == argName && o.activeInHierarchy)?.GetComponent<Text>().text;
	}

	static void scrBuildTitle(){
		// Load destroys the previous scene's objects, so the old entries would point at removed
		// objects.
		buttons.Clear();
		canvases.Clear();

		GameObject objCanvasTitle = scrCanvas("canvasTitle" , null);
		ClassCanvasTitle canvasTitle = objCanvasTitle.AddComponent<ClassCanvasTitle>();
		canvasTitle.refAnalitycsSetup = new GameObject("analitycsSetup").AddComponent<ClassAnalitycsSetup>();
		canvasTitle.refAchivementSetup = new GameObject("achivementsSetup").AddComponent<ClassAchivementsSetup>();

		buttons.Add(("Play" , objCanvasTitle , canvasTitle.scrButtonPlay));
		// Each lambda calls its methods in order, as two entries of one OnClick list would.
		buttons.Add(("Achievements" , objCanvasTitle , () => { canvasTitle.scrButtonAchivements(); canvasTitle.refAnalitycsSetup.scrShowAchivements(1); }));
		buttons.Add(("LeaderBoards" , objCanvasTitle , () => { canvasTitle.scrButtonLeaderBoards(); canvasTitle.refAnalitycsSetup.scrShowScore(1); }));
	}

	static void scrBuildGame(){
		buttons.Clear();
		canvases.Clear();

		// Camera.main finds the camera by this tag.
		GameObject objCamera = new GameObject("mainCamera") { tag = "MainCamera" };
		objCamera.transform.position = new Vector3(0.0f , 3.0f , -10.0f);
		objCamera.AddComponent<Camera>().orthographicSize = 8.0f;
		objCamera.AddComponent<ClassCamera>();

		// The prefabs
		GameObject prefabExplosion = GameObject.CreatePrefab("psExplosion");
		prefabExplosion.AddComponent<AudioSource>();
		prefabExplosion.AddComponent<ParticleSystem>();
		prefabExplosion.AddComponent<ClassPSExplosion>();

		GameObject prefabSpider = GameObject.CreatePrefab("spider");
		prefabSpider.tag = "tagSpider";
		// NameToLayer gives a new name the next free layer number.
		prefabSpider.layer = LayerMask.NameToLayer("layerSpider");
		prefabSpider.AddComponent<Collider2D>().radius = 0.3f;
		prefabSpider.AddComponent<Rigidbody2D>();
		// AddComponent on a prefab wakes nothing, since a prefab is never active; each clone runs
		// Awake when Instantiate wakes it.
		ClassSpider spider = prefabSpider.AddComponent<ClassSpider>();
		// Each tap deals 2.5 in ClassSpider, so the first tap leaves 2.5 and the second brings
		// life to 0, which counts the kill.
		spider.life = 5.0f;
		spider.prefabExplosion = prefabExplosion;
		spider.prefabSndSpiderWeb = scrSoundPrefab("sndSpiderWeb");
		spider.prefabSndSpiderWeb.AddComponent<ClassSndSpiderWeb>();
		spider.prefabSndWhip = scrSoundPrefab("sndWhip");
		spider.prefabSndWhip.AddComponent<ClassSndWhip>();

		GameObject prefabBullet = GameObject.CreatePrefab("beeBullet");
		prefabBullet.AddComponent<Collider2D>().radius = 0.1f;
		prefabBullet.AddComponent<Rigidbody2D>();
		prefabBullet.AddComponent<ClassBeeBullet>();

		GameObject prefabPowerBee = GameObject.CreatePrefab("powerBee");
		prefabPowerBee.AddComponent<ClassPowerBee>();

		GameObject prefabTextScore = GameObject.CreatePrefab("textPoints");
		prefabTextScore.AddComponent<Text>();
		prefabTextScore.AddComponent<ClassTextScore>();

		GameObject prefabTextLvlUp = GameObject.CreatePrefab("textLvlUp");
		prefabTextLvlUp.AddComponent<Text>();
		prefabTextLvlUp.AddComponent<ClassTextLvlUp>();

		// The game controller
		GameObject objController = new GameObject("gameController") { tag = "tagGameController" };
		// These controllers share one object, which is what the scripts find by tag in their own
		// Awake.
		ClassControlGame controlGame = objController.AddComponent<ClassControlGame>();
		ClassControlLvl controlLvl = objController.AddComponent<ClassControlLvl>();
		ClassControlPause controlPause = objController.AddComponent<ClassControlPause>();
		ClassControlPower controlPower = objController.AddComponent<ClassControlPower>();
		controlGame.tutorial = true;
		controlGame.lifes = 3;
		controlGame.prefabSpiderGreen = prefabSpider;
		controlGame.prefabTextScore = prefabTextScore;
		controlLvl.lvlXpNext = 6.0f;
		controlLvl.prefabTextLvlUp = prefabTextLvlUp;
		controlPower.powerActivate = 600.0f;
		controlPower.prefabPowerBee = prefabPowerBee;

		// The interface
		GameObject objContainer = scrCanvas("hud" , null);
		// textScore, textLifes and powerSlider are children of this container, so hiding it hides
		// them too.
		controlGame.refContainer = objContainer;
		GameObject objScore = scrCanvas("textScore" , objContainer);
		objScore.AddComponent<Text>();
		objScore.AddComponent<ClassCanvas>();
		GameObject objLifes = scrCanvas("textLifes" , objContainer);
		objLifes.AddComponent<Text>();
		objLifes.AddComponent<ClassCanvasTextLifes>();
		controlPower.refSlider = scrCanvas("powerSlider" , objContainer).AddComponent<Image>();

		GameObject objPowerButton = scrCanvas("buttonPower" , null);
		// The two controllers get the same object.
		controlGame.refPowerButton = controlPower.refButtonPower = objPowerButton;
		controlPower.refButtonImage = objPowerButton.AddComponent<Image>();

		GameObject objCanvasPause = scrCanvas("canvasPause" , null);
		ClassCanvasPause canvasPause = objCanvasPause.AddComponent<ClassCanvasPause>();
		// The object was active, so SetActive(false) wakes nothing. Load then skips its scripts,
		// because Wake returns on inactive objects. Awake runs when the canvas is first set
		// active.
		objCanvasPause.SetActive(false);
		controlPause.objCanvasPause = objCanvasPause;

		GameObject objCanvasScore = scrCanvas("canvasScore" , null);
		// Parented after it is made, this text is not a root, so it wakes through its canvas.
		// Because it was not made by scrCanvas, it is not listed among the canvases.
		new GameObject("textFinalInfo").AddComponent<Text>().transform.parent = objCanvasScore.transform;
		ClassCanvasScore canvasScore = objCanvasScore.AddComponent<ClassCanvasScore>();
		objCanvasScore.SetActive(false);
		controlGame.objCanvasScore = objCanvasScore;

		GameObject objTutorialText = scrCanvas("textTutorial" , null);
		controlGame.refTutorialText = objTutorialText;

		// The hive, wide enough for spiders from both sides, its alarm and the two bees beside it
		GameObject objColmena = new GameObject("colmena");
		objColmena.transform.position = new Vector3(0.0f , -5.5f , 0.0f);
		objColmena.AddComponent<SpriteRenderer>();
		// A spider of radius 0.3 touches this radius-3 circle when the centres are 3.3 apart or
		// less. For a spider at x 0, that happens once its y is -2.2 or lower. The spider's
		// Rigidbody2D makes the pair count in Physics2D.Step.
		objColmena.AddComponent<Collider2D>().radius = 3.0f;
		ClassColmena colmena = objColmena.AddComponent<ClassColmena>();
		colmena.sndColmena = new GameObject("sndColmena");
		colmena.sndColmena.AddComponent<AudioSource>();

		// ii takes -1 and then 1, placing the bees at x -2.2 and 2.2.
		for(int ii = -1; ii < 2; ii += 2){
			GameObject objBee = new GameObject("bee");
			objBee.transform.position = new Vector3(2.2f * ii , -3.0f , 0.0f);
			objBee.AddComponent<ClassBee>().prefabBullet = prefabBullet;
		}

		// The buttons, as their OnClick lists call them
		buttons.Add(("Tutorial" , objTutorialText , () => { controlGame.scrSetTutorial(false); controlGame.scrSetInterfazShow(true); }));
		buttons.Add(("Pause" , objContainer , () => { controlPause.scrPauseGame(); scrAnalitycs().scrUserPauseGame(); }));
		buttons.Add(("Power" , objPowerButton , controlPower.scrPowerActivate));
		buttons.Add(("Play" , objCanvasPause , canvasPause.scrButtonPlay));
		buttons.Add(("Home" , objCanvasPause , () => { canvasPause.scrButtonHome(); scrAnalitycs().scrUserGoHome(); }));
		buttons.Add(("Restart" , objCanvasPause , () => { canvasPause.scrButtonRestart(); scrAnalitycs().scrUserRestartGamePause(); }));
		buttons.Add(("Score" , objCanvasPause , () => { canvasPause.scrButtonScore(); scrAnalitycs().scrShowScore(1); }));
		buttons.Add(("Achievement" , objCanvasPause , () => { canvasPause.scrButtonAchivement(); scrAnalitycs().scrShowAchivements(1); }));
		buttons.Add(("Restart" , objCanvasScore , () => { canvasScore.scrButtonRestart(); scrAnalitycs().scrUserRestartGame(); }));
		buttons.Add(("Score" , objCanvasScore , () => { canvasScore.scrButtonScore(); scrAnalitycs().scrShowScore(1); }));
		buttons.Add(("Achievement" , objCanvasScore , () => { canvasScore.scrButtonAchivement(); scrAnalitycs().scrShowAchivements(1); }));
	}

	/// <summary>
	/// The one that sceneTitle keeps over the load.
	/// </summary>
	static ClassAnalitycsSetup scrAnalitycs(){
		// The lookup runs at click time, not at build, and returns the first active
		// ClassAnalitycsSetup in the objects list.
		return UnityEngine.Object.FindObjectOfType<ClassAnalitycsSetup>();
	}

	static GameObject scrCanvas(string argName , GameObject argParent){
		GameObject objCanvas = new GameObject(argName);
		// Only objects without a parent are listed among the canvases, and only they are the roots
		// that Load wakes.
		objCanvas.transform.parent = argParent?.transform;
		if(argParent == null)
			canvases.Add(objCanvas);
		return objCanvas;
	}

	static GameObject scrSoundPrefab(string argName){
		GameObject prefabSound = GameObject.CreatePrefab(argName);
		// Every sound prefab gets a clip 0.5 s long.
		prefabSound.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
		return prefabSound;
	}
}
