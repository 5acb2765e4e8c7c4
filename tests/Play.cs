// Runs the game as the start does: the host's own scenes and prefabs, driven by an input script.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>Starts the scene, runs the frames with the input script, and returns what the run printed.</summary>
	public static List<string> Run(string scene, string input, int frames, int seed = 1)
	{
		Game.Start(scene, seed);
		Game.Run(frames, InputScript.Parse(input));
		return Game.Lines.ToList();
	}

	/// <summary>The live scene object of that name.</summary>
	public static GameObject Find(string name)
	{
		return EngineHost.SceneObjects().FirstOrDefault(o => o.name == name);
	}
}
