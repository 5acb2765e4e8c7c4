// The splash screens: SplashScreenLogic fades its ScreenFader in and out by frame counts, then loads the next screen.
using UnityEngine;

public static partial class Scenes
{
	static partial void MireRel()
	{
		Splash("MireRel").AddComponent<HideMouse>();
	}

	static partial void TeamLogo()
	{
		var logo = Build.Obj("Logo");
		logo.AddComponent<SpriteRenderer>();
		var scale = Splash("TeamLogo").AddComponent<LogoScaleIn>();
		scale.Logo = logo;
		scale.PS1 = Build.Obj("PS1");
		scale.PS1.AddComponent<ParticleSystem>();
		scale.PS2 = Build.Obj("PS2");
		scale.PS2.AddComponent<ParticleSystem>();
		// The logo's animation starts the shrink once; the T key replays it.
		scale.gameObject.AddComponent<AnimationEvents>().Events = new[] { "StartLerp" };
	}

	static partial void ControllerSplashScreen()
	{
		Splash("Controller");
	}

	/// <summary>The screen's SplashScreenLogic, under the level name it compares, with its fader.</summary>
	static GameObject Splash(string level)
	{
		var logic = Build.Obj("SplashScreen").AddComponent<SplashScreenLogic>();
		logic.LevelName = level;
		logic.ScreenFader = Build.Obj("ScreenFader");
		logic.ScreenFader.AddComponent<SpriteRenderer>();
		return logic.gameObject;
	}
}
