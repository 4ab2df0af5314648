using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: it holds the game's four scenes, as Unity's scene files would, and runs the engine
/// stand-in's player on commands typed on standard input, starting at the Intro.
/// </summary>
public static class Program
{
	public static void Main()
	{
		start();

		string command;
		while((command = Console.ReadLine()) != null)
		{
			run(command);
		}
	}

	public static void start()
	{
		Player.Open(buildScene, "Intro");
	}

	/// <summary>
	/// Which objects carry which script in each scene.
	/// </summary>
	private static void buildScene(string sceneName)
	{
		switch(sceneName)
		{
		case "Intro":
			GameObject video = new GameObject("Video");
			video.AddComponent<Renderer>().material.mainTexture = new MovieTexture("IntroMovie", 3f, new AudioClip("IntroMovie"));

			// The scene sets the controller's video before it wakes.
			GameObject intro = new GameObject("Intro");
			intro.SetActive(false);
			intro.AddComponent<AudioSource>();
			intro.AddComponent<IntroController>()._video = video;
			intro.SetActive(true);
			break;

		case "Menu":
			new GameObject("Menu").AddComponent<MenuGUI>();
			break;

		case "Level":
			new GameObject("Level").AddComponent<Level>();
			break;

		case "GameOver":
			new GameObject("GameOver").AddComponent<GameOverGUI>();
			break;
		}
	}

	/// <summary>
	/// wait S, hold KEY[,KEY...] S, click X Y or show.
	/// </summary>
	public static void run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);

		switch(words.FirstOrDefault())
		{
		case "wait":
			runFrames(new KeyCode[0], words[1]);
			break;

		case "hold":
			runFrames(words[1].Split(',').Select(Enum.Parse<KeyCode>).ToArray(), words[2]);
			break;

		case "click":
			Player.Frame(new KeyCode[0], new Vector2(number(words[1]), number(words[2])));
			break;

		case "show":
			show();
			break;

		default:
			Console.WriteLine("commands: wait S, hold KEY[,KEY...] S, click X Y, show");
			break;
		}
	}

	private static void runFrames(KeyCode[] keys, string seconds)
	{
		for(int frame = (int)Math.Round(number(seconds) / Time.deltaTime); frame > 0; frame--)
		{
			Player.Frame(keys, null);
		}
	}

	private static float number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// What the scene draws, then each active object at the root: its name, x, y and active children.
	/// </summary>
	private static void show()
	{
		Player.DrawGUI();
		foreach(string drawing in Player.drawn)
		{
			Console.WriteLine(drawing);
		}

		foreach(GameObject item in Player.objects.Where(item => item.activeSelf && item.transform.parent == null))
		{
			string children = string.Join(", ", Player.objects.Where(child => child.activeSelf && child.transform.parent == item.transform).Select(child => child.name));
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "object {0} {1:0.##} {2:0.##} [{3}]", item.name, item.transform.position.x, item.transform.position.y, children));
		}
	}
}
