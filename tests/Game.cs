using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start program does, keeping what it prints.
/// </summary>
public static class Game
{
	public static StringWriter output;

	public static void start()
	{
		output = new StringWriter();
		Console.SetOut(output);
		Program.start();
	}

	public static void run(params string[] commands)
	{
		foreach(string command in commands)
		{
			Program.run(command);
		}
	}

	/// <summary>
	/// Past the intro, a click on the dog's button in the Menu, then the Level's first frame.
	/// </summary>
	public static void startMatch(Dog.dogTypes dogType)
	{
		start();
		run("click 800 680", "click " + Screen.width * ((int)dogType + 1) / 5 + " 384", "wait 0.02");
	}

	public static GameObject find(string name)
	{
		return Player.objects.FirstOrDefault(item => item.name == name);
	}

	/// <summary>
	/// The names of the object's active children: the sprites it shows.
	/// </summary>
	public static string shown(string name)
	{
		return string.Join(", ", Player.objects.Where(child => child.activeSelf && child.transform.parent == find(name).transform).Select(child => child.name));
	}

	public static Dog dog { get { return find("DogBall").GetComponent<Dog>(); } }

	/// <summary>
	/// Runs frames until the condition holds, at most the given seconds.
	/// </summary>
	public static void waitFor(Func<bool> condition, float seconds = 5f)
	{
		for(int frame = 0; !condition(); frame++)
		{
			Assert.True(frame < seconds / Time.deltaTime, "timed out");
			run("wait 0.02");
		}
	}

	/// <summary>
	/// Puts the dog still above the sofa and runs until that sofa has touched it.
	/// </summary>
	public static void dropOn(string sofaName)
	{
		dog.transform.position = new Vector3(find(sofaName).transform.position.x, 2f, 0f);
		dog.rigidbody.velocity = Vector3.zero;
		waitFor(() => shown(sofaName).Contains("Attack"));
	}
}
