// The arena's other parts: HUD, pause, announcer, sound, cameras, hazards and props, debug tools; reached as the
// program reaches them (Play.Match), frames counted from the arena's load.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ArenaExtrasTests
{
	// The arena's opening grows the views from frame 25 and gives control back at frame 50; the pause menu listens
	// from frame 51.

	const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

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
		// Player 1 fires at player 2 until it dies (the sixth hit).
		Play.Match("15-110 Fire1", 89);
		var p1 = Play.Find("Player1").GetComponent<Player1HUD>();
		var p2 = Play.Find("Player2").GetComponent<Player2HUD>();
		Assert.Equal(new[] { 2, 0, 1 }, new[] { p1.ActivePlayers, p1.Section, p2.Section });
		Assert.True(p1.Sprites.OverheatTexture.transform.localScale.y > 0);
		float health = Play.Find("Player2").GetComponent<HealthManager>().Health;
		Assert.True(health < 100);
		Assert.Equal(p2.Points.OriginalHealthColorScale.x * health / 100, p2.Sprites.HealthBarColor.transform.localScale.x, 3);
		Play.Until(109);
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
		Play.Match("60 LeftControl\n60 RightAlt\n60 Delete\n75 A1", 60);
		var timer = Play.Find("Terrain").GetComponent<RoundTimer>();
		float left = timer.TotalRoundTime;
		Assert.Equal(0f, Time.timeScale);
		Assert.True(PauseManager.GamePaused);
		Assert.True(Play.Find("PauseCamera").camera.enabled);
		Assert.Equal(0.5f, AudioListener.volume);
		Play.Until(70);
		Assert.Equal(left, timer.TotalRoundTime);
		Play.Until(80);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(PauseManager.GamePaused);
		Assert.Equal(1f, AudioListener.volume);
		Play.Until(85);
		Assert.True(timer.TotalRoundTime < left);
	}

	[Fact]
	public void Pause_BuildABotYesGoesBackToSetupAndQuitYesQuits()
	{
		// Escape, down three times to Build A Bot, A, up to Yes, A.
		var lines = Play.Match("60 Escape\n62 Vertical1=-1\n64 Vertical1=-1\n66 Vertical1=-1\n68 A1\n70 Up\n72 A1", 73);
		Assert.Contains(lines, l => l.StartsWith($"frame {Play.At(72)}: loaded scene CharacterSetup"));
		Assert.Null(Play.Find("Player1"));
		Assert.Equal(1f, Time.timeScale);
		// Player 2's Start, then up from Resume wraps to Quit.
		lines = Play.Match("60 Start2\n62 Up\n64 A2\n66 Up\n68 A2", 79);
		Assert.Equal($"frame {Play.At(68)}: quit", lines.Last());
	}

	[Fact]
	public void Announcer_CallsTheRoundsEnd()
	{
		// F cuts the round to its last second.
		Play.Match("55 F", 109);
		var vo = Play.Find("VOManager");
		Assert.True(vo.GetComponent<SoundManager>().CurrentlyPlaying);
		Assert.True(vo.audio.isPlaying);
		Play.Until(169);
		Assert.False(vo.GetComponent<SoundManager>().CurrentlyPlaying);
	}

	[Fact]
	public void Announcer_CallsOutAKillAndQueuesOneMadeWhileItPlays()
	{
		// Player 1's sixth shot kills player 2 at frame 108; the callout is three clips.
		Play.Match("15-61 Fire1", 109);
		var vo = Play.Find("VOManager");
		var sound = vo.GetComponent<SoundManager>();
		Assert.True(sound.CurrentlyPlaying);
		Assert.True(vo.audio.isPlaying);
		sound.ScrapShoutout(2, 1);
		// The announcer is busy until its third clip ends.
		Play.Until(215);
		Assert.True(sound.CurrentlyPlaying);
		Play.Until(265);
		Assert.False(sound.CurrentlyPlaying);
		// The queued kill plays after the gap between callouts.
		Play.Until(315);
		Assert.True(sound.CurrentlyPlaying);
	}

	[Fact]
	public void Sound_LevelSourcePlaysTheRobotsSoundsAndMusicFollowsMute()
	{
		// Mute music, as the main menu's options leave it; the pause menu, listening from frame 51, holds the music's
		// volume, paused or not.
		Play.StartMatch("20 Fire1\n60 Escape");
		OptionToggles.MuteMusicActivated = true;
		Play.Until(20);
		var level = Play.Find("LevelSoundManager").audio;
		Assert.Same(level, Play.Find("Player2").GetComponent<SoundFXManager>().Source);
		Assert.True(level.isPlaying);
		var music = Play.Find("BGMusicObj").audio;
		Assert.Equal(0f, music.volume);
		Play.Until(55);
		Assert.Equal(0f, music.volume);
		Play.Until(62);
		Assert.True(PauseManager.GamePaused);
		Assert.Equal(0f, music.volume);
	}

	[Fact]
	public void Music_PlaysFromTheMenuOnAndTheBreakHasItsOwn()
	{
		// F cuts the round to its last second, then the break to its last second.
		Play.StartMatch("10 F\n70 F");
		Play.Until(-Play.Arena);
		Assert.True(Play.Find("Music").audio.isPlaying);
		Play.Until(5);
		var music = Play.Find("BGMusicObj").audio;
		var timer = Play.Find("Terrain").GetComponent<RoundTimer>();
		Assert.Equal((timer.InGameMusic, true), (music.clip, music.isPlaying));
		Play.Until(64);
		Assert.Equal((timer.BetweenRoundMusic, true), (music.clip, music.isPlaying));
		Play.Until(129);
		Assert.Equal((timer.InGameMusic, true), (music.clip, music.isPlaying));
	}

	[Fact]
	public void Cameras_OpeningGrowsTheViewsAndTheOverviewTurns()
	{
		Play.Match("", 44);
		// Player 1's view has grown for 19 frames about the middle of its quarter; control comes back with Short2.
		var view = Play.Find("Player1").GetComponent<BetweenRoundShowCam>().Cam.camera.rect;
		Assert.Equal(new[] { 0.095f, 0.095f, 0.25f, 0.75f }, new[] { view.width, view.height, view.x + view.width / 2, view.y + view.height / 2 }.Select(v => (float)System.Math.Round(v, 3)));
		Assert.False(Play.Find("Player1").GetComponent<CustomCharacterController>().enabled);
		Play.Until(50);
		Assert.True(Play.Find("Player1").GetComponent<CustomCharacterController>().enabled);
		Assert.True(Play.Find("Platform1").GetComponent<Launcher>().Block);
		Assert.Null(Play.Find("Opening"));
		Assert.Equal(10f, Play.Find("MainCamColumn").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void Hazards_CarryBounceLaunchAndKill()
	{
		Play.Match("", 51);
		GameObject p1 = Play.Find("Player1"), p2 = Play.Find("Player2");
		Put(p1, -25, 25, 8);
		Assert.True(p1.rigidbody.velocity.y > 5);
		Put(p2, 25, -25, 8);
		Assert.True(p2.GetComponent<HealthManager>().PlayingRespawnCam);
		var lift = Play.Find("MovingPlatform").transform;
		Put(p1, lift.position.x, 25, 8);
		float x = p1.transform.position.x;
		Game.Run(10);
		Assert.NotEqual(x, p1.transform.position.x);
		Put(p1, -16, 0, 10);
		Assert.NotNull(p1.GetComponent<LaunchBoost>());
		// The props: the banner's middle colour, the curtain opening, then gone.
		Assert.Equal(Color.green, Play.Find("Banner").renderer.materials[1].color);
		Assert.True(Play.Find("Curtain").transform.position.y > 5);
		Assert.Equal(39f, Play.Find("Curtain").transform.position.z, 3);
		Game.Run(30);
		Assert.Null(Play.Find("Curtain"));
	}

	[Fact]
	public void Hazards_SpikesWearWhileInAnyPitAndAWaitingLiftCarriesNoOne()
	{
		Play.Match("", 51);
		GameObject p2 = Play.Find("Player2"), pit = Play.Find("SpikePit");
		// Two more pits, overlapping, on open ground: player 2 stands in both, then steps out of one only.
		Object.Instantiate(pit, new Vector3(-6, 1.5f, -8), Quaternion.identity);
		Object.Instantiate(pit, new Vector3(-2, 1.5f, -8), Quaternion.identity);
		Put(p2, -4, -8, 5);
		Put(p2, 0, -8, 1);
		float health = p2.GetComponent<HealthManager>().Health;
		Game.Run(10);
		Assert.True(p2.GetComponent<HealthManager>().Health < health);
		// The lift, held by its startup delay, leaves its rider where it stands.
		var lift = Play.Find("MovingPlatform");
		lift.GetComponent<EnemyMove>().startup = 1;
		GameObject p1 = Play.Find("Player1");
		Put(p1, lift.transform.position.x, 25, 8);
		float x = p1.transform.position.x;
		Game.Run(10);
		Assert.Equal(x, p1.transform.position.x, 3);
	}

	[Fact]
	public void DebugReport_CountsTheShotsAndKills()
	{
		// Player 1 fires six shots at player 2, the sixth kills; the round is cut short; then the frame-time
		// counter is shown and its menu button pressed.
		Play.StartMatch("55 Fire1\n65 Fire1\n75 Fire1\n85 Fire1\n95 Fire1\n105 Fire1\n160 F\n215 FPS\n220 Menu");
		Play.Until(215);
		var fps = Play.Find("FPSCounter").GetComponent<FPSCounter>();
		Assert.True((bool)typeof(FPSCounter).GetField("Show", Hidden).GetValue(fps));
		Assert.Contains(Play.Until(220), l => l.StartsWith($"frame {Play.At(220)}: loaded scene MainMenu"));
		var debug = Play.Find("DebugCollector").GetComponent<DebugScript>();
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
