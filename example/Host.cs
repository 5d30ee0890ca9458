// The host's part, which Unity's player and the editor's scenes do for the game: it makes each level's
// objects in code with the game's scripts set up as the inspector would, loads level 0, and plays the
// commands read from standard input (README.md lists them). Art is missing: renderers and textures are blank.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Starts the game, then runs each line of standard input as one command until input ends, when
	/// ReadLine gives null.
	/// </summary>
	public static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	// sets the engine up with no input held and loads level 0
	public static void Start()
	{
		// Build order: index 0, "Tittle", is the level that LoadLevel(0) picks below, and each
		// name is what Build receives.
		Engine.levels = new[] { "Tittle", "Menu", "easy" };
		Engine.builder = Build;
		// Held keys are static, so a key or mouse button left held by an earlier run would
		// otherwise carry into this one.
		Input.held.Clear();
		// LoadLevel only marks the level as pending; the frame after it builds the level at its
		// end, so the new objects get their Start calls in the next frame.
		Application.LoadLevel(0);
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// Words after the command fill at most two numbers; a missing or unparsable one stays 0
		// and extra words are ignored, so "swipe 400" swipes at (400, 0).
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[2];
		for (int i = 1; i < words.Length && i <= n.Length; i++)
			float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
		// A blank line has no words, so FirstOrDefault gives null and the null case does nothing.
		switch (words.FirstOrDefault())
		{
			case "swipe":
				// Three frames: press 10 pixels left of the point, move to it while held, then
				// release. The mouse X axis in the second frame is the move since the last frame,
				// 10; for "swipe 400 300" the frames are at x 390, 400 and 400.
				Mouse(n[0] - 10, n[1], true);
				Mouse(n[0], n[1], true);
				Mouse(n[0], n[1], false);
				break;
			case "touch":
				// The touch lasts exactly one frame and is then cleared.
				Input.touches = new[] { new Touch { position = new Vector2(n[0], n[1]) } };
				Engine.Frame();
				Input.touches = new Touch[0];
				break;
			case "escape":
				// Escape is held for exactly one frame.
				Input.held.Add(KeyCode.Escape);
				Engine.Frame();
				Input.held.Remove(KeyCode.Escape);
				break;
			case "wait":
				Wait(n[0]);
				break;
			case "show":
				Console.WriteLine(Application.loadedLevelName);
				// One line per active object: its name, its position, then the text of its
				// TextMesh or else its GUIText; TrimEnd drops the trailing space when neither
				// gives text.
				foreach (GameObject shown in Engine.objects.Where(o => o.activeInHierarchy))
					Console.WriteLine($"{shown.name} {shown.transform.position} {shown.GetComponent<TextMesh>()?.text ?? shown.GetComponent<GUIText>()?.text}".TrimEnd());
				break;
			case null:
				break;
			default:
				// Any other first word prints the command list.
				Console.WriteLine("commands: swipe X Y, touch X Y, escape, wait S, show");
				break;
		}
	}

	// frames for that many seconds of game time
	public static void Wait(float seconds)
	{
		// The end is fixed before the loop, and each frame adds timeScale/60 to game time, so at
		// scale 1 Wait(2) runs about 120 frames.
		for (float end = Time.time + seconds; Time.time < end;)
			Engine.Frame();
	}

	/// <summary>
	/// Sets the pointer, presses or releases the left button, and plays one frame so that scripts
	/// see the new state.
	/// </summary>
	static void Mouse(float x, float y, bool held)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		if (held)
			Input.held.Add(KeyCode.Mouse0);
		else
			Input.held.Remove(KeyCode.Mouse0);
		Engine.Frame();
	}

	/// <summary>
	/// Called by the engine with the name of the level it loads, after the old level's objects are
	/// removed; it makes that level's objects and sets their fields.
	/// </summary>
	static void Build(string level)
	{
		// Every level but "easy" gets the full-screen background; the title level gets only that
		// and a menu script set to load "Menu".
		if (level != "easy")
		{
			GameObject background = new GameObject("background");
			background.AddComponent<GUITexture>();
			background.AddComponent<setGuiTextureToFullScreen>();
		}
		if (level == "Tittle")
		{
			new GameObject("main_menu").AddComponent<main_menu>().levelName = "Menu";
			return;
		}
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		// Screen rays start at the camera's position shifted by the point's offset from the screen
		// centre and run along +z, so screen (410, 325) aims at world (10, 25).
		game.cam = Make("Main Camera", null, new Vector3(0, 0, -100), 1).AddComponent<Camera>();
		game.pointers = new Transform[2];
		for (int i = 0; i < game.pointers.Length; i++)
		{
			GameObject pointer = new GameObject("pointer");
			// Each pass overwrites trail, so the controller keeps the second pointer's trail.
			game.trail = pointer.AddComponent<TrailRenderer>();
			game.pointers[i] = pointer.transform;
		}
		if (level == "Menu")
		{
			// A fruit that is not thrown, at the world origin, which a swipe through the screen
			// centre (400, 300) hits; cutting it loads "easy".
			Button("playButton", null, Vector3.zero, "easy");
			GameObject prompt = new GameObject("prompt");
			prompt.AddComponent<GUIText>();
			prompt.AddComponent<renderOnOff>();
			rotateGameObject logo = Make("logo", null, new Vector3(0, 150, 0), 1).AddComponent<rotateGameObject>();
			logo.axis = Vector3.up;
			logo.speed = 45;
			// The board's mesh size matches the 800 by 600 screen.
			GameObject board = Make("board", null, new Vector3(-400, -300, 50), 1);
			board.AddComponent<MeshFilter>();
			board.AddComponent<Renderer>();
			generateMesh mesh = board.AddComponent<generateMesh>();
			mesh.width = 800;
			mesh.height = 600;
			return;
		}
		// templates sit under an inactive holder, so that their copies come out active
		GameObject prefabs = new GameObject("prefabs");
		prefabs.SetActive(false);
		game.ingameScoreUi = new GameObject("score");
		game.scoreCountText = game.ingameScoreUi.AddComponent<TextMesh>();
		game.scoreCountText.text = "Score :0";
		// Six splash templates, named splash0 to splash5.
		game.splashEffect = Enumerable.Range(0, 6).Select(i => Splash("splash" + i, prefabs)).ToArray();
		game.displayText = Text("displayText", prefabs);
		game.displayText2 = Text("displayText2", prefabs);

		// Its buttons sit 100 to each side of the menu's centre; with the menu at the origin, a
		// swipe at screen x 300 reaches retryButton and one at x 500 reaches menuButton.
		GameObject retry = Make("retryMenu", prefabs, Vector3.zero, 1);
		gameObjectSizeIncrease grow = retry.AddComponent<gameObjectSizeIncrease>();
		grow.scale = 0.1f;
		grow.speed = 5;
		retry.AddComponent<goBackTOmainMenu>();
		Button("retryButton", retry, new Vector3(-100, 0, 0), "easy");
		Button("menuButton", retry, new Vector3(100, 0, 0), "Menu");
		game.retryMenuObject = retry;

		// Kept inactive and outside the template holder, so it is not a template and shows only
		// once activated.
		game.finalScoreUi = Make("finalScore", null, new Vector3(0, 150, 0), 1);
		game.finalScoreUi.SetActive(false);
		scoreCard card = game.finalScoreUi.AddComponent<scoreCard>();
		card.slideSpeed = 5;
		card.currentSCoreText = Make("currentScore", game.finalScoreUi, new Vector3(-100, 150, 0), 1).AddComponent<TextMesh>();
		card.highScoreText = Make("highScore", game.finalScoreUi, new Vector3(100, 150, 0), 1).AddComponent<TextMesh>();
		card.newCard = Make("newBest", game.finalScoreUi, new Vector3(0, 200, 0), 1);
		card.newCard.SetActive(false);
		game.fbshare = new GameObject("fbshare");
		game.fbshare.SetActive(false);
		game.button = new GameObject("pauseButton");

		// The generator stands at y -300, which is the screen's bottom edge in world units, and
		// every one of its templates is a thrown fruit.
		fruitGenerator generator = Make("fruitGenerator", null, new Vector3(0, -300, 0), 1).AddComponent<fruitGenerator>();
		generator.startTime = generator.interval = 1;
		generator.fruit = new[] { "appleRed", "appleGreen", "grapefruit", "watermelon", "orange", "kiwi", "lemon", "cocoonut", "banana", "loveStar", "bomb" }
			.Select(name => Fruit(name, prefabs, Vector3.zero, true)).ToArray();
	}

	/// <summary>
	/// The parent is set before the position, so position is taken as a world position and stored
	/// as an offset from the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent, Vector3 position, float scale)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.transform.position = position;
		made.transform.localScale = new Vector3(scale, scale, scale);
		return made;
	}

	static GameObject Fruit(string name, GameObject parent, Vector3 position, bool thrown)
	{
		// Scale 50 makes the fruit a hit sphere of radius 25, since rays treat a collider as a
		// sphere of half its x scale.
		GameObject fruit = Make(name, parent, position, 50);
		fruit.tag = "cutble";
		fruit.AddComponent<Collider>();
		divideAndExplosive parts = fruit.AddComponent<divideAndExplosive>();
		parts.inr = fruit.AddComponent<individualRotate>();
		// Both halves start where the fruit is, at half its scale.
		parts.a1 = Make("half", fruit, position, 25);
		parts.b1 = Make("half", fruit, position, 25);
		foreach (GameObject half in new[] { parts.a1, parts.b1 })
		{
			half.AddComponent<Renderer>();
			half.AddComponent<Collider>();
		}
		// Only thrown fruit get a body, so buttons stay still while bodies fall under gravity each
		// frame.
		if (thrown)
		{
			fruit.AddComponent<Rigidbody>();
			fruit.AddComponent<rigidBodySphere>().force = 7000;
		}
		return fruit;
	}

	static void Button(string name, GameObject parent, Vector3 position, string level)
	{
		Fruit(name, parent, position, false).AddComponent<loadLevel>().levelName = level;
	}

	static GameObject Splash(string name, GameObject parent)
	{
		GameObject splash = Make(name, parent, Vector3.zero, 1);
		// The tint is set to opaque white; each copy of a splash gets its own copy of the
		// material, so changing one copy's tint leaves the others as they are.
		splash.AddComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1));
		splash.AddComponent<splashTextureChange>().textures = new[] { new Texture(), new Texture() };
		GameObject drops = Make("drops", splash, Vector3.zero, 10);
		drops.AddComponent<Rigidbody>();
		drops.AddComponent<rigidBodySphere>();
		drops.AddComponent<particlesReducer>().speed = 10;
		return splash;
	}

	static GameObject Text(string name, GameObject parent)
	{
		GameObject text = Make(name, parent, Vector3.zero, 1);
		text.AddComponent<TextMesh>();
		text.AddComponent<Renderer>();
		text.AddComponent<moveUpwards>();
		return text;
	}
}
