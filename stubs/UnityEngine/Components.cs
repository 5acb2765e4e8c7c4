// Stands in for the Unity engine: components and assets that only hold values (no rendering, no sound output),
// the GUI calls (no drawing) and the particle system's play state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		internal float length = 1f;
	}
	public class RuntimeAnimatorController : Object { }

	public class Sprite : Object
	{
		Texture2D tex;
		public Texture2D texture => tex ??= new Texture2D { name = name };
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		/// <summary>The viewport in screen fractions.</summary>
		public Rect rect = new Rect(0, 0, 1, 1);
		public int cullingMask = -1;
		public float orthographicSize = 5;
		/// <summary>The viewport in pixels of Screen.width and Screen.height.</summary>
		public Rect pixelRect
		{
			get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
			set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] Material[] m_Materials = { new Material() };
		bool ownMaterials;
		/// <summary>This renderer's own copies of its materials (made on first use, as Unity does).</summary>
		public Material[] materials
		{
			get
			{
				if (!ownMaterials)
				{
					ownMaterials = true;
					for (int i = 0; i < m_Materials.Length; i++)
						if (m_Materials[i] != null) m_Materials[i] = (Material)Instantiate(m_Materials[i]);
				}
				return (Material[])m_Materials.Clone();
			}
			set { m_Materials = (Material[])value.Clone(); ownMaterials = true; }
		}
		public Material material
		{
			get { var m = materials; return m.Length > 0 ? m[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 5; }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class TextMesh : Component { public string text = ""; }
	public class Light : Behaviour { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	/// <summary>Plays from its Awake (playOnAwake) or Play() for duration seconds (forever if loop); while it plays,
	/// and once after each Emit, the physics step sends OnParticleCollision to the objects its box overlaps.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool loop;
		public bool playOnAwake = true;
		public int maxParticles = 1000;
		bool playing;
		float elapsed;
		internal bool emitted;

		public bool isPlaying => playing;
		public bool IsAlive() => playing;
		public void Play() { playing = true; elapsed = 0; }
		public void Stop() => playing = false;
		public void Emit(int count) => emitted = true;
		internal override void OnEngineAwake() { if (playOnAwake) Play(); }
		internal void Advance(float dt)
		{
			elapsed += dt;
			if (playing && !loop && elapsed >= duration) playing = false;
		}
	}

	/// <summary>Plays nothing: Play marks the clip playing for its length (in real time).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>Set by a scene: the clip plays on until another is played.</summary>
		public bool loop;
		double playingUntil;
		public bool isPlaying => Runtime.realtime < playingUntil;
		public void Play() => playingUntil = clip == null ? 0 : loop ? double.MaxValue : Runtime.realtime + clip.length;
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) playingUntil = System.Math.Max(playingUntil, Runtime.realtime + clip.length);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[System.Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	[System.Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();
	}

	/// <summary>Draws nothing.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static string TextField(Rect position, string text, int maxLength) => text;
	}

	public enum EventType { Repaint }

	/// <summary>The GUI event OnGUI handles: the stand-in calls OnGUI once a frame, as the repaint.</summary>
	public class Event
	{
		public static Event current { get; } = new Event();
		public EventType type => EventType.Repaint;
	}
}
