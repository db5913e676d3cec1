using System;
using UnityEngine;

// Starts the game on its first scene and reads commands from standard input, one a line.
public static class Program
{
	public static void Main()
	{
		Game.Start();
		string line;
		while (!EngineLoop.quit && (line = Console.ReadLine()) != null)
		{
			try { Game.Do(line); }
			catch (Exception e) { Console.WriteLine("bad command: " + line + " (" + e.Message + ")"); }
		}
	}
}
