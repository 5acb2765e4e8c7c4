// Stands in for the Unity engine: objects, game objects, components, behaviours and the attributes scripts wear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The base of everything the engine owns. A destroyed object compares equal to null and tests false
	/// ("fake null"), as in Unity.</summary>
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// Only reference equality counts here. Unity's Equals works the same way as ==, so a
		/// destroyed object's Equals(null) gives true there but false in this stub.
		/// </summary>
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => id;
		internal static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public override string ToString() => $"{name} ({GetType().FullName})";
		internal Object MemberwiseCloneObject() { var o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }

		/// <summary>Destroys the object at the end of this frame.</summary>
		public static void Destroy(Object obj) => Destroy(obj, 0f);
		/// <summary>Destroys the object once t seconds of scaled time have passed (at the end of that frame).</summary>
		public static void Destroy(Object obj, float t) { if (!IsAsset(obj)) Runtime.pendingDestroys.Add((obj, Runtime.time + Math.Max(t, 0))); }
		public static void DestroyImmediate(Object obj) { if (!IsAsset(obj)) Runtime.DestroyNow(obj); }
		/// <summary>Null, or a prefab (which Unity refuses to destroy, with an error; a prefab's make function may).</summary>
		static bool IsAsset(Object obj)
		{
			if (IsNull(obj)) return true;
			if (Runtime.prefabDepth > 0 || !((obj as GameObject ?? (obj as Component)?.gameObject)?.prefab ?? false)) return false;
			EngineHost.LogError("Destroying assets is not permitted to avoid data loss.");
			return true;
		}
		/// <summary>Keeps the object's root across scene loads.</summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (!IsNull(go)) go.transform.root.gameObject.kept = true;
		}
		public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, position, rotation);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, kept, selfActive = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			prefab = Runtime.prefabDepth > 0;
			Runtime.objects.Add(this);
			Attach(typeof(Transform));
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Activating runs the pending Awake/OnEnable of the objects that become active; deactivating sends OnDisable.</summary>
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			foreach (Component c in transform.Subtree(true).SelectMany(t => t.gameObject.components).ToList()) Runtime.Wake(c);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) =>
			transform.Subtree(includeInactive).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		/// <summary>Adds the component class of that name; an unknown name logs an error and gives null.</summary>
		public Component AddComponent(string className)
		{
			Type type = Runtime.FindComponentType(className);
			if (type != null) return AddComponent(type);
			EngineHost.LogError($"AddComponent asking for invalid class name '{className}'");
			return null;
		}
		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type) != null)
			{
				EngineHost.LogError($"Can't add component '{type.Name}' to {name} because such a component is already added to the game object!");
				return null;
			}
			Component c = Attach(type);
			Runtime.Added(c);
			return c;
		}
		/// <summary>Creates and attaches a component without running anything on it.</summary>
		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName) => Runtime.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Runtime.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Runtime.SendMessage(this, methodName, value, true, options);

		/// <summary>The first active scene object of that name; "a/b" finds child b of an object a.</summary>
		public static GameObject Find(string name)
		{
			// Trimming the slashes drops the root-only meaning of a leading '/'. In Unity, "/a"
			// finds only a root object named a, while this stub matches any scene object of that
			// name, child or root.
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Runtime.SceneObjects())
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				Transform t = parts.Length == 1 ? go.transform : go.transform.FindChild(string.Join("/", parts.Skip(1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined in the project gives an empty array in this stub, unlike
		/// Unity, which throws a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Runtime.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Component : Object
	{
		internal GameObject go;
		// Life-cycle state: Awake ran, OnEnable sent (and no OnDisable since), Start ran, Awake still deferred.
		internal bool awake, enabledSent, started, pending;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
		public void SendMessage(string methodName) => go.SendMessage(methodName);

		public Rigidbody rigidbody => go.rigidbody;
		public Camera camera => go.camera;
		public AudioSource audio => go.audio;
		public GUIText guiText => go.guiText;
		public Renderer renderer => go.renderer;

		/// <summary>Called by the engine when the component wakes (its Awake time); engine components react here.</summary>
		internal virtual void OnEngineAwake() { }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		/// <summary>Switching sends OnEnable/OnDisable when the object is active.</summary>
		public bool enabled
		{
			get => m_Enabled;
			set { if (m_Enabled == value) return; m_Enabled = value; if (go != null) Runtime.Wake(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		/// <summary>Runs the routine to its first yield now, then once a frame after Update until it ends.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				EngineHost.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			Runtime.coroutines.Add(co);
			co.Advance();
			return co;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running routine: a stack of enumerators (yielded IEnumerators run nested) and what it waits on.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitFor;
		double waitStart;
		int waitFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready => Runtime.frame > waitFrame &&
			(waitFor is WaitForSeconds w ? Runtime.time + 1e-6 >= waitStart + w.seconds : !(waitFor is Coroutine c) || c.done);

		internal void Advance()
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Runtime.LogException(e); break; }
				if (!more) { stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { stack.Push(nested); continue; }
				waitFor = top.Current; waitStart = Runtime.time; waitFrame = Runtime.frame;
				return;
			}
			done = true;
			foreach (Coroutine waiting in Runtime.coroutines.Where(c => c.waitFor == this && !c.done).ToList())
				if (waiting.Ready) waiting.Advance();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DisallowMultipleComponent : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	// The game names this namespace in a using line only; nothing of it is used.
	internal static class SceneManagementNamespace { }
}

namespace UnityEngine.Events
{
	// The game names this namespace in a using line only; nothing of it is used.
	internal static class EventsNamespace { }
}

namespace UnityEngine
{
	/// <summary>Instantiate: copies a hierarchy and its serialized fields, pointing references into the copied
	/// hierarchy at the copies.</summary>
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				var copy = original.MemberwiseCloneObject();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject root = CopyTree(src, null, map, pairs);
			foreach (var (from, to) in pairs) CopyFields(from, to, map, 0);
			root.name = src.name + "(Clone)";
			root.transform.position = position ?? src.transform.position;
			root.transform.rotation = rotation ?? src.transform.rotation;
			foreach (var (_, to) in pairs) Runtime.Added(to);
			return original is GameObject ? root : map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, selfActive = src.selfActive };
			map[src] = go;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				Component copy = c is Transform ? go.transform : go.Attach(c.GetType());
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		/// <summary>Public or [SerializeField] instance fields of serializable types, not [NonSerialized] nor readonly.</summary>
		static FieldInfo[] Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out var found)) return found;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && Serializable(f.FieldType))
						list.Add(f);
			return fieldCache[type] = list.ToArray();
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Object).Assembly && t.IsValueType) return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface
				&& t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case string _: return v;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map, depth), i);
					return arr;
				case IList list when v.GetType().IsGenericType:
					var copy = (IList)Activator.CreateInstance(v.GetType());
					foreach (object item in list) copy.Add(CopyValue(item, map, depth));
					return copy;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t.Assembly == typeof(Object).Assembly || depth > 7) return v;
			object fresh = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null
				? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
			CopyFields(v, fresh, map, depth + 1);
			return fresh;
		}
	}
}
