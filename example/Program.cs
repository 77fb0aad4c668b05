using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the game from the Welcome scene: reads typed commands until quit, end of input, or the game
/// quits. With a file name, the saved prefs are read from that file first and written back to it at the
/// end, as a device keeps them between runs: one a line, "int KEY VALUE" or "float KEY VALUE".
/// </summary>
public static class Program
{
	public static void Main(params string[] args)
	{
		Scenes.Register();
		Host.Reset(Environment.TickCount);
		string file = args.Length > 0 ? args[0] : null;
		if (file != null && File.Exists(file)) Load(file);
		Console.WriteLine(Game.Help);
		Host.Load("Welcome");
		Host.Step();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string said = Game.Run(line);
			if (said.Length > 0) Console.WriteLine(said);
		}
		if (file != null) Save(file);
	}

	static void Load(string file)
	{
		foreach (string line in File.ReadAllLines(file))
		{
			string[] w = line.Split(' ');
			if (w[0] == "int") PlayerPrefs.SetInt(w[1], int.Parse(w[2], CultureInfo.InvariantCulture));
			else if (w[0] == "float") PlayerPrefs.SetFloat(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
		}
	}

	static void Save(string file)
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, object> p in Host.Prefs())
			lines.Add((p.Value is int ? "int " : "float ") + p.Key + " " + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture));
		File.WriteAllLines(file, lines);
	}
}
