// Does the Unity editor's part: builds the two scenes, plays the frames and turns typed lines into input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Setup();
		// Each line's report is written at once, and the loop ends when standard input closes.
		for (string line; (line = Console.ReadLine()) != null;) Console.Write(Play(line));
	}

	/// <summary>
	/// The single frame carries out the pending MainMenu load and calls Start on its scripts; the
	/// tests call this to begin each case afresh.
	/// </summary>
	public static void Setup()
	{
		SceneManager.scenes["MainMenu"] = BuildMenu;
		SceneManager.scenes["Main"] = BuildMain;
		Input.axes.Clear();
		SceneManager.LoadScene("MainMenu");
		Engine.Frame();
	}

	public static GameObject Find(string name) => GameObject.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

	/// <summary>
	/// The nested initializer sets fields on the Transform the constructor already added; a child
	/// of a canvas is active only while the canvas is.
	/// </summary>
	static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", Canvas canvas = null) =>
		new GameObject(name) { tag = tag, transform = { position = new Vector3(x, 0, z), parent = canvas?.transform } };

	static T UI<T>(string name, Canvas canvas) where T : Component, new() => Make(name, canvas: canvas).AddComponent<T>();

	static void BuildMenu()
	{
		GameObject cam = Make("MenuCamera", tag: "MainCamera");
		// Turned 180° about y, so its Translate moves it with x and z reversed.
		cam.transform.eulerAngles = new Vector3(0, 180, 0);
		Canvas canvas = Make("Canvas").AddComponent<Canvas>();
		cam.AddComponent<CameraScroll>().speedSlider = UI<Slider>("SpeedSlider", canvas);
		MainMenu menu = Make("Menu").AddComponent<MainMenu>();
		menu.instructions = UI<RectTransform>("InstructionsPanel", canvas);
		menu.instructions.gameObject.SetActive(false);
		UI<Button>("Start", canvas).onClick.AddListener(menu.startGame);
		UI<Button>("Instructions", canvas).onClick.AddListener(menu.showInstructionsMethod);
	}

	// Lanterns on the near row, villagers in the middle, zombies on the far row.
	static void BuildMain()
	{
		Material[] mats = { new Material(), new Material() };
		for (int i = 0; i < 36; i++)
		{
			// Row r = i / 6 sits at z = r × 0.866 and odd rows shift 0.5 in x, so neighbours are 1
			// apart; i = 7 gives (1.5, 0, 0.866).
			GameObject tile = Make("Tile", i % 6 + i / 6 % 2 * 0.5f, i / 6 * 0.866f, "tile");
			tile.layer = 9;
			tile.AddComponent<HexTile>().mats = mats;
			tile.AddComponent<MeshRenderer>().material = mats[0];
			tile.AddComponent<Collider>();
		}
		for (int i = 1; i < 3; i++)
		{
			GameObject lantern = Make("Lantern " + i, i * 3 - 2, 0, "Player");
			lantern.AddComponent<Player>().playerName = lantern.name;
			lantern.AddComponent<changeVisablity>();
			Collider light = lantern.AddComponent<Collider>();
			// With a villager collider's default radius of 0.5, the light reaches villagers whose
			// centres are within 2.
			light.radius = 1.5f;
			light.isTrigger = true;
			Make("Zombie " + i, i * 2 - 0.5f, 5 * 0.866f, "Zombie");
		}
		for (int i = 1; i < 4; i++)
		{
			GameObject villager = Make("Villager " + i, i + 0.5f, 3 * 0.866f, "Townie");
			villager.AddComponent<Townie>();
			villager.AddComponent<MeshRenderer>();
			villager.AddComponent<Collider>();
		}
		GameObject cam = Make("MainCamera", 2.5f, 2, "MainCamera");
		cam.transform.position.y = 10;
		cam.AddComponent<Camera>();
		MoveCamera move = cam.AddComponent<MoveCamera>();
		// These are the furthest tile centre: x = 5 + 0.5 and z = 5 × 0.866.
		move.clampMaxHort = 5.5f;
		move.clampMaxVert = 4.33f;
		Make("FollowCamera").AddComponent<SmoothFollow>();

		GameObject manager = Make("GameManager");
		manager.AddComponent<PlayerManager>();
		GuiManager gui = manager.AddComponent<GuiManager>();
		manager.AddComponent<MouseManager>();
		gui.canvas = Make("Canvas").AddComponent<Canvas>();
		foreach (string field in new[] { "health", "moves", "Playername", "MessageText", "lanterns", "Villagers" })
		{
			// Each Text takes the name of the field it fills, so the report prints lines such as
			// "health 3"; a name with no public field makes SetValue throw.
			typeof(GuiManager).GetField(field).SetValue(gui, UI<Text>(field, gui.canvas));
		}
		foreach (string action in new[] { "Move", "Attack", "NextPlayer", "EndTurn" })
		{
			// The foreach variable is fresh on each pass, so each button sends its own name.
			UI<Button>(action, gui.canvas).onClick.AddListener(() => gui.ActionButtonPressed(action));
		}
		gui.Replay = UI<Button>("Replay", gui.canvas);
		gui.Replay.onClick.AddListener(gui.ReplayGame);
	}

	public static string Play(string line)
	{
		// The padding gives missing arguments the value 1, so a bare "wait" runs one frame.
		string[] w = (line + " 1 1").Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float F(int i) => float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture);
		Button button = Find(w[1])?.GetComponent<Button>();
		// This is set on every line, so only a click line clicks; screen x and y become world x
		// and z through Camera.ScreenPointToRay.
		if (Input.clicked = w[0] == "click") Input.mousePosition = new Vector3(F(1), F(2), 0);
		if (w[0] == "slide") Find("SpeedSlider").GetComponent<Slider>().value = F(1);
		if (w[0] == "key") Input.axes[w[1]] = F(2);
		try
		{
			// Only an active, interactable button responds; a listener's exception is printed and
			// the frame still runs.
			if (w[0] == "press" && button?.interactable == true) button.onClick.Invoke();
		}
		catch (Exception e) { Console.WriteLine(e.Message); }
		// A fractional wait is truncated.
		for (int i = w[0] == "wait" ? (int)F(1) : 1; i > 0; i--) Engine.Frame();

		string s = "scene " + SceneManager.active + "\n";
		foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy && g.tag != "tile"))
		{
			string text = g.GetComponent<Text>()?.text;
			// Shows the Text if there is one, else the position, plus " hidden" for a disabled
			// MeshRenderer.
			s += $"  {g.name} {text ?? g.transform.position.ToString()}{(g.GetComponent<MeshRenderer>()?.enabled == false ? " hidden" : "")}\n";
		}
		return s + "  lit:" + string.Concat(GameObject.FindObjectsOfType<HexTile>().Where(t => t.isSelected).Select(t => " " + t.transform.position)) + "\n";
	}
}
