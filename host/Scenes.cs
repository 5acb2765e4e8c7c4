// The game's scenes, in build order (the build indices the scripts compare: HealthManager treats 7 as VictoryScene).
// Each builder makes just the objects its scene's scripts need; it is written in host/Scenes/.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("MireRel", () => MireRel());
		EngineHost.RegisterScene("TeamLogo", () => TeamLogo());
		EngineHost.RegisterScene("ControllerSplashScreen", () => ControllerSplashScreen());
		EngineHost.RegisterScene("MainMenu", () => MainMenu());
		EngineHost.RegisterScene("Intro", () => Intro());
		EngineHost.RegisterScene("CharacterSetup", () => CharacterSetup());
		EngineHost.RegisterScene("BuildABot", () => BuildABot());
		EngineHost.RegisterScene("VictoryScene", () => VictoryScene());
	}

	static partial void MireRel();
	static partial void TeamLogo();
	static partial void ControllerSplashScreen();
	static partial void MainMenu();
	static partial void Intro();
	static partial void CharacterSetup();
	static partial void BuildABot();
	static partial void VictoryScene();
}
