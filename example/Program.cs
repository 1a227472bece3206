// The example host, the start: it plays Unity's part for the scripts in src/. It builds each scene's
// named objects, attaches the scripts with their Inspector fields, ties each button to the method that
// its OnClick would call, runs frames and feeds clicks and keys read from standard input, one a line:
//   click NAME   click the button NAME
//   back         press Escape
//   press TEXT   press the OnGUI button TEXT, such as ОК
// Usage: dotnet run --project example [width height]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the scene builders and the table of button clicks. Start registers the builders and loads
/// MainMenu; Click, Back and Press each set one input and then call Settle, so every command ends
/// on a screen where nothing is left pending.
/// </summary>
public static class Example
{
	public const string LevelScene = "Level", OtherGamesScene = "OtherGames";
	/// <summary>
	/// Keys[i] pairs with categories[i] by index in CategoriesMenu, so the two arrays must keep the
	/// same length and order. The tests also use Keys as PlayerPrefs keys.
	/// </summary>
	public static readonly string[] Keys = { "Nature", "Emotions", "Cities", "Countries", "Science", "Technics", "Other" };
	static readonly string[] categories = { "Природа", "Эмоции", "Города", "Страны", "Наука", "Техника", "Другое" };
	/// <summary>
	/// Maps a button's name to the delegate its OnClick would call. Canvas clears it, so it only
	/// holds buttons of the scene built last.
	/// </summary>
	static readonly Dictionary<string, Action> clicks = new Dictionary<string, Action>();

	static void Main(string[] args)
	{
		// Any argument count other than exactly two falls back to 720 by 1280; int.Parse throws on
		// text that is not a number.
		Start(args.Length == 2 ? int.Parse(args[0]) : 720, args.Length == 2 ? int.Parse(args[1]) : 1280);
		Report();
		// The loop ends when a script quits or standard input ends, where ReadLine returns null.
		// Report runs after every line, including unknown ones.
		for (string line; !Host.quit && (line = Console.ReadLine()) != null; Report())
		{
			// The limit of two keeps the rest of the line whole, so "press A B" gives the text "A
			// B". An empty line gives one empty word and prints the usage.
			string[] words = line.Trim().Split(' ', 2);
			if (words[0] == "click" && words.Length == 2)
				Click(words[1]);
			else if (words[0] == "back")
				Back();
			else if (words[0] == "press" && words.Length == 2)
				Press(words[1]);
			else
				Console.WriteLine("commands: click NAME, back, press TEXT");
		}
		if (Host.quit)
			Console.WriteLine("the game quit");
	}

	/// <summary>
	/// Register replaces entries of the same name, so Start can be called again, as the tests do.
	/// PlayerPrefs is not touched, so a later Start sees saved progress. LoadScene only marks the
	/// load as pending; Settle's first frame builds MainMenu.
	/// </summary>
	public static void Start(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		Host.quit = false;
		Host.log.Clear();
		Host.Register("MainMenu", MainMenu);
		Host.Register("CategoriesMenu", CategoriesMenu);
		Host.Register("LevelsMenu", LevelsMenu);
		Host.Register(LevelScene, Level);
		Host.Register(OtherGamesScene, OtherGames);
		SceneManager.LoadScene("MainMenu");
		Settle();
	}

	public static void Click(string name)
	{
		// Find only sees active objects, so a hidden button, or one from another scene, is logged
		// as missing and nothing runs.
		GameObject button = GameObject.Find(name);
		if (button == null || !clicks.ContainsKey(name))
		{
			Debug.Log("no button " + name);
			return;
		}
		// The clicked button is set as the selection before the call, as a click would leave it.
		// Each scene load resets it to null.
		EventSystem.current.currentSelectedGameObject = button;
		// An exception in the handler is logged with "NAME OnClick" as its place, and Settle still
		// runs.
		Host.Run(clicks[name], name + " OnClick");
		Settle();
	}

	public static void Back()
	{
		// Frame resets the key after Update and OnGUI, so only the first frame of Settle sees
		// Escape.
		Host.key = KeyCode.Escape;
		Settle();
	}

	public static void Press(string text)
	{
		// Frame resets this after OnGUI, so only the first frame of Settle reports the press.
		Host.button = text;
		Settle();
	}

	// Runs frames until no fade or load is pending, then one more: the screen as it stays.
	public static void Settle()
	{
		// The do loop always runs one frame, so the input is seen even when nothing is pending.
		do
			Host.Frame();
		while (Host.Busy);
		Host.Frame();
	}

	static void Report()
	{
		Console.WriteLine("== " + Host.scene);
		foreach (GameObject o in Host.Objects)
		{
			Transform parent = o.transform.parent;
			// An object two levels down is printed with its parent. For example, the Text under
			// ButtonPlay, which sits under Canvas, prints as "ButtonPlay/Text", while ButtonPlay
			// itself prints bare.
			string name = parent != null && parent.parent != null ? parent.gameObject.name + "/" + o.name : o.name;
			Text text = o.GetComponent<Text>();
			Image image = o.GetComponent<Image>();
			if (text != null)
				Console.WriteLine("Text " + name + " \"" + text.text + "\" " + text.fontSize);
			// A sprite is printed by its Resources path. Otherwise only a colour other than white
			// is printed, so plain images stay silent.
			if (image != null && image.sprite != null)
				Console.WriteLine("Image " + name + " " + image.sprite.name);
			else if (image != null && !image.color.Equals(Color.white))
				Console.WriteLine("Image " + name + " " + image.color);
		}
		foreach (string drawn in Host.drawn)
			Console.WriteLine("GUI " + drawn);
		// Identical log lines are merged in first-seen order; for example, three equal lines print
		// once with " (x3)". The log is then cleared so each report shows only the latest command.
		foreach (IGrouping<string, string> line in Host.log.GroupBy(line => line))
			Console.WriteLine("log " + line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : ""));
		Host.log.Clear();
	}

	static GameObject Add(string name, GameObject parent)
	{
		// The GameObject constructor adds the object to the scene list itself; a null parent
		// leaves it at the root.
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.SetParent(parent.transform);
		return o;
	}

	static GameObject Add<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject o = Add(name, parent);
		o.AddComponent<T>();
		return o;
	}

	static GameObject Canvas(string name)
	{
		// Every builder starts here, so this is where the previous scene's clicks are dropped.
		clicks.Clear();
		return Add<CanvasGroup>(name, null);
	}

	// A button: an Image with a child Text, and the GoToScene that its OnClick calls.
	static GoToScene Button(string name, GameObject canvas, string nameLevel, Func<GoToScene, Action> onClick)
	{
		GameObject button = Add<Image>(name, canvas);
		Add<Text>("Text", button);
		GoToScene goToScene = button.AddComponent<GoToScene>();
		goToScene.NameLevel = nameLevel;
		// The delegate is bound now to this button's GoToScene. A later button with the same name
		// replaces the entry.
		clicks[name] = onClick(goToScene);
		return goToScene;
	}

	static void MainMenu()
	{
		GameObject canvas = Canvas("Canvas");
		canvas.AddComponent<ConfigScore>().ScoreText = Add<Text>("ScoreText", canvas);
		Add<Text>("CaptionGame4Photo", canvas);
		Add<Text>("CaptionGame1Word", canvas);
		Button("ButtonPlay", canvas, "CategoriesMenu", g => g.ChangeScene);
		Button("ButtonOtherGames", canvas, OtherGamesScene, g => g.ChangeScene);
		Button("ButtonExit", canvas, "", g => g.ExitGame);
		canvas.AddComponent<ConfigAd>();
	}

	static void CategoriesMenu()
	{
		GameObject canvas = Canvas("Canvas");
		// The panel sits at the root, not under the canvas, and starts inactive, so Find and
		// Report skip it until it is activated.
		GameObject modalPanel = Add<Image>("modalPanel", null);
		modalPanel.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
		modalPanel.SetActive(false);
		Button("ButtonBack", canvas, "MainMenu", g => g.ChangeScene).Canvas = canvas;
		for (int i = 0; i < Keys.Length; i++)
		{
			GoToScene category = Button("Btn" + Keys[i], canvas, "LevelsMenu", g => g.ChooseCategory);
			category.Category = categories[i];
			category.NameCategory = Keys[i];
			category.modalPanel = modalPanel;
			category.Canvas = canvas;
			// Every category except the first gets a grey Lock child. Locked() in the tests reads
			// the Locks still active.
			if (i > 0)
				Add<Image>("Lock", category.gameObject).GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
		canvas.AddComponent<ConfigCategoryMenu>();
	}

	static void LevelsMenu()
	{
		GameObject canvas = Canvas("Canvas");
		canvas.AddComponent<ConfigCategory>().TextCategory = Add<Text>("TextCategory", canvas);
		// Gives buttons BtnLevel1 to BtnLevel40, each with its number as a string, "1" to "40".
		for (int i = 1; i <= 40; i++)
			Button("BtnLevel" + i, canvas, LevelScene, g => g.ChooseLevel).NumberLevel = i.ToString();
	}

	static void Level()
	{
		// This canvas is named CanvasLevel, unlike the "Canvas" of the other scenes.
		GameObject canvas = Canvas("CanvasLevel");
		ConfigLevel config = canvas.AddComponent<ConfigLevel>();
		config.photo1 = Add<Image>("photo1", canvas);
		config.photo2 = Add<Image>("photo2", canvas);
		config.photo3 = Add<Image>("photo3", canvas);
		config.photo4 = Add<Image>("photo4", canvas);
		Button("ButtonNext", canvas, LevelScene, g => g.ChangeLevel);
		Button("ButtonBack", canvas, "LevelsMenu", g => g.BackFromGame);
	}

	static void OtherGames()
	{
		GameObject canvas = Canvas("Canvas");
		GoToScene firstGame = Button("ButtonFirstGame", canvas, "", g => g.GoToOtherGame);
		// ConfigOtherGames goes on the button's own object, not on the canvas.
		firstGame.gameObject.AddComponent<ConfigOtherGames>();
		// URLName is a private [SerializeField]: only the Inspector sets it.
		typeof(GoToScene).GetField("URLName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(firstGame, "https://example.com/first-game");
		Button("ButtonBack", canvas, "MainMenu", g => g.ChangeScene);
	}
}
