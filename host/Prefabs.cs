// The prefabs the scripts load with Resources.Load that must carry components; everything else they load is a
// blank placeholder the engine makes. Each group is written in host/Prefabs/.
using UnityEngine;

public static partial class Prefabs
{
	public static void Register()
	{
		RegisterMenus();
		RegisterRobots();
		RegisterArena();
		RegisterUpgrades();
		RegisterArenaExtras();
	}

	static partial void RegisterMenus();
	static partial void RegisterRobots();
	static partial void RegisterArena();
	static partial void RegisterUpgrades();
	static partial void RegisterArenaExtras();
}
