// The game's jobs and rules, played through the levels that example/ builds, with the input a user gives.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// the stand-in's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins with Host.Start, which clears held input and queues the title level, whose load
/// removes the previous test's objects and timers.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Host.Start's frame builds the title level and the next frame runs its Start methods;
	/// LoadLevel then only queues the named level, which the third frame builds and the fourth
	/// starts, so the returned controller has run Start.
	/// </summary>
	static GameController Load(string level)
	{
		Host.Start();
		Engine.Frame();
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
		return Find("GameController").GetComponent<GameController>();
	}

	/// <summary>
	/// The newest active object of that name, so a copy wins over an older one; inactive templates
	/// never match, and null means none was found.
	/// </summary>
	static GameObject Find(string name) => Engine.objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);

	// a copy of the level's template, at that height in front of the camera
	static GameObject Place(string name, float height) =>
		(GameObject)UnityEngine.Object.Instantiate(Engine.objects.First(o => o.name == name), new Vector3(0, height, 0), Quaternion.identity);

	static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

	[Fact]
	public void StartEndsInTheMenuWithAFullScreenBackground()
	{
		Host.Start();
		Assert.Equal("Tittle", Application.loadedLevelName);
		Host.Wait(0.1f);
		Rect inset = Find("background").GetComponent<GUITexture>().pixelInset;
		Assert.Equal(("Menu", 800f, 600f), (Application.loadedLevelName, inset.width, inset.height));
	}

	[Fact]
	public void EscapeReloadsTheMenuAndSlicingThePlayFruitLoadsTheGame()
	{
		Load("Menu");
		GameObject play = Find("playButton");
		// Escape in the menu reloads it, so the play fruit found afterwards is a new object.
		Host.Run("escape");
		Assert.NotSame(play, Find("playButton"));
		play = Find("playButton");
		// At screen (400, 300) the ray starts at (0, 0, -100) and meets the play fruit's radius-25
		// sphere at the origin.
		Host.Run("swipe 400 300");
		Assert.True(play.GetComponent<divideAndExplosive>().isDown);
		Assert.Equal("Menu", Application.loadedLevelName);
		Host.Wait(2);
		Assert.Equal("easy", Application.loadedLevelName);
	}

	[Fact]
	public void SlicingAFruitScoresByTheHeightOfTheCut()
	{
		GameController game = Load("easy");
		// The ray from (10, 25, -100) along +z passes 10 from the star's centre at (0, 25, 0),
		// inside radius 25, so the cut is at height 25.
		Place("loveStar", 25);
		Host.Run("swipe 410 325");
		Assert.Equal(("Score :250", "+250", "Juicy"), (game.scoreCountText.text, Text("displayText"), Text("displayText2")));
	}

	[Fact]
	public void AFruitIsScoredOnceAndOnlyByAMouseThatMoves()
	{
		GameController game = Load("easy");
		GameObject kiwi = Place("kiwi", 0);
		// Holding the button at a fixed point gives a mouse X axis of 0 in these frames, and the
		// kiwi must stay uncut.
		Input.mousePosition = new Vector3(400, 310, 0);
		Engine.Frame();
		Input.held.Add(KeyCode.Mouse0);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("cutble", kiwi.tag);
		// Two swipes over the same kiwi score it once: 100 points.
		Host.Run("swipe 400 310");
		Host.Run("swipe 400 310");
		Assert.Equal(100, game.scoreCounter);
	}

	/// <summary>
	/// The heights sit on each side of where the bonus word changes, as the test expects them.
	/// </summary>
	[Theory]
	[InlineData(9, "")]
	[InlineData(10, "Fresh")]
	[InlineData(20, "Fresh")]
	[InlineData(21, "Juicy")]
	[InlineData(35, "Juicy")]
	[InlineData(36, "Fruitiness")]
	[InlineData(60, "Fruitiness")]
	[InlineData(-61, "")]
	public void TheBonusWordFollowsThePoints(float height, string word)
	{
		Load("easy").displayPoints(new Vector3(0, height, 0));
		Assert.Equal(word, Text("displayText2"));
	}

	[Fact]
	public void TheGeneratorThrowsEveryFruitOfItsListButNotWhilePaused()
	{
		Load("easy");
		fruitGenerator generator = Find("fruitGenerator").GetComponent<fruitGenerator>();
		var thrown = new Dictionary<GameObject, float>();
		List<GameObject> Fruits() => Engine.objects.Where(o => o.activeInHierarchy && generator.fruit.Any(f => f.name == o.name)).ToList();
		// 150 seconds at 1/60 per frame is about 9000 frames; each fruit is recorded in the first
		// frame it is seen and must still be at the generator then.
		for (float end = Time.time + 150; Time.time < end;)
		{
			Engine.Frame();
			foreach (GameObject fruit in Fruits())
				if (thrown.TryAdd(fruit, Time.time))
					Assert.Equal(generator.transform.position, fruit.transform.position);
		}
		Assert.Equal(generator.fruit.Select(f => f.name).Order(), thrown.Keys.Select(f => f.name).Distinct().Order());
		// A thrown fruit must still exist exactly while fewer than 10 seconds have passed since it
		// appeared.
		Assert.All(thrown, t => Assert.Equal(t.Value + 10 > Time.time, Engine.objects.Contains(t.Key)));
		// While paused, every live fruit must be one seen before.
		GameController.isPause = true;
		Host.Wait(5);
		Assert.All(Fruits(), fruit => Assert.Contains(fruit, thrown.Keys));
	}

	[Fact]
	public void SlicingTheBombEndsTheGameWithTheScoreCard()
	{
		PlayerPrefs.SetInt("easy_BestSCore", 0);
		GameController game = Load("easy");
		Place("kiwi", 12);
		// The kiwi at height 12 is cut at y 12; then the bomb at -50 is cut by a swipe at screen y
		// 250, which is world y -50.
		Host.Run("swipe 410 312");
		Place("bomb", -50);
		Host.Run("swipe 410 250");
		Assert.True(GameController.isPause);
		Assert.Equal(-8000, Physics.gravity.y);
		Assert.NotNull(game.cam.GetComponent<shakeGameObjectPosition>());
		Assert.Null(Find("retryMenu"));
		Host.Wait(2);
		Assert.Equal(new Vector3(0, 0, -100), game.cam.transform.position);
		Assert.Null(Find("score"));
		Assert.NotNull(Find("retryMenu"));
		Assert.Equal(("120", "120", 120), (Text("currentScore"), Text("highScore"), PlayerPrefs.GetInt("score")));
	}

	[Fact]
	public void EscapeDuringPlayBringsTheRetryMenuAndStopsScoring()
	{
		GameController game = Load("easy");
		Host.Run("escape");
		GameObject retry = Find("retryMenu");
		Assert.NotNull(retry);
		Host.Wait(1);
		float grown = retry.transform.localScale.x;
		// Turning the menu off and on runs its OnEnable calls again, and its scale must stay as
		// grown.
		retry.SetActive(false);
		retry.SetActive(true);
		Host.Wait(1);
		Assert.True(grown > 0.9f);
		Assert.Equal(grown, retry.transform.localScale.x);
		Place("kiwi", 20);
		Host.Run("swipe 410 320");
		Assert.Equal(0, game.scoreCounter);
	}

	[Fact]
	public void OnlyAHigherScoreBecomesTheBest()
	{
		PlayerPrefs.SetInt("easy_BestSCore", 500);
		// Against a stored best of 500, a score of 300 leaves the best and shows no new-best mark,
		// while 600 replaces it and shows one.
		foreach ((int score, string best) in new[] { (300, "500"), (600, "600") })
		{
			Load("easy").scoreCounter = score;
			Host.Run("escape");
			Assert.Equal((score.ToString(), best, score > 500), (Text("currentScore"), Text("highScore"), Find("newBest") != null));
		}
	}

	[Fact]
	public void TheRetryMenuRestartsTheGameOrGoesBackToTheMenu()
	{
		Load("easy");
		Place("kiwi", 20);
		Host.Run("swipe 410 320");
		Host.Run("escape");
		// Screen x 300 aims at world x -100, where retryButton sits.
		Host.Run("swipe 300 300");
		Host.Wait(2);
		GameController game = Find("GameController").GetComponent<GameController>();
		Assert.Equal(("easy", 0, false), (Application.loadedLevelName, game.scoreCounter, game.isGameOver));
		Host.Run("escape");
		// GUI buttons count y from the top, so mouse y 50 is 550 down from the top.
		Input.mousePosition = new Vector3(700, 50, 0);
		Input.held.Add(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Equal("Tittle", Application.loadedLevelName);
		Host.Wait(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
