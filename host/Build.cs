// Small helpers the scene and prefab builders share.
using System.Reflection;
using UnityEngine;

public static class Build
{
	/// <summary>A new object, under the parent if one is given, at the local position.</summary>
	public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3))
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>A solid box: a BoxCollider the size of the object's scale, at the position.</summary>
	public static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		var box = Obj(name, null, position);
		box.transform.localScale = size;
		box.AddComponent<BoxCollider>();
		return box;
	}

	/// <summary>An AudioSource on the object with a blank clip of that name; music loops and plays from the load, as a
	/// scene's Play On Awake has it.</summary>
	public static AudioSource Audio(GameObject go, string clip, bool music = false)
	{
		var source = go.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>(clip);
		source.loop = music;
		if (music) source.Play();
		return source;
	}

	/// <summary>Sets a field a scene would set, public or private.</summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}
}

/// <summary>Plays the events an animation would send to its object, in order, FramesApart frames apart.</summary>
public class AnimationEvents : MonoBehaviour
{
	public string[] Events = new string[0];
	public int FramesApart = 30;
	int frame, next;

	void Update()
	{
		if (next < Events.Length && ++frame % FramesApart == 0) SendMessage(Events[next++]);
	}
}
