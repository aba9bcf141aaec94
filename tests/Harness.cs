using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, on its own PlayerPrefs file, and keeps what it prints.
public static class Game
{
	public static StringWriter Output;

	public static string Start(string prefs = null)
	{
		PlayerPrefs.Path = prefs ?? Path.GetTempFileName();
		Output = new StringWriter();
		Console.SetOut(Output);
		Scene.Load();
		Run("wait 1");
		return PlayerPrefs.Path;
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	public static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// From the menu into a game, until a block is in reach of a hole.
	public static HoleScr PlayUntilLit()
	{
		Run("tap Play", "wait 2.5");
		for (int i = 0; i < 200; i++)
		{
			foreach (HoleScr hole in PlaygroundController.Instance.Holes)
				if (hole.HasUnder) return hole;
			Run("wait 0.05");
		}
		throw new Exception("no hole lit");
	}

	public static void PlayUntilOver()
	{
		for (int i = 0; i < 200 && !PlaygroundController.Instance.gameover; i++)
			Run("wait 0.1");
	}
}
