// The start of the game: plays the part of Unity and its scenes (see README.md).
// dotnet run --project host -- [SCENE] [--frames N] [--input FILE] [--seed N] [--show NAME]...
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "MireRel", input = "";
		int frames = Game.DefaultFrames, seed = 1;
		var show = new List<string>();
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--frames": frames = int.Parse(args[++i]); break;
				case "--input": input = File.ReadAllText(args[++i]); break;
				case "--seed": seed = int.Parse(args[++i]); break;
				case "--show": show.Add(args[++i]); break;
				default:
					if (args[i].StartsWith("--")) { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
					scene = args[i]; break;
			}
		}
		Game.Echo = true;
		Game.Start(scene, seed);
		Game.Run(frames, InputScript.Parse(input));
		EngineHost.Quit();
		foreach (string name in show) Console.Write(Game.Show(name));
		return 0;
	}
}
