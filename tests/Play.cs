using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's game with its own preferences file and reads what it prints.
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		Game.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
		Assert.DoesNotContain("error in", output.ToString());
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Game.Do(command);
	}

	// What was printed since the last call.
	protected string Said()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected string Show(string name)
	{
		Said();
		Do("show " + name);
		return Said();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Of<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

	// From the splash to the animal selection, with the buttons enabled.
	protected void ToSelection()
	{
		Do("wait 2.1", "click btn_play", "wait 5.1");
	}

	// Into GamePlay through the menus: the animal after `nexts` clicks on next, then the level's button.
	protected void Hunt(int nexts = 0, string level = "btn_level_one")
	{
		ToSelection();
		for (int i = 0; i < nexts; i++) Do("click btn_next", "wait 5.1");
		Do("click btn_select", "click " + level, "wait 1");
	}
}
