// Stands in for the Unity engine: the player loop (life-cycle messages, frames, destroys, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal static int frame;
		internal static double time, realtime;
		internal static bool quit, quitSent;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double due)> pendingDestroys = new List<(Object, double)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static string pendingLoad;
		internal static int prefabDepth;
		/// <summary>Components whose Awake waits for the end of the running scene builder (null when none runs).</summary>
		internal static List<Component> deferred;

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && !g.prefab).ToList();
		internal static IEnumerable<GameObject> ActiveSceneObjects() => SceneObjects().Where(g => g.activeInHierarchy);

		internal static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); pendingDestroys.Clear(); coroutines.Clear(); scenes.Clear();
			frame = 0; time = realtime = 0; quit = quitSent = false; pendingLoad = null; prefabDepth = 0; deferred = null;
		}

		// ---- life cycle ----

		/// <summary>A component was just added: defer it inside a scene builder, leave prefabs alone, else wake it.</summary>
		internal static void Added(Component c)
		{
			if (c.gameObject.prefab) return;
			if (deferred != null) { c.pending = true; deferred.Add(c); return; }
			Wake(c);
		}

		/// <summary>Brings a component's messages up to date: Awake once its object is active, then OnEnable/OnDisable
		/// as its object's activity and its enabled flag say.</summary>
		internal static void Wake(Component c)
		{
			GameObject go = c.gameObject;
			if (c.destroyed || go.prefab || c.pending) return;
			bool active = go.activeInHierarchy;
			if (active && !c.awake)
			{
				c.awake = true;
				c.OnEngineAwake();
				Send(c, "Awake");
				active = go.activeInHierarchy;
			}
			bool want = c.awake && !c.destroyed && active && (!(c is Behaviour b) || b.enabled);
			if (want == c.enabledSent || !(c is MonoBehaviour)) { c.enabledSent = want; return; }
			c.enabledSent = want;
			Send(c, want ? "OnEnable" : "OnDisable");
		}

		/// <summary>Runs a scene's build action; Awake/OnEnable of what it makes run after it, in the order added.</summary>
		internal static void Build(Action build)
		{
			var list = deferred = new List<Component>();
			try { build(); }
			finally
			{
				deferred = null;
				foreach (Component c in list) c.pending = false;
				foreach (Component c in list) Wake(c);
			}
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), (MethodInfo method, Type param)[]> methods = new Dictionary<(Type, string), (MethodInfo, Type)[]>();

		static (MethodInfo method, Type param)[] Methods(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			var list = new List<(MethodInfo, Type)>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var ps = m.GetParameters();
					if (m.Name == name && ps.Length <= 1 && !m.IsGenericMethodDefinition) list.Add((m, ps.Length == 0 ? null : ps[0].ParameterType));
				}
			return methods[(type, name)] = list.ToArray();
		}

		/// <summary>Calls the component's method of that name (public or private, inherited too) with the argument, or
		/// without it if the method takes none. An exception is logged and swallowed. False when there is no such method.</summary>
		internal static bool Send(Component c, string name, object arg = null, bool hasArg = false)
		{
			if (!(c is MonoBehaviour)) return false;
			var ms = Methods(c.GetType(), name);
			if (ms.Length == 0) return false;
			var (m, param) = ms.FirstOrDefault(x => (x.param != null) == hasArg);
			if (m == null) (m, param) = ms[0];
			object[] args = param == null ? null : new[] { hasArg ? arg : param.IsValueType ? Activator.CreateInstance(param) : null };
			try
			{
				object result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (result is IEnumerator routine && !c.destroyed) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			catch (Exception e) { LogException(e); }
			return true;
		}

		internal static void SendMessage(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.components.ToList())
				if (!c.destroyed) received |= Send(c, name, arg, hasArg);
			if (!received && options == SendMessageOptions.RequireReceiver)
				EngineHost.LogError($"SendMessage {name} has no receiver!");
		}

		/// <summary>Sends to every awake component of an active object (physics and particle messages).</summary>
		internal static void Broadcast(GameObject go, string name, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList())
				if (c.awake && !c.destroyed) Send(c, name, arg, true);
		}

		internal static void LogException(Exception e)
		{
			EngineHost.Output($"frame {frame}: exception: {e.GetType().Name}: {e.Message}");
			foreach (string line in (e.StackTrace ?? "").Split('\n').TakeWhile(l => !l.Contains("System.Reflection.") && !l.Contains(" InvokeStub_")).Where(l => l.Trim() != ""))
				EngineHost.Output("  " + line.Trim());
		}

		static Dictionary<string, Type> componentTypes;

		internal static Type FindComponentType(string name)
		{
			for (int pass = 0; pass < 2; pass++)
			{
				if (componentTypes == null || pass == 1)
				{
					componentTypes = new Dictionary<string, Type>();
					foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type[] types;
						try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
						foreach (Type t in types)
							if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !componentTypes.ContainsKey(t.Name)) componentTypes[t.Name] = t;
					}
				}
				if (componentTypes.TryGetValue(name, out Type found)) return found;
			}
			return null;
		}

		// ---- destroying ----

		/// <summary>Destroys at once, sending OnDisable then OnDestroy; a game object takes its children with it.</summary>
		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o) || o is Transform) return;
			if (o is Component comp)
			{
				Disable(comp);
				if (comp.awake) Send(comp, "OnDestroy");
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			if (!(o is GameObject go)) { o.destroyed = true; return; }
			var all = go.transform.Subtree(true).Select(t => t.gameObject).ToList();
			var comps = all.SelectMany(g => g.components).ToList();
			foreach (Component c in comps) Disable(c);
			foreach (Component c in comps) if (c.awake && !c.destroyed) Send(c, "OnDestroy");
			foreach (GameObject g in all) g.destroyed = true;
			foreach (Component c in comps) c.destroyed = true;
			go.transform.Detach();
		}

		static void Disable(Component c)
		{
			if (!c.enabledSent || c.destroyed) return;
			c.enabledSent = false;
			Send(c, "OnDisable");
		}

		// ---- scenes ----

		internal static void LoadScene(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0)
			{
				EngineHost.LogError($"Level '{name}' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			objects.RemoveAll(g => g.destroyed);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			EngineHost.Output($"frame {frame}: loaded scene {name} (index {index})");
			Build(scenes[index].build);
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.components.ToList())
					if (c.awake && !c.destroyed) Send(c, "OnLevelWasLoaded", index, true);
		}

		// ---- the frame ----

		/// <summary>The behaviours that are awake, enabled and on active scene objects (started or not yet).</summary>
		static List<MonoBehaviour> Live(bool started) =>
			SceneObjects().SelectMany(g => g.components)
				.OfType<MonoBehaviour>().Where(m => m.enabledSent && m.started == started && !m.destroyed).ToList();

		static void Call(string message)
		{
			foreach (MonoBehaviour m in Live(true))
				if (m.enabledSent && !m.destroyed) Send(m, message);
		}

		/// <summary>One frame. Frames count from 0 (the frame a starting scene loads in) and the counter moves on at the
		/// end of the frame, so EngineHost.Frame between Steps is the number of the frame the next Step runs.</summary>
		internal static void Step()
		{
			time += Time.deltaTime;
			realtime += 0.02;
			Input.NextFrame();
			if (Input.FocusChanged) SendAll("OnApplicationFocus", Input.Focused);
			foreach (MonoBehaviour m in Live(false))
			{
				if (!m.enabledSent || m.destroyed || m.started) continue;
				m.started = true;
				Send(m, "Start");
			}
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Call("Update");
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (co.Ready) co.Advance();
			}
			coroutines.RemoveAll(co => co.done);
			Call("LateUpdate");
			Call("OnGUI");
			EndOfFrame();
			frame++;
		}

		static void EndOfFrame()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				var due = pendingDestroys.Where(p => p.due <= time + 1e-6).ToList();
				if (due.Count == 0) break;
				pendingDestroys.RemoveAll(p => p.due <= time + 1e-6);
				foreach (var p in due) DestroyNow(p.obj);
			}
			pendingDestroys.RemoveAll(p => p.obj.destroyed);
			objects.RemoveAll(g => g.destroyed);
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
			}
			if (quit) Quit();
		}

		/// <summary>OnApplicationQuit to every live behaviour, once.</summary>
		internal static void Quit()
		{
			quit = true;
			if (quitSent) return;
			quitSent = true;
			SendAll("OnApplicationQuit");
		}

		static void SendAll(string message, object arg = null)
		{
			foreach (MonoBehaviour m in Live(true).Concat(Live(false))) Send(m, message, arg, arg != null);
		}
	}
}
