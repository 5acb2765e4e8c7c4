// Stands in for the Unity engine: the few calls the host (host/) makes to drive the stand-in.
// This is not part of Unity's API; it plays the part of the player loop and the build settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Where every printed line goes (Debug.Log, print, scene loads, errors, exceptions).</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>The project's layer table: names by number, 0 to 31.</summary>
		public static string[] Layers = new string[32];

		/// <summary>Screen.width and Screen.height.</summary>
		public static int ScreenWidth = 1280, ScreenHeight = 720;

		/// <summary>Application.dataPath.</summary>
		public static string DataPath = ".";

		/// <summary>The pads Input.GetJoystickNames lists.</summary>
		public static string[] JoystickNames = new string[0];

		/// <summary>Frames run since Reset: 0 until the first Step ends, so it is also the number of the frame the next
		/// Step runs (the N of its "frame N:" lines).</summary>
		public static int Frame => Runtime.frame;

		/// <summary>True once Application.Quit was called.</summary>
		public static bool QuitRequested => Runtime.quit;

		/// <summary>A new world: every object gone (kept and prefab ones too, with no messages sent), frame and time 0,
		/// time scale 1, input and Physics ignore tables cleared, Random seeded, Screen/AudioListener/GUI statics back to
		/// their defaults, the scene list and the prefab and asset registries emptied. Layers and the screen size stay.</summary>
		public static void Reset(int seed)
		{
			Runtime.Reset();
			Resources.Reset();
			Physics.Reset();
			Input.Reset();
			Random.rng = new System.Random(seed);
			Time.timeScale = 1;
			Screen.fullScreen = false;
			Screen.showCursor = true;
			AudioListener.volume = 1;
			GUI.skin = new GUISkin();
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
		}

		/// <summary>Adds a scene to the build list; its build index is its place in the order of registration.</summary>
		public static void RegisterScene(string name, Action build) => Runtime.scenes.Add((name, build));

		/// <summary>Registers what Resources.Load(path) returns; make runs once, on the first Load. What it makes is a
		/// prefab: outside the scene (Find doesn't see it, nothing runs on it); Instantiate makes the live copy.</summary>
		public static void RegisterPrefab(string path, Func<GameObject> make) => Resources.prefabMakers[path] = make;

		/// <summary>Loads a scene at once, as Application.LoadLevel does at the end of a frame.</summary>
		public static void LoadScene(string name) => Runtime.LoadScene(name);

		/// <summary>What is held from the next Step on (until the next SetInput): input button, axis or KeyCode names
		/// (case-insensitive) with their values (1 for a button or key).</summary>
		public static void SetInput(IDictionary<string, float> held) => Input.Set(held);

		/// <summary>Ends the run as closing the program would: OnApplicationQuit to every behaviour, once.</summary>
		public static void Quit() => Runtime.Quit();

		/// <summary>Runs one frame.</summary>
		public static void Step() => Runtime.Step();

		/// <summary>Prints an error line the way the engine prints its own.</summary>
		public static void LogError(string message) => Output($"frame {Runtime.frame}: error: {message}");

		/// <summary>Every object of the scene, active or not (prefabs left out).</summary>
		public static IEnumerable<GameObject> SceneObjects() => Runtime.SceneObjects();

		/// <summary>Registers a non-GameObject asset (a PhysicMaterial, an AudioClip, ...) that
		/// Resources.Load(path) returns, made once on the first load; scripts that cast the untyped Load need it.</summary>
		public static void RegisterAsset(string path, Func<Object> make) => Resources.assetMakers[path] = make;
	}
}
