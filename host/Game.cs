// The host's player loop: sets the engine up with the project's settings, the scenes and the prefabs,
// feeds it the input script frame by frame, and prints what it prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

public static class Game
{
	public const int DefaultFrames = 3000;

	/// <summary>The project's layer table (the names and numbers the scripts use).</summary>
	static readonly Dictionary<int, string> LayerTable = new Dictionary<int, string>
	{
		{0, "Default"}, {1, "TransparentFX"}, {2, "Ignore Raycast"}, {4, "Water"}, {5, "UI"}, {8, "Wall"}, {10, "Ground"},
		{11, "Bullet1"}, {12, "Bullet2"}, {13, "Bullet3"}, {14, "Bullet4"},
		{16, "P1HUD"}, {17, "P2HUD"}, {18, "P3HUD"}, {19, "P4HUD"},
		{25, "P1Body"}, {26, "P2Body"}, {27, "P3Body"}, {28, "P4Body"}, {29, "Explosion"},
	};

	/// <summary>Every line the run printed.</summary>
	public static readonly List<string> Lines = new List<string>();

	/// <summary>Whether the lines also go to standard output (the start sets it).</summary>
	public static bool Echo;

	public static void Start(string scene, int seed = 1)
	{
		EngineHost.Reset(seed);
		ResetStatics();
		Lines.Clear();
		EngineHost.Output = line => { Lines.Add(line); if (Echo) Console.WriteLine(line); };
		for (int i = 0; i < 32; i++) EngineHost.Layers[i] = LayerTable.TryGetValue(i, out var n) ? n : "";
		// The collision matrix: bullets pass through bullets (the Colliding upgrade, BulletsCollide, turns that off).
		for (int i = 11; i <= 14; i++) for (int j = i; j <= 14; j++) Physics.IgnoreLayerCollision(i, j);
		EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "BuildABot-data");
		EngineHost.JoystickNames = new[] { "Pad 1", "Pad 2", "Pad 3", "Pad 4" };
		Scenes.Register();
		Prefabs.Register();
		EngineHost.LoadScene(scene);
	}

	/// <summary>A run starts as a fresh program does: the game's static fields back to their defaults and initializers.</summary>
	static void ResetStatics()
	{
		foreach (Type type in typeof(RoundTimer).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition) continue;
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// Invoking the initializer through reflection doesn't run it again (the runtime runs it once); a call from IL does.
			if (type.TypeInitializer == null) continue;
			var init = new DynamicMethod("", null, Type.EmptyTypes, type.Module, true);
			var il = init.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			init.Invoke(null, null);
		}
	}

	/// <summary>Runs up to the given number of frames, or until Application.Quit.</summary>
	public static void Run(int frames, InputScript input = null)
	{
		for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
		{
			EngineHost.SetInput(input == null ? new Dictionary<string, float>() : input.At(EngineHost.Frame));
			EngineHost.Step();
		}
		if (EngineHost.QuitRequested) EngineHost.Output("frame " + (EngineHost.Frame - 1) + ": quit");
	}

	/// <summary>The named object's components with their public fields and texts, as an inspector shows them.</summary>
	public static string Show(string name)
	{
		var go = EngineHost.SceneObjects().FirstOrDefault(o => o.name == name);
		var sb = new StringBuilder();
		if (go == null) return "show " + name + ": no such object\n";
		sb.AppendLine("show " + name + " (active " + go.activeSelf + ", tag " + go.tag + ", layer " + go.layer + ")");
		foreach (Component c in go.GetComponents<Component>())
		{
			sb.AppendLine("  " + c.GetType().Name);
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				sb.AppendLine("    " + f.Name + " = " + Describe(f.GetValue(c)));
			foreach (var p in new[] { "text", "enabled", "position", "isPlaying" })
			{
				var prop = c.GetType().GetProperty(p);
				if (prop != null && c.GetType().GetField(p) == null) sb.AppendLine("    " + p + " = " + Describe(prop.GetValue(c)));
			}
		}
		foreach (Transform child in go.transform)
			sb.AppendLine("  child " + child.name + " (active " + child.gameObject.activeSelf + ")");
		return sb.ToString();
	}

	static string Describe(object v) => Describe(v, true);

	/// <summary>A value as the inspector shows it; a nested [Serializable] class with its public fields, one level deep.</summary>
	static string Describe(object v, bool open)
	{
		if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
		if (v is string s) return "\"" + s + "\"";
		if (v is System.Collections.IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Describe)) + "]";
		if (open && v != null && v.GetType().IsClass && v.GetType().IsDefined(typeof(SerializableAttribute), false))
			return "{" + string.Join(", ", v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " = " + Describe(f.GetValue(v), false))) + "}";
		return v == null ? "null" : v.ToString();
	}
}

/// <summary>The input file: one line an event, FRAME[-LAST] NAME[=VALUE]; held from FRAME to LAST.</summary>
public class InputScript
{
	readonly List<(int first, int last, string name, float value)> events = new List<(int, int, string, float)>();

	public static InputScript Parse(string text)
	{
		var script = new InputScript();
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			string[] parts = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length < 2) throw new FormatException("input line without a name: " + line);
			string[] span = parts[0].Split('-');
			string[] nv = parts[1].Trim().Split('=');
			int first = int.Parse(span[0]);
			script.events.Add((first, span.Length > 1 ? int.Parse(span[1]) : first, nv[0],
				nv.Length > 1 ? float.Parse(nv[1], System.Globalization.CultureInfo.InvariantCulture) : 1f));
		}
		return script;
	}

	public Dictionary<string, float> At(int frame)
	{
		var held = new Dictionary<string, float>(StringComparer.OrdinalIgnoreCase);
		foreach (var e in events)
			if (frame >= e.first && frame <= e.last) held[e.name] = e.value;
		return held;
	}
}
