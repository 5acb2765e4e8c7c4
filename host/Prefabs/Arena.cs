// The match's prefabs: each player's blank bullet (WeaponManager), kill camera and death and respawn emitters
// (HealthManager).
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterArena()
	{
		for (int p = 1; p <= 4; p++)
		{
			string bullet = "Player" + p + "BulletBlank", tag = "Bullet" + p, loopCam = "LoopCam" + p;
			EngineHost.RegisterPrefab(bullet, () =>
			{
				var shot = Build.Obj(bullet);
				shot.tag = tag;
				shot.AddComponent<Rigidbody>().useGravity = false;
				// Scale 1, as the upgrades that scale it (GiantBullet, InflationBullets) take it; the box gives its size.
				shot.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
				shot.AddComponent<MeshRenderer>();
				shot.AddComponent<BaseBullet>();
				return shot;
			});
			EngineHost.RegisterPrefab(loopCam, () => Build.Obj(loopCam).AddComponent<Camera>().gameObject);
		}
		// A burst of particles that goes once it is over.
		foreach (string emitter in new[] { "DeathExplodeEmitter", "BoltsEmitter", "SpringEmitter", "NutsEmitter", "RobotExplosion", "RespawnParticles" })
			EngineHost.RegisterPrefab(emitter, () => Emitter(emitter, true, true));
	}
}
