using System;
using UnityEngine;

/// <summary>
/// Plays the game from the Welcome scene: reads typed commands until quit, end of input, or the game
/// quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Reset(Environment.TickCount);
		Console.WriteLine(Game.Help);
		Host.Load("Welcome");
		Host.Step();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string said = Game.Run(line);
			if (said.Length > 0) Console.WriteLine(said);
		}
	}
}
