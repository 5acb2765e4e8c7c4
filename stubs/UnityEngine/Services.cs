// Stands in for the Unity engine: time, input, random numbers, screen, application, logging, resources and layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>A fixed 0.02 s step, scaled.</summary>
		public static float deltaTime => 0.02f * timeScale;
		public static float time => (float)Runtime.time;
		public static float realtimeSinceStartup => (float)Runtime.realtime;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		ScrollLock = 302, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2
	}

	/// <summary>Reads what the host says is held: button, axis and key names (case-insensitive) with their values.</summary>
	public static class Input
	{
		static Dictionary<string, float> next = New(), held = New(), before = New();
		static Dictionary<string, float> New(IDictionary<string, float> from = null) =>
			from == null ? new Dictionary<string, float>(StringComparer.OrdinalIgnoreCase) : new Dictionary<string, float>(from, StringComparer.OrdinalIgnoreCase);

		internal static void Set(IDictionary<string, float> now) => next = New(now);
		internal static void NextFrame() { before = held; held = New(next); }
		internal static void Reset() { next = New(); held = New(); before = New(); }

		static bool Held(string name) => name != null && held.ContainsKey(name);
		/// <summary>The host's input name "Unfocused", held while the program has lost focus.</summary>
		internal static bool FocusChanged => Held("Unfocused") != before.ContainsKey("Unfocused");
		internal static bool Focused => !Held("Unfocused");
		static bool Down(string name) => Held(name) && !before.ContainsKey(name);

		/// <summary>A Unity key name ("space", "h", "1", "up", "left ctrl", "enter") as a KeyCode name.</summary>
		static string KeyName(string key)
		{
			string k = key.Trim().ToLowerInvariant();
			if (k.Length == 1 && char.IsDigit(k[0])) return "Alpha" + k;
			switch (k)
			{
				case "up": case "down": case "left": case "right": return k + "Arrow";
				case "enter": return "KeypadEnter";
				case "escape": case "esc": return "Escape";
			}
			return k.Replace("ctrl", "control").Replace(" ", "");
		}

		public static float GetAxis(string axisName) => axisName != null && held.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetButton(string buttonName) => Held(buttonName);
		public static bool GetButtonDown(string buttonName) => Down(buttonName);
		public static bool GetKey(KeyCode key) => Held(key.ToString());
		public static bool GetKeyDown(KeyCode key) => Down(key.ToString());
		public static bool GetKeyDown(string name) => name != null && (Down(name) || Down(KeyName(name)));
		/// <summary>Reads the names Mouse0, Mouse1, Mouse2.</summary>
		public static bool GetMouseButtonDown(int button) => Down("Mouse" + button);
		public static string[] GetJoystickNames() => (string[])EngineHost.JoystickNames.Clone();
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random(0);
		/// <summary>Between 0 and 1, both included.</summary>
		public static float value => (float)(rng.Next() / (double)(int.MaxValue - 1));
		/// <summary>Between min and max, both included.</summary>
		public static float Range(float min, float max) => min + (max - min) * value;
		/// <summary>From min up to but not including max.</summary>
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
	}

	public static class Screen
	{
		public static int width => EngineHost.ScreenWidth;
		public static int height => EngineHost.ScreenHeight;
		public static bool fullScreen;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static string dataPath => EngineHost.DataPath;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) => Runtime.pendingLoad = name;
		public static void Quit() => Runtime.quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Output($"frame {Runtime.frame}: {message ?? "Null"}");
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName) =>
			string.IsNullOrEmpty(layerName) ? -1 : Array.FindIndex(EngineHost.Layers, l => l == layerName);
		public static string LayerToName(int layer) =>
			layer >= 0 && layer < EngineHost.Layers.Length ? EngineHost.Layers[layer] ?? "" : "";
	}

	/// <summary>Gives what the host registered under a path, else a blank placeholder of the asked type named after the
	/// path (missing art). Placeholders are kept per path and type.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Func<GameObject>> prefabMakers = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, Func<Object>> assetMakers = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		internal static void Reset() { prefabMakers.Clear(); assetMakers.Clear(); loaded.Clear(); }

		public static Object Load(string path) => Load(path, null);
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		static Object Load(string path, Type type)
		{
			if (assetMakers.ContainsKey(path))
			{
				Object asset = Cached(path, typeof(Object), () => assetMakers[path]());
				if (type == null || type.IsInstanceOfType(asset)) return asset;
			}
			if (prefabMakers.ContainsKey(path) && (type == null || type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type)))
			{
				var prefab = (GameObject)Cached(path, typeof(GameObject), () => Prefab(prefabMakers[path]));
				return type == null || !typeof(Component).IsAssignableFrom(type) ? prefab : prefab.GetComponent(type);
			}
			if (type != null && typeof(Component).IsAssignableFrom(type)) return null;
			Type make = type == null || type == typeof(Object) ? typeof(GameObject) : type == typeof(Texture) ? typeof(Texture2D) : type;
			return Cached(path, make, () =>
			{
				if (make == typeof(GameObject)) return Prefab(() => new GameObject(path));
				var placeholder = (Object)Activator.CreateInstance(make, true);
				placeholder.name = path;
				return placeholder;
			});
		}

		static Object Cached(string path, Type type, Func<Object> make)
		{
			if (loaded.TryGetValue((path, type), out Object o) && !Object.IsNull(o)) return o;
			return loaded[(path, type)] = make();
		}

		/// <summary>Runs a make function with everything it creates kept out of the scene.</summary>
		internal static GameObject Prefab(Func<GameObject> make)
		{
			Runtime.prefabDepth++;
			try { return make(); } finally { Runtime.prefabDepth--; }
		}
	}
}
