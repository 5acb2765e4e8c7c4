// The arena's other parts, added to what BuildABot makes: the announcer's time and scrap lines, the music that follows
// the mute option, the level's sound source, the pause menu, the turning overview camera, the opening (the players'
// views grow, then the launch pads are armed), the hazards and props, and the debug tools.
using UnityEngine;

public static partial class Scenes
{
	static partial void ArenaExtras()
	{
		var vo = GameObject.Find("VOManager");
		var time = vo.AddComponent<TimeShouts>();
		time.Source = vo.audio;
		time.aClips = Clips(25);
		var scrap = vo.AddComponent<ScrapShouts>();
		scrap.Source = vo.audio;
		scrap.aClips = Clips(11);
		var music = GameObject.Find("BGMusicObj");
		music.AddComponent<BGMusicManager>();
		Build.Obj("LevelSoundManager").AddComponent<AudioSource>().gameObject.AddComponent<LevelSoundManager>();

		// The pause menu: a GUITexture for each sprite it moves, named as its field; the buttons carry both their sprites.
		var pause = Build.Obj("PauseManager").AddComponent<PauseManager>();
		pause.PauseCamera = Build.Obj("PauseCamera");
		pause.PauseCamera.AddComponent<Camera>();
		pause.BackgroundMusicSource = music.audio;
		string buttons = " Resume HowToPlay BuildABot Quit Yes No Options Fullscreen MuteAllSound MuteMusic CreditsButton ";
		foreach (var f in typeof(PauseManager).GetFields())
		{
			if (f.FieldType != typeof(GameObject) || f.GetValue(pause) != null || f.Name == "SFXSource") continue;
			var sprite = Build.Obj(f.Name);
			sprite.AddComponent<GUITexture>();
			f.SetValue(pause, sprite);
			if (!buttons.Contains(" " + f.Name + " ")) continue;
			var images = sprite.AddComponent<PauseButtonTextures>();
			images.SelectedSprite = Resources.Load<Sprite>(f.Name + "Selected");
			images.UnselectedSprite = Resources.Load<Sprite>(f.Name);
		}
		pause.gameObject.AddComponent<CtrlAltDlt>().PM = pause.gameObject;

		// The overview camera rides a turning column, high over the arena's edge.
		var column = Build.Obj("MainCamColumn");
		column.AddComponent<MainCameraRotator>().SpinSpeed = 0.2f;
		var overview = GameObject.Find("Main Camera");
		overview.transform.parent = column.transform;
		overview.transform.localPosition = new Vector3(0, 30, -45);
		overview.AddComponent<DebugForwardRay>();

		// The opening (its animation's events Short1 and Short2): the robots face the middle while their views grow, then
		// get control back and the launch pads are armed; each pad, flush with the ground behind a start, throws a robot
		// that steps on it up and towards the middle.
		var opening = Build.Obj("Opening").AddComponent<CameraIncreaseCall>();
		opening.ShortIntro = true;
		opening.Focuser = Build.Obj("Focuser", null, Vector3.up * 0.5f);
		Vector3[] pads = { new Vector3(-16, 0, 0), new Vector3(16, 0, 0), new Vector3(0, 0, -16), new Vector3(0, 0, 16) };
		for (int p = 1; p <= 4; p++)
		{
			var launcher = Flat("Platform" + p, pads[p - 1], 4).AddComponent<Launcher>();
			Vector3 toMiddle = Vector3.zero - pads[p - 1] / 16;
			launcher.StartingAngleX = toMiddle.x;
			launcher.StartingAngleY = 1;
			launcher.StartingAngleZ = toMiddle.z;
			launcher.LaunchForce = 600;
			launcher.Arc = 2;
			Build.Set(opening, "Platform" + p, launcher.gameObject);
		}
		var events = opening.gameObject.AddComponent<AnimationEvents>();
		events.Events = new[] { "Short1", "Short2" };
		events.FramesApart = 25;

		// The hazards, in the corners: a lift that carries who stands on it, a bounce pad, and a spike pit that wears down
		// who enters it and kills who touches its bed.
		var lift = Flat("MovingPlatform", new Vector3(25, 0, 25), 6).AddComponent<EnemyMove>();
		lift.XAxis = true;
		lift.Speed = 3;
		lift.Limit1Positive = 30;
		lift.Limit2Negative = 20;
		Flat("BouncePad", new Vector3(-25, 0, 25), 6).AddComponent<BouncyTerrain>().Active = true;
		var pit = Build.Obj("SpikePit", null, new Vector3(25, 1.5f, -25));
		pit.transform.localScale = new Vector3(6, 3, 6);
		pit.AddComponent<BoxCollider>().isTrigger = true;
		pit.AddComponent<DamageWhenColliding>().InstaKillObj = "SpikeBed";
		Flat("SpikeBed", new Vector3(25, 0, -25), 6);

		// The props: a banner whose middle colour is the team's, a curtain that opens and goes, a swirl of particles.
		var banner = Build.Obj("Banner", null, new Vector3(0, 8, 40));
		banner.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material(), new Material() };
		banner.AddComponent<ChangeColor>().color = Color.green;
		var curtain = Build.Obj("Curtain", null, new Vector3(0, 5, 39)).AddComponent<CurtainOpener>();
		curtain.LerpTarget = Build.Obj("CurtainOpen", null, new Vector3(0, 25, 39));
		curtain.gameObject.AddComponent<DestroyTimer>().Timer = 2;
		var swirl = Build.Obj("Swirl", null, new Vector3(0, 15, 0));
		swirl.AddComponent<ParticleSystem>().loop = true;
		swirl.AddComponent<RotateParticles>();
		Build.Obj("ExplosionCleaner").AddComponent<CleanUpExplosions>();

		// The frame-time counter: the button FPS shows it, Menu goes back to the main menu.
		var fps = Build.Obj("FPSCounter").AddComponent<FPSCounter>();
		fps.ToggleButton = "FPS";
		fps.ToggleButtonMenu = "Menu";

		// A square slab whose top is the ground's, so robots walk onto it.
		GameObject Flat(string name, Vector3 at, float size)
		{
			return Build.Box(name, at - Vector3.up * 0.05f, new Vector3(size, 0.1f, size));
		}
	}
}
