/*
 * Plays the game end to end through a text command interface. Each test's constructor sends
 * console output to a log, seeds Unity's random generator with 1 and starts the program. Tests
 * then send commands such as "click", "frames" and "tap" through Program.scrRun, and check the
 * status text it returns, scene objects found by tag or name, and analytics lines in the log.
 * Tests run one at a time because each replaces the process-wide Console output and reads the
 * shared Engine.objects list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the game does, played through the start's scenes, buttons and typed commands.
/// </summary>
public class GameTests {

	/// <summary>
	/// Holds all console output for one test; tests search it for "Analytics event" lines and count
	/// how often they appear.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets an empty log, the same random
	/// seed and a freshly started program. The fixed seed makes spawns repeatable, which the exact
	/// frame counts below depend on.
	/// </summary>
	public GameTests(){
		Console.SetOut(log);
		UnityEngine.Random.InitState(1);
		Program.scrStart();
	}

	static ClassControlGame Game => GameObject.FindGameObjectWithTag("tagGameController").GetComponent<ClassControlGame>();
	static GameObject[] Spiders => GameObject.FindGameObjectsWithTag("tagSpider");
	/// <summary>
	/// Find throws if no object has that name, while Count returns 0.
	/// </summary>
	static GameObject Find(string argName) => Engine.objects.First(o => o.name == argName);
	static int Count(string argName) => Engine.objects.Count(o => o.name == argName);
	static string Run(string argCommand) => Program.scrRun(argCommand);

	/// <summary>
	/// Uses the invariant culture so the coordinates are written with a dot decimal separator
	/// whatever the machine's culture.
	/// </summary>
	static string Tap(GameObject argSpider) =>
		Run(string.Format(CultureInfo.InvariantCulture , "tap {0} {1}" , argSpider.transform.position.x , argSpider.transform.position.y));

	/// <summary>
	/// From the title into the game, past the tutorial.
	/// </summary>
	static void Play(){
		Run("click Play");
		Run("click Tutorial");
	}

	/// <summary>
	/// Advances one frame at a time until the condition holds or argMaxFrames frames have passed,
	/// then asserts the condition. With argMaxFrames 0 it only checks the condition.
	/// </summary>
	static void FramesUntil(Func<bool> argDone , int argMaxFrames){
		for(int ii = 0; ii < argMaxFrames && !argDone(); ii++)
			Run("frames 1");
		Assert.True(argDone());
	}

	[Fact]
	public void TitlePlayLoadsTheGameKeepingTheAnalytics(){
		ClassAnalitycsSetup analitycs = UnityEngine.Object.FindObjectOfType<ClassAnalitycsSetup>();
		Assert.Equal("no button Pause is shown" , Run("click Pause"));
		Assert.Equal("unknown command: jump" , Run("jump"));
		Assert.StartsWith("scene sceneGame" , Run("click Play"));
		// Assert.Same proves the analytics object found before the scene load is the same instance
		// afterwards.
		Assert.Same(analitycs , UnityEngine.Object.FindObjectOfType<ClassAnalitycsSetup>());
	}

	[Fact]
	public void TheTutorialHoldsSpawningUntilItsTextIsPressed(){
		Run("click Play");
		// The tutorial text is shown within 30 frames, and two spiders already exist.
		Assert.Contains("shown: textTutorial" , Run("frames 30"));
		GameObject[] spiders = Spiders;
		Assert.Equal(2 , spiders.Length);
		// While the tutorial is shown, 120 frames spawn no new spider.
		Run("frames 120");
		Assert.Empty(Spiders.Except(spiders));
		Run("click Tutorial");
		Assert.Equal(2 , Spiders.Except(spiders).Count());
		spiders = spiders.Concat(Spiders).ToArray();
		// After the tutorial, the next pair comes exactly 151 frames later: none after 150 frames,
		// two after one more.
		Run("frames 150");
		Assert.Empty(Spiders.Except(spiders));
		Run("frames 1");
		Assert.Equal(2 , Spiders.Except(spiders).Count());
	}

	[Fact]
	public void TwoTapsKillASpiderAndAKillCountsOnce(){
		Play();
		GameObject spider = Spiders[0];
		Tap(spider);
		Assert.Equal(1 , Count("sndWhip(Clone)"));
		// Spiders start at 5.0 life, and one tap leaves 2.5, so the second tap kills.
		Assert.Equal(2.5f , spider.GetComponent<ClassSpider>().life);
		Assert.Contains("score 1 " , Tap(spider));
		Assert.False(spider.activeInHierarchy);
		Assert.Equal(1 , Count("psExplosion(Clone)"));
		Assert.Equal("+1" , Find("textPoints(Clone)").GetComponent<Text>().text);
		Assert.Equal(1 , Game.countGreen);

		ClassSpider other = Spiders[0].GetComponent<ClassSpider>();
		// Two hits of 5.0 each push life below zero twice, yet countGreen and the points rise by
		// one only.
		other.scrLifeRest(5.0f);
		other.scrLifeRest(5.0f);
		Run("frames 1");
		Assert.Equal(2 , Game.countGreen);
		Assert.Equal(2 , Game.scrGetPoints());
	}

	[Fact]
	public void ASpiderOnTheHiveCostsALifeAndSoundsTheAlarmUntilItDies(){
		Play();
		// An action value of 1 marks a spider that has reached the hive.
		FramesUntil(() => Spiders.Any(s => s.GetComponent<ClassSpider>().scrGetAction() == 1) , 1000);
		GameObject spider = Spiders.First(s => s.GetComponent<ClassSpider>().scrGetAction() == 1);
		AudioSource alarm = Find("sndColmena").GetComponent<AudioSource>();
		SpriteRenderer hive = Find("colmena").GetComponent<SpriteRenderer>();
		Assert.Contains("lives x2" , Run("frames 2"));
		Assert.True(alarm.isPlaying);
		Assert.True(hive.color.g < 1.0f);
		Tap(spider);
		Tap(spider);
		Assert.False(spider.activeInHierarchy);
		Assert.False(alarm.isPlaying);
		Assert.Equal(1.0f , hive.color.g);
	}

	[Fact]
	public void BeesShootSpidersOnTheHiveButNotWalkingOnes(){
		Play();
		// The first bullet appears while every spider still has action 0. After it is gone, all
		// lives are still 5.0, so walking spiders were not hit.
		FramesUntil(() => Count("beeBullet(Clone)") > 0 , 1000);
		GameObject bullet = Find("beeBullet(Clone)");
		Assert.All(Spiders , s => Assert.Equal(0 , s.GetComponent<ClassSpider>().scrGetAction()));
		FramesUntil(() => !bullet.activeInHierarchy , 120);
		Assert.All(Spiders , s => Assert.Equal(5.0f , s.GetComponent<ClassSpider>().life));
		FramesUntil(() => Spiders.Any(s => s.GetComponent<ClassSpider>().scrGetAction() == 1) , 1000);
		ClassSpider spider = Spiders.First(s => s.GetComponent<ClassSpider>().scrGetAction() == 1).GetComponent<ClassSpider>();
		FramesUntil(() => spider.life < 5.0f , 120);
	}

	[Fact]
	public void ThreeLivesLostEndTheGameAndRestartResetsIt(){
		Play();
		GameObject canvasScore = Find("canvasScore");
		FramesUntil(() => canvasScore.activeSelf , 3000);
		int points = Game.scrGetPoints();
		// For example, 3 points gives 3*100/1000.0f = 0.3, so the text reads "Salvaste el 0.3% de
		// las abejas".
		Assert.Equal("Salvaste el " + (points * 100 / 1000.0f) + "% de las abejas" , Find("textFinalInfo").GetComponent<Text>().text);
		Assert.Contains("Analytics event gameOver: points=" + points , log.ToString());
		Run("frames 60");
		Assert.Empty(Spiders);
		// The gameOver event is logged exactly once, even after 60 more frames.
		Assert.Single(log.ToString().Split('\n') , l => l.StartsWith("Analytics event gameOver"));

		Assert.Contains("score 0 lives x3 level 0 power 0.600 shown: hud" , Run("click Restart"));
		Assert.Equal(0.000001f , Game.gameSpeedCount);
		// 1234 points gives 123.4%. The pattern "12\d.\d" still matches if more points are scored
		// before the next game over.
		Game.points = 1234;
		FramesUntil(() => canvasScore.activeSelf , 3000);
		string text = Find("textFinalInfo").GetComponent<Text>().text;
		Assert.Equal("Salvaste el " + (Game.scrGetPoints() * 100 / 1000.0f) + "% de las abejas" , text);
		Assert.Matches(@"el 12\d\.\d%" , text);
	}

	[Fact]
	public void AFullPowerSendsFiveBeesThatClearTheirColumns(){
		Play();
		ClassControlPower power = Game.GetComponent<ClassControlPower>();
		Run("frames 300");
		Assert.Equal("no button Power is shown" , Run("click Power"));
		power.scrPowerActivate();
		Assert.Equal(0 , Count("powerBee(Clone)"));

		// After one frame with powerActivate at 1000 the Power button is shown. A spider counts as
		// in a column when its x lies within 0.6 of a multiple of cameraWidth/3. For example, with
		// a column of 3 and x = 3.4, the gap is 0.4, so the spider counts.
		power.powerActivate = 1000.0f;
		Run("frames 1");
		float column = power.cameraWidth / 3.0f;
		List<GameObject> inColumns = Spiders.Where(s => Math.Abs(s.transform.position.x / column - MathF.Round(s.transform.position.x / column)) * column <= 0.6f).ToList();
		Assert.NotEmpty(inColumns);
		int points = Game.scrGetPoints();
		Run("click Power");
		Assert.Equal(5 , Count("powerBee(Clone)"));
		Assert.Contains("Analytics event usePower: points=" + points + ", lifes=3" , log.ToString());
		Run("frames 400");
		Assert.All(inColumns , s => Assert.False(s.activeInHierarchy));
		Assert.True(Game.scrGetPoints() >= points + inColumns.Count);
	}

	[Fact]
	public void PauseStopsTheGameAndItsMenuResumesRestartsAndGoesHome(){
		Play();
		Run("frames 10");
		Assert.EndsWith("shown: canvasPause" , Run("click Pause").Split('\n')[0]);
		// During the pause, 300 frames leave every spider line equal to the current status, and no
		// spider spawns.
		string spiders = string.Join(";" , Run("frames 300").Split('\n').Skip(1));
		Assert.Equal(spiders , string.Join(";" , Program.scrStatus().Split('\n').Skip(1)));
		Assert.Equal(2 , Spiders.Length);
		// The pause menu's resume button is named Play.
		Run("click Play");
		Assert.NotEqual(spiders , string.Join(";" , Run("frames 1").Split('\n').Skip(1)));

		Game.points = 5;
		Run("click Pause");
		Assert.Contains("score 0 lives x3" , Run("click Restart"));
		Assert.Equal(0.000001f , Game.gameSpeedCount);
		Assert.Empty(Spiders);
		Run("click Pause");
		Assert.StartsWith("scene sceneTitle" , Run("click Home"));
		Assert.Contains("Analytics event userGoHome" , log.ToString());
	}

	[Fact]
	public void MoreThanSixPointsRaiseTheLevelItsIntervalAndItsColours(){
		Play();
		Run("frames 1");
		Assert.All(Spiders , s => Assert.Equal(0 , s.GetComponent<ClassSpider>().spiderType));
		// With 6 points, one kill gives 7 and raises the level to 1, but the level-up text does
		// not appear yet.
		Game.points = 6;
		GameObject spider = Spiders[0];
		Tap(spider);
		Assert.Contains("level 1" , Tap(spider));
		Assert.Equal(0 , Count("textLvlUp(Clone)"));
		// The spawn interval drops to 136 within 151 frames.
		FramesUntil(() => Game.spiderGreenTime == 136 , 151);

		FramesUntil(() => Spiders.Any(s => s.GetComponent<ClassSpider>().spiderType == 1) , 1000);
		ClassSpider red = Spiders.First(s => s.GetComponent<ClassSpider>().spiderType == 1).GetComponent<ClassSpider>();
		// Killing a red spider (spiderType 1) with countRed at 1 shows the "Nivel 1" text.
		Game.countRed = 1;
		Tap(red.gameObject);
		Tap(red.gameObject);
		Assert.Equal("Nivel 1" , Find("textLvlUp(Clone)").GetComponent<Text>().text);
	}

	[Fact]
	public void TheCameraZoomsInToSix(){
		Run("click Play");
		Run("frames 120");
		// After 120 frames the zoom has come to within 0.03 of size 6.
		Assert.InRange(Camera.main.orthographicSize , 5.97f , 6.0f);
	}
}
