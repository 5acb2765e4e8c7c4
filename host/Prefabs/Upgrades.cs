// The upgrades' prefabs: explosions, meteors, black holes, sticky pools, shockwaves, smoke, the Thunderdome and the
// dash particles, with the components their scripts use.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterUpgrades()
	{
		// Loaded without naming their type: the bouncy bullets' material, which bounces fully, and the dashes' sound
		// (blank).
		EngineHost.RegisterAsset("Bouncy", () => new PhysicMaterial { name = "Bouncy", bounciness = 1 });
		EngineHost.RegisterAsset("DashSound", () => new AudioClip { name = "DashSound" });
		// Explosion particles, on layer 29, hurt the robots they touch and credit PlayerWhoFired (CollisionManager):
		// the bouncy emitter rides the bullet and bursts at each hit, the other is left where the bullet ends.
		foreach (string name in new[] { "ExplodeEmitter", "ExplodeEmitterBouncy" })
			EngineHost.RegisterPrefab(name, () =>
			{
				var emitter = Emitter(name, name == "ExplodeEmitter", name == "ExplodeEmitter");
				emitter.layer = 29;
				emitter.AddComponent<PlayerWhoFired>();
				return emitter;
			});
		// A bullet MeteorRain drops: it takes MeteorRain off the copy and reddens its material.
		EngineHost.RegisterPrefab("MeteorBullet", () =>
		{
			var meteor = Build.Box("MeteorBullet", Vector3.zero, Vector3.one * 0.3f);
			meteor.AddComponent<Rigidbody>().useGravity = false;
			meteor.AddComponent<MeshRenderer>();
			meteor.AddComponent<BaseBullet>();
			meteor.AddComponent<MeteorRain>();
			return meteor;
		});
		// It pulls for its own lifetime while its particles hurt the robots in it.
		EngineHost.RegisterPrefab("BlackHoleObject", () =>
		{
			var hole = Emitter("BlackHoleObject", true, false);
			hole.GetComponent<ParticleSystem>().loop = true;
			hole.transform.localScale = Vector3.one * 6;
			hole.AddComponent<BlackHole>();
			return hole;
		});
		// A puddle on the ground that slows the robots stepping in and goes after Lifetime frames.
		EngineHost.RegisterPrefab("StickyPool", () =>
		{
			var pool = Build.Box("StickyPool", Vector3.zero, new Vector3(4, 0.2f, 4));
			pool.AddComponent<StickyScript>().Lifetime = 600;
			return pool;
		});
		EngineHost.RegisterPrefab("Shockwave", () => Build.Box("Shockwave", Vector3.zero, Vector3.zero).AddComponent<Shockwave>().gameObject);
		// DefensiveSmoke's puff plays once; Smokes' trail plays until Smokes stops it.
		EngineHost.RegisterPrefab("Smoke", () => Emitter("Smoke", true, true));
		EngineHost.RegisterPrefab("Smoke2", () =>
		{
			var smoke = Emitter("Smoke2", true, true);
			smoke.GetComponent<ParticleSystem>().loop = true;
			return smoke;
		});
		// Robots that leave the dome take 50 (ThunderDomeSupport); it goes when its particles are over.
		EngineHost.RegisterPrefab("ThunderDome", () =>
		{
			var dome = Emitter("ThunderDome", true, false);
			dome.GetComponent<ParticleSystem>().duration = 10;
			dome.transform.localScale = Vector3.one * 20;
			dome.AddComponent<BoxCollider>().isTrigger = true;
			dome.AddComponent<ThunderDomeSupport>();
			return dome;
		});
		foreach (string name in new[] { "DashParticlesObj", "DashParticlesObjRight", "DashParticlesObjLeft" })
			EngineHost.RegisterPrefab(name, () => Emitter(name, true, false));
	}

	/// <summary>A particle emitter that plays from the start or waits for Emit, and goes when its particles are over.</summary>
	static GameObject Emitter(string name, bool play, bool killed)
	{
		var go = Build.Obj(name);
		go.AddComponent<ParticleSystem>().playOnAwake = play;
		if (killed) go.AddComponent<ParticleKiller>();
		return go;
	}
}
