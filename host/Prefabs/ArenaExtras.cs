// The pause menu's sounds, which PauseManager loads without naming their type.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterArenaExtras()
	{
		foreach (string clip in new[] { "SELECTIONMOVE", "SELECTIONCONFIRM" })
			EngineHost.RegisterAsset(clip, () => new AudioClip { name = clip });
	}
}
