// The arena's other parts, from CharacterSetup on: HUD, pause, announcer, sound, cameras, hazards and props, debug tools.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ArenaExtrasTests
{
	// Players 1 and 2 join and ready up; the arena loads at the end of frame 30, its opening grows the views from
	// frame 55 and gives control back at frame 80; the pause menu listens from frame 81.
	const string Join = "2 Alpha1\n2 Alpha2\n15 Start1\n15 Start2\n30 Start1\n";

	const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

	static GameObject Find(string name) => Play.Find(name);

	/// <summary>Puts the robot there and runs the frames.</summary>
	static void Put(GameObject robot, float x, float z, int frames)
	{
		robot.transform.position = new Vector3(x, 0.6f, z);
		robot.rigidbody.velocity = Vector3.zero;
		Game.Run(frames);
	}

	[Fact]
	public void Hud_ShowsHealthHeatPlacesAndThePlusOne()
	{
		// Player 1 aims a little down at player 2 and fires until it dies (the sixth hit, at frame 136).
		var input = InputScript.Parse(Join + "35-37 Joystick Y1=0.05\n45-140 Fire1");
		Game.Start("CharacterSetup");
		Game.Run(120, input);
		var p1 = Find("Player1").GetComponent<Player1HUD>();
		var p2 = Find("Player2").GetComponent<Player2HUD>();
		Assert.Equal(new[] { 2, 0, 1 }, new[] { p1.ActivePlayers, p1.Section, p2.Section });
		Assert.True(p1.Sprites.OverheatTexture.transform.localScale.y > 0);
		float health = Find("Player2").GetComponent<HealthManager>().Health;
		Assert.True(health < 100);
		Assert.Equal(p2.Points.OriginalHealthColorScale.x * health / 100, p2.Sprites.HealthBarColor.transform.localScale.x, 3);
		Game.Run(20, input);
		Assert.False(p2.Sprites.HealthBarColor.guiTexture.enabled);
		Assert.Equal(p1.Points.PlaceScreenPos, p1.Sprites.FirstTwoPlayer.transform.position);
		Assert.Equal(p2.Points.PlaceScreenPos, p2.Sprites.SecondTwoPlayer.transform.position);
		Assert.Equal(1f, p1.Sprites.RedPlusOne.guiTexture.color.a);
		Assert.True(p1.Sprites.RedPlusOne.transform.position.y > p1.Points.CrossHairPos.y);
	}

	[Fact]
	public void Pause_StopsTimeAndResumeRestoresIt()
	{
		// Ctrl+Alt+Delete pauses; A on Resume resumes.
		Play.Run("CharacterSetup", Join + "90 LeftControl\n90 RightAlt\n90 Delete", 91);
		var timer = Find("Terrain").GetComponent<RoundTimer>();
		float left = timer.TotalRoundTime;
		Assert.Equal(0f, Time.timeScale);
		Assert.True(PauseManager.GamePaused);
		Assert.True(Find("PauseCamera").camera.enabled);
		Assert.Equal(0.5f, AudioListener.volume);
		Game.Run(10);
		Assert.Equal(left, timer.TotalRoundTime);
		Game.Run(10, InputScript.Parse("105 A1"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(PauseManager.GamePaused);
		Assert.Equal(1f, AudioListener.volume);
		Game.Run(5);
		Assert.True(timer.TotalRoundTime < left);
	}

	[Fact]
	public void Pause_BuildABotYesGoesBackToSetupAndQuitYesQuits()
	{
		// Escape, down three times to Build A Bot, A, up to Yes, A.
		var lines = Play.Run("CharacterSetup", Join + "90 Escape\n92 Vertical1=-1\n94 Vertical1=-1\n96 Vertical1=-1\n98 A1\n" +
			"100 Up\n102 A1", 104);
		Assert.Contains(lines, l => l.StartsWith("frame 102: loaded scene CharacterSetup"));
		Assert.Null(Find("Player1"));
		Assert.Equal(1f, Time.timeScale);
		// Player 2's Start, then up from Resume wraps to Quit.
		lines = Play.Run("CharacterSetup", Join + "90 Start2\n92 Up\n94 A2\n96 Up\n98 A2", 110);
		Assert.Equal("frame 98: quit", lines.Last());
	}

	[Fact]
	public void Announcer_CallsTheRoundsEnd()
	{
		// F cuts the round to its last second.
		Play.Run("CharacterSetup", Join + "85 F", 140);
		var vo = Find("VOManager");
		Assert.True(vo.GetComponent<SoundManager>().CurrentlyPlaying);
		Assert.True(vo.audio.isPlaying);
		Game.Run(60);
		Assert.False(vo.GetComponent<SoundManager>().CurrentlyPlaying);
	}

	[Fact]
	public void Sound_LevelSourcePlaysTheRobotsSoundsAndMusicFollowsMute()
	{
		// Mute music, as the main menu's options leave it.
		Game.Start("CharacterSetup");
		OptionToggles.MuteMusicActivated = true;
		Game.Run(51, InputScript.Parse(Join + "50 Fire1"));
		var level = Find("LevelSoundManager").audio;
		Assert.Same(level, Find("Player2").GetComponent<SoundFXManager>().Source);
		Assert.True(level.isPlaying);
		Assert.Equal(0f, Find("BGMusicObj").audio.volume);
	}

	[Fact]
	public void Cameras_OpeningGrowsTheViewsAndTheOverviewTurns()
	{
		Play.Run("CharacterSetup", Join, 75);
		// Player 1's view has grown for 19 frames about the middle of its quarter; control comes back with Short2.
		var view = Find("Player1").GetComponent<BetweenRoundShowCam>().Cam.camera.rect;
		Assert.Equal(new[] { 0.095f, 0.095f, 0.25f, 0.75f }, new[] { view.width, view.height, view.x + view.width / 2, view.y + view.height / 2 }.Select(v => (float)System.Math.Round(v, 3)));
		Assert.False(Find("Player1").GetComponent<CustomCharacterController>().enabled);
		Game.Run(6);
		Assert.True(Find("Player1").GetComponent<CustomCharacterController>().enabled);
		Assert.True(Find("Platform1").GetComponent<Launcher>().Block);
		Assert.Null(Find("Opening"));
		Assert.Equal(10f, Find("MainCamColumn").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void Hazards_CarryBounceLaunchAndKill()
	{
		Play.Run("CharacterSetup", Join, 82);
		GameObject p1 = Find("Player1"), p2 = Find("Player2");
		Put(p1, -25, 25, 8);
		Assert.True(p1.rigidbody.velocity.y > 5);
		Put(p2, 25, -25, 8);
		Assert.True(p2.GetComponent<HealthManager>().PlayingRespawnCam);
		var lift = Find("MovingPlatform").transform;
		Put(p1, lift.position.x, 25, 8);
		float x = p1.transform.position.x;
		Game.Run(10);
		Assert.NotEqual(x, p1.transform.position.x);
		Put(p1, -16, 0, 10);
		Assert.NotNull(p1.GetComponent<LaunchBoost>());
		// The props: the banner's middle colour, the curtain opening, then gone.
		Assert.Equal(Color.green, Find("Banner").renderer.materials[1].color);
		Assert.True(Find("Curtain").transform.position.y > 5);
		Game.Run(30);
		Assert.Null(Find("Curtain"));
	}

	[Fact]
	public void DebugReport_CountsTheShotsAndKills()
	{
		Game.Start("CharacterSetup");
		Find("DebugCollector").GetComponent<DebugScript>().CollectDebugInfo = true;
		// Player 1 aims at player 2 and fires six shots, the sixth kills (at frame 184); the round is cut short; then the frame-time
		// counter is shown and its menu button pressed.
		var input = InputScript.Parse(Join + "35-37 Joystick Y1=0.05\n85 Fire1\n95 Fire1\n105 Fire1\n115 Fire1\n125 Fire1\n135 Fire1\n" +
			"190 F\n245 FPS\n250 Menu");
		Game.Run(246, input);
		var fps = Find("FPSCounter").GetComponent<FPSCounter>();
		Assert.True((bool)typeof(FPSCounter).GetField("Show", Hidden).GetValue(fps));
		Game.Run(5, input);
		Assert.Contains(Game.Lines, l => l.StartsWith("frame 250: loaded scene MainMenu"));
		var debug = Find("DebugCollector").GetComponent<DebugScript>();
		var file = (StreamWriter)typeof(DebugScript).GetField("CurrFile", Hidden).GetValue(debug);
		string path = ((FileStream)file.BaseStream).Name;
		Object.DestroyImmediate(debug.gameObject);
		string text = File.ReadAllText(path);
		Assert.Contains("Player 1 killed Player 2 at 0:", text);
		Assert.Contains("Player 1 Score:\n\tKills: 1\tDeaths: 0", text);
		Assert.Contains("\tFired: 6\t\tHit: 6\t\tMissed: 0\t\tAccuracy: 100% - Round Stats", text);
		Assert.Contains("Player 2 Score:\n\tKills: 0\tDeaths: 1", text);
	}
}
