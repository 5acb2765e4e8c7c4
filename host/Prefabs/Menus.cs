// The menus' prefabs: the intro's firework, a particle burst SpawnFirework makes three of.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterMenus()
	{
		EngineHost.RegisterPrefab("Firework", () => Emitter("Firework", true, false));
	}
}
