// The player: plays the host's part for the game's scripts. It registers the two scenes, loads "mainmenu3", then runs
// typed commands, one a line, till the input ends: click NAME, tap, wait SECONDS, show.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void RegisterScenes()
	{
		Engine.Register("mainmenu3", MainMenuScene.Make);
		Engine.Register("mainlevel", MainLevelScene.Make);
	}

	public static void Main()
	{
		RegisterScenes();
		Application.LoadLevel("mainmenu3");
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			if (words.Length == 0)
				continue;
			string argument = words.Length > 1 ? words[1] : "";
			if (words[0] == "click")
				Console.WriteLine(Click(argument));
			else if (words[0] == "tap")
			{
				Engine.Tap();
				Engine.Frame();
			}
			else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				Engine.Run(seconds);
			else if (words[0] == "show")
				Console.Write(Show());
			else
				Console.WriteLine("commands: click NAME, tap, wait SECONDS, show");
		}
	}

	/// <summary>Presses the button of that name as its onClick would; one not active in the hierarchy does nothing.</summary>
	public static string Click(string name)
	{
		GameObject button = Engine.Objects.Where(go => go.name == name && go.GetComponent<Button>() != null).OrderBy(go => !go.activeInHierarchy).FirstOrDefault();
		if (button == null)
			return "no button " + name;
		if (!button.activeInHierarchy)
			return name + " is not active";
		button.GetComponent<Button>().onClick.Invoke();
		// A scene that loads is up, its first frame run, before the next command.
		if (Engine.LoadPending())
			Engine.Frame();
		return "clicked " + name;
	}

	public static string Show()
	{
		string text = "scene: " + Application.loadedLevelName + "\n";
		jumping runner = Object.FindObjectOfType<jumping>();
		if (runner != null)
			text += "runner: " + runner.transform.position + "\n";
		foreach (Text label in Object.FindObjectsOfType<Text>())
			text += label.name + ": " + label.text.Replace("\n", " / ") + "\n";
		return text;
	}
}
