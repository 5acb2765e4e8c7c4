// The arena: the objects the match's scripts find by name or hold in their fields (RoundTimer, Scoreboard,
// PointsAggregator, HealthManager, PlayerRespawn, RespawnObject, BABSplitScreen, HUDManager, SoundManager and
// its shouts, FinalScriptApplication, PlayerCameraSet, PauseManager, ExplodingBullet). The robots come from
// CharacterSetup, kept across the load as Player1 to Player4.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void ArenaExtras();

	static partial void BuildABot()
	{
		// The sprites HUDManager binds to a player's HUD, by child name.
		string[] hudSprites = { "HealthbarLeftSide", "HealthbarLeftSideBack", "HealthbarRightSide",
			"HealthbarRightSideBack", "CurrentHealth", "OverheatBar", "OverheatBarBack", "OverheatBurntOut", "OverheatNotBurnt",
			"Scorebox", "1stPlace2P", "2ndPlace2P", "1stPlace3P", "2ndPlace3P", "3rdPlace3P", "1stPlace4P", "2ndPlace4P",
			"3rdPlace4P", "4thPlace4P", "XHairBasic", "RedPlusOne", "GoldPlusOne", "AbilityFill" };
		// Where the robots start (PlayerRespawn); the respawn points after a death lie twice as far out.
		Vector3[] starts = { new Vector3(-10, 1, 0), new Vector3(10, 1, 0), new Vector3(0, 1, -10), new Vector3(0, 1, 10) };

		// The ground, on layer 10, carries the round timer and its texts, crowns, round camera, scoreboard
		// background and music.
		var ground = Build.Box("Terrain", new Vector3(0, -0.5f, 0), new Vector3(80, 1, 80));
		ground.layer = 10;
		var timer = ground.AddComponent<RoundTimer>();
		timer.RoundTime = Add<GUIText>("RoundTime").gameObject;
		timer.RoundNumber = Add<GUIText>("RoundNumber").gameObject;
		timer.RoundCam = Add<Camera>("RoundCam").gameObject;
		timer.ScoreBG = Build.Obj("ScoreBG");
		timer.BGMusicObj = Build.Audio(Build.Obj("BGMusicObj"), "InGameMusic", true).gameObject;
		timer.InGameMusic = timer.BGMusicObj.audio.clip;
		timer.BetweenRoundMusic = Resources.Load<AudioClip>("BetweenRoundMusic");
		timer.Score = Add<Scoreboard>("Scoreboard");
		var rows = new object[] { timer.P1Obj, timer.P2Obj, timer.P3Obj, timer.P4Obj };
		foreach (Vector3 wall in new[] { new Vector3(40, 0, 0), new Vector3(-40, 0, 0), new Vector3(0, 0, 40), new Vector3(0, 0, -40) })
			Build.Box("Wall", wall + Vector3.up * 5, new Vector3(wall.z == 0 ? 1 : 80, 10, wall.x == 0 ? 1 : 80)).layer = LayerMask.NameToLayer("Wall");

		// The announcer: SoundManager plays its callouts through the shouts on the same object.
		var vo = Build.Obj("VOManager");
		var sound = vo.AddComponent<SoundManager>();
		sound.TimeBetweenCallouts = 50;
		sound.TimeBeforeBoredCallout = 1500;
		var voice = vo.AddComponent<AudioSource>();
		var placement = vo.AddComponent<PlacementShouts>();
		placement.Source = voice;
		placement.aClips = Clips(16);
		var endRound = vo.AddComponent<EndRoundShoutouts>();
		endRound.Source = voice;
		endRound.aClips = Clips(4);
		var bored = vo.AddComponent<BoredShouts>();
		bored.Source = voice;
		bored.aClips = Clips(8);

		Add<FinalScriptApplication>("FinalScriptApplication");
		Add<PlayerCameraSet>("PlayerCameraSet");
		Add<PersistentScript>("EndOfGameObject");
		Build.Audio(Build.Obj("ExplosionManager"), "Explosion").gameObject.AddComponent<ExplosionSFXManager>();
		Add<AudioSource>("SoundEffectObj");
		var holder = Add<RespawnPoints>("RespawnHolder").gameObject;
		var split = Add<BABSplitScreen>("BABSplitScreen");
		// The overview camera; Dash and TrickLeg play their sounds through its AudioSource.
		split.MainCam = Add<Camera>("Main Camera").gameObject;
		split.MainCam.AddComponent<AudioSource>();
		split.MiddleBorder.TwoPlayerSplit = Resources.Load<Sprite>("Sprites/2Player");

		for (int p = 1; p <= 4; p++)
		{
			foreach (string cell in new[] { "Title", "PointsT", "DeathsT", "KillsT", "DeathsR", "KillsR" })
				Build.Set(rows[p - 1], cell, Add<GUIText>("P" + p + cell).gameObject);
			Build.Set(timer, "Crown" + p, Add<GUITexture>("Crown" + p).gameObject);
			Add<PlayerRespawn>("Respawn" + p, null, starts[p - 1]).PlayerToFind = p;
			Add<RespawnObject>("RespawnPoint" + p, holder, starts[p - 1] * 2);
			// The kill camera's "press A" prompt, for two players or fewer (PressA) and for more (PressA2).
			Add<GUITexture>(p + "PressA").enabled = false;
			Add<GUITexture>(p + "PressA2").enabled = false;
			Build.Set(split.OutsideBorder, "P" + p, Add<GUITexture>("OutsideBorder" + p).gameObject);
			Build.Set(split.MiddleBorder, "P" + p, Add<GUITexture>("MiddleBorder" + p).gameObject);
			var hud = Add<HUDManager>("HUD" + p);
			hud.PlayerToLookFor = p;
			foreach (string sprite in hudSprites)
				Add<GUITexture>(sprite, hud.gameObject);
		}
		ArenaExtras();

		// A new object with the component, which it returns.
		T Add<T>(string name, GameObject parent = null, Vector3 position = default(Vector3)) where T : Component
		{
			return Build.Obj(name, parent, position).AddComponent<T>();
		}
	}

	/// <summary>A list of blank voice clips.</summary>
	static AudioClip[] Clips(int count)
	{
		return Enumerable.Repeat(Resources.Load<AudioClip>("VO"), count).ToArray();
	}
}
