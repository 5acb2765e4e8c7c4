// Runs the game as the start does: the host's own scenes and prefabs, driven by an input script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>The frame CharacterSetup loads in on the program's way to it: the run starts at MainMenu, player 1
	/// chooses Play at frame 2 (the menu zooms for LoadLevelDelay and loads Intro at 253), Start1 skips the intro at 258.</summary>
	public const int SetUp = 258;

	/// <summary>The frame the arena loads in after the plain Join: 32 frames after the set-up's load.</summary>
	public const int Arena = SetUp + 32;

	static readonly string[] Slots = { "Head", "Arm", "Legs", "Back", "Gun", "Chest" };

	static InputScript script;
	static int origin;

	/// <summary>Starts the scene, runs the frames with the input script, and returns what the run printed.</summary>
	public static List<string> Run(string scene, string input, int frames, int seed = 1)
	{
		Start(scene, seed);
		Game.Run(frames, InputScript.Parse(input));
		return Game.Lines.ToList();
	}

	/// <summary>Game.Start, with a data folder of the run's own: the match report (DebugScript) is named by the
	/// second it starts in, and runs here start many in a second.</summary>
	static void Start(string scene, int seed)
	{
		Game.Start(scene, seed);
		EngineHost.DataPath = Directory.CreateTempSubdirectory("BuildABot").FullName;
	}

	/// <summary>The live scene object of that name.</summary>
	public static GameObject Find(string name)
	{
		return EngineHost.SceneObjects().FirstOrDefault(o => o.name == name);
	}

	/// <summary>The input from MainMenu to CharacterSetup, Play chosen at the frame (CharacterSetup loads 256 frames
	/// later), then the set-up's input, its frames counted from the set-up's load.</summary>
	public static string ToSetUp(string setUp, int play = 2)
	{
		return $"{play} A1\n{play + 256} Start1\n" + Shift(setUp, play + 256);
	}

	/// <summary>The set-up's input of a match, its frames counted from the set-up's load: players 1 and 2 join (keys 1
	/// and 2) 4 frames after it, open each chosen slot of their robot ("Gun=1": the spots stand Head Arm / Legs Back /
	/// Gun Chest, two to a row), go down the list to the part, close it and ready up; player 1's Start loads the arena
	/// (32 frames after the set-up with no parts chosen); then the arena's input, its frames counted from the arena's load.</summary>
	public static string Join(string arena, string p1 = "", string p2 = "")
	{
		return Build(arena, p1, p2).input;
	}

	static (string input, int load) Build(string arena, string p1, string p2)
	{
		var input = new StringBuilder();
		int load = 0;
		for (int p = 1; p <= 2; p++)
		{
			int t = 17, at = 0;
			input.Append($"4 Alpha{p}\n");
			foreach (string[] pick in (p == 1 ? p1 : p2).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split('=')))
			{
				int spot = Array.IndexOf(Slots, pick[0]);
				for (; at / 2 != spot / 2; at += at < spot ? 2 : -2, t += 13) input.Append($"{t} Vertical{p}={(at < spot ? -1 : 1)}\n");
				for (; at != spot; at += spot - at, t += 13) input.Append($"{t} Horizontal{p}={spot - at}\n");
				input.Append($"{t} A{p}\n");
				for (int i = 0; i < int.Parse(pick[1]); i++) input.Append($"{t += 2} Vertical{p}=-1\n");
				input.Append($"{t += 2} A{p}\n");
				t += 2;
			}
			input.Append($"{t} Start{p}\n");
			load = Math.Max(load, t + 15);
		}
		input.Append($"{load} Start1\n");
		return (input + Shift(arena, load), load);
	}

	/// <summary>The input's lines with their frames moved on by the frames.</summary>
	public static string Shift(string input, int by)
	{
		return string.Concat(input.Split('\n').Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#")).Select(line =>
			string.Join("-", line.Split(' ', 2)[0].Split('-').Select(f => int.Parse(f) + by)) + " " + line.Split(' ', 2)[1] + "\n"));
	}

	/// <summary>Starts a run at MainMenu, with the menu's own input (if any), that goes to the set-up and runs its input
	/// (frames counted from its load); Until then counts from the set-up's load.</summary>
	public static void StartSetUp(string setUp, string menu = "", int seed = 1)
	{
		Start("MainMenu", seed);
		script = InputScript.Parse(menu + "\n" + ToSetUp(setUp));
		origin = SetUp;
	}

	/// <summary>Starts a run at MainMenu that goes to a match (Join) and runs the arena's input; Until then counts from
	/// the arena's load.</summary>
	public static void StartMatch(string arena, string p1 = "", string p2 = "", string menu = "", int seed = 1)
	{
		var (input, load) = Build(arena, p1, p2);
		StartSetUp(input, menu, seed);
		origin = SetUp + load;
	}

	/// <summary>StartMatch, then runs through the frame that many frames after the arena's load; returns the lines.</summary>
	public static List<string> Match(string arena, int frame, string p1 = "", string p2 = "", string menu = "", int seed = 1)
	{
		StartMatch(arena, p1, p2, menu, seed);
		return Until(frame);
	}

	/// <summary>Runs on, with the run's input, through the frame that many frames after the load it counts from (before
	/// it if negative); returns every line the run printed.</summary>
	public static List<string> Until(int frame)
	{
		Game.Run(origin + frame + 1 - EngineHost.Frame, script);
		return Game.Lines.ToList();
	}

	/// <summary>The frame that many frames after the load the run counts from (for the "frame N:" lines).</summary>
	public static int At(int frame) => origin + frame;
}
