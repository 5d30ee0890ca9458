// The game's jobs and rules, played through the levels that example/ builds, with the input a user gives.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// the stand-in's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static GameController Load(string level)
	{
		Host.Start();
		Engine.Frame();
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
		return Find("GameController")?.GetComponent<GameController>();
	}

	static GameObject Find(string name) => Engine.objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);

	// a copy of the level's template, at that height in front of the camera
	static GameObject Place(string name, float height) =>
		(GameObject)UnityEngine.Object.Instantiate(Engine.objects.First(o => o.name == name), new Vector3(0, height, 0), Quaternion.identity);

	static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

	[Fact]
	public void SlicingAFruitScoresByTheHeightOfTheCut()
	{
		GameController game = Load("easy");
		Place("loveStar", 25);
		Host.Run("swipe 410 325");
		Assert.Equal(("Score :250", "+250", "Juicy"), (game.scoreCountText.text, Text("displayText"), Text("displayText2")));
	}
}
