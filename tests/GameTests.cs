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

	[Fact]
	public void TheGeneratorThrowsEveryFruitOfItsListButNotWhilePaused()
	{
		Load("easy");
		fruitGenerator generator = Find("fruitGenerator").GetComponent<fruitGenerator>();
		var thrown = new Dictionary<GameObject, float>();
		List<GameObject> Fruits() => Engine.objects.Where(o => o.activeInHierarchy && generator.fruit.Any(f => f.name == o.name)).ToList();
		for (float end = Time.time + 150; Time.time < end;)
		{
			Engine.Frame();
			foreach (GameObject fruit in Fruits())
				if (thrown.TryAdd(fruit, Time.time))
					Assert.Equal(generator.transform.position, fruit.transform.position);
		}
		Assert.Equal(generator.fruit.Select(f => f.name).Order(), thrown.Keys.Select(f => f.name).Distinct().Order());
		Assert.All(thrown, t => Assert.Equal(t.Value + 10 > Time.time, Engine.objects.Contains(t.Key)));
		GameController.isPause = true;
		Host.Wait(5);
		Assert.All(Fruits(), fruit => Assert.Contains(fruit, thrown.Keys));
	}
}
