// The match in the arena, BuildABot, from the character set-up as the start joins it: players 1 and 2 join and ready up,
// player 1's Start takes both robots to the arena (loaded at frame 30).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests
{
	const string Join = "2 Alpha1\n2 Alpha2\n15 Start1\n15 Start2\n30 Start1\n";
	// Player 1 fires at player 2 (who stands 20 units ahead): six shots, each 20 of its 100 health:
	// the first hits at frame 93, the sixth kills at 138.
	const string Kill = "45-91 Fire1\n";

	static InputScript script;

	/// <summary>Runs the set-up and the match to the frame, with the input (frames from the start).</summary>
	static List<string> Match(string input, int frames)
	{
		script = InputScript.Parse(Join + input);
		Game.Start("CharacterSetup");
		Game.Run(31, script);
		return Until(frames);
	}

	/// <summary>Runs on to the frame.</summary>
	static List<string> Until(int frame)
	{
		Game.Run(frame - EngineHost.Frame, script);
		return Game.Lines.ToList();
	}

	static T Of<T>(string name) where T : Component
	{
		return Play.Find(name).GetComponent<T>();
	}

	[Fact]
	public void EnteringTheArenaAppliesEachFittedPartsUpgrade()
	{
		var lines = Match("", 33);
		// The basic body's fitted parts: Invisibility on the chest, ThunderDome on the back, None elsewhere.
		var robot = Play.Find("Player1");
		Assert.NotNull(robot.GetComponent<InvisibleWhenHit>());
		Assert.NotNull(robot.GetComponent<ThunderDome>());
		Assert.True(robot.GetComponent<CustomCharacterController>().AnimatorSet);
		Assert.NotNull(robot.GetComponent<PlayerReferenceForColliders>());
		Assert.Single(EngineHost.SceneObjects(), o => o.name == "LoopCam2(Clone)");
		Assert.DoesNotContain(lines, l => l.Contains("has no type"));
	}

	[Fact]
	public void SticksMoveTurnAndJumpTheRobot()
	{
		// The opening gives control back at frame 81: player 1 turns from facing +x a quarter right, then walks to its
		// right; player 2 jumps, and lands a second later.
		Match("85-87 Joystick X1=0.5\n90-140 Horizontal1=1\n85 A2\n", 120);
		var one = Play.Find("Player1").transform;
		var two = Of<CustomCharacterController>("Player2");
		Assert.Equal(135f, one.eulerAngles.y, 0);
		Assert.True(two.transform.position.y > 4);
		Assert.Equal(0, two.Jump.NumberOfJumps);
		Until(195);
		Assert.True(one.position.x < -10.3f && one.position.z < -0.3f);
		Assert.Equal(0.5f, two.transform.position.y, 2);
		Assert.Equal(1, two.Jump.NumberOfJumps);
	}

	[Fact]
	public void ShotsHeatTheGunAndReloadCoolsIt()
	{
		// Three shots heat it; Reload at 70; the held Fire does nothing while it reloads.
		Match("45-64 Fire1\n70 Reload1\n75-100 Fire1\n", 100);
		var gun = Of<WeaponManager>("Player1");
		Assert.True(gun.Data.Reloading);
		Assert.InRange(gun.Data.CurrentOverheat, 90, 110);
		Until(125);
		Assert.False(gun.Data.Reloading);
		Assert.Equal(0f, gun.Data.CurrentOverheat, 0);
	}

	[Fact]
	public void AShotRobotDiesWatchesTheKillCameraAndRespawns()
	{
		Match(Kill + "142-144 A2\n", 100);
		var health = Of<HealthManager>("Player2");
		Assert.Equal(80f, health.Health);
		Until(140);
		Assert.True(health.PlayingRespawnCam);
		Assert.True(Play.Find("LoopCam2(Clone)").camera.enabled);
		Assert.True(Of<GUITexture>("2PressA").enabled);
		Assert.True(Play.Find("Player2").collider.isTrigger);
		// A held skips the rest of the three seconds.
		Until(147);
		Assert.False(health.PlayingRespawnCam);
		Assert.Equal(100f, health.Health);
		Assert.Contains(Of<RespawnPoints>("RespawnHolder").Points, p => Vector3.Distance(p.transform.position, Play.Find("Player2").transform.position) < 0.5f);
		Assert.NotNull(Play.Find("Player2").GetComponent<TempInvinc>());
		Assert.False(Of<GUITexture>("2PressA").enabled);
	}

	[Fact]
	public void TheKillIsCreditedToTheShooterOnTheScoreboard()
	{
		Match(Kill, 139);
		var score = Of<Scoreboard>("Scoreboard");
		Assert.Equal(1, score.Player1Kills);
		Assert.Equal(0, score.Player2Kills);
		Assert.Equal(1, score.Player2Deaths);
		Assert.Equal(120, Of<PointsAggregator>("Player1").TotalPoints);
		Assert.Equal(1, Of<Player1HUD>("Player1").CurrentPlace);
		Assert.Equal(2, Of<Player2HUD>("Player2").CurrentPlace);
	}

	[Fact]
	public void RoundsRunOutAndFFastForwardsThemAndTheBreaks()
	{
		// F cuts the round to its last second, then the break to its last second.
		Match("40 F\n100 F\n", 95);
		var timer = Of<RoundTimer>("Terrain");
		Assert.True(RoundTimer.GlobalBetweenRound);
		Assert.False(Of<StateMachineController>("Player1").movementAllowed);
		Assert.Equal(2, timer.CurrentRound);
		Assert.StartsWith("10 Seconds Until Round: 2", Of<GUIText>("RoundTime").text);
		Assert.Equal(1, Of<Scoreboard>("Scoreboard").Player1Points);
		Until(160);
		Assert.True(timer.InRound);
		Assert.False(RoundTimer.GlobalBetweenRound);
		Assert.True(Of<StateMachineController>("Player1").shootingAllowed);
		Assert.Equal("Round 2", Of<GUIText>("RoundNumber").text);
	}

	[Fact]
	public void ScrollLockEndsTheGameAtOnce()
	{
		// The game's results go to the victory screen on EndOfGameObject (read here as the scene loads).
		var lines = Match("40 ScrollLock\n", 41);
		Assert.Contains("frame 40: loaded scene VictoryScene (index 7)", lines);
		var results = Of<PersistentScript>("EndOfGameObject");
		Assert.True(results.P1Playing && results.P2Playing && !results.P3Playing);
		Assert.Equal(2, results.lastPlayersToBePlaying);
		Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { results.player1Place, results.player2Place, results.player3Place, results.player4Place });
	}

	[Fact]
	public void WithAutoPlayTheBotsCountDownSeekAndShoot()
	{
		// Button 8 in the main menu; A starts the game, Start skips the intro, then the set-up as the others.
		script = InputScript.Parse("2 A1\n3 8\n258 Start1\n262 Alpha1\n262 Alpha2\n275 Start1\n275 Start2\n290 Start1\n");
		Game.Start("MainMenu");
		Game.Run(291, script);
		var lines = Until(460);
		Assert.Contains(lines, l => l.EndsWith("loaded scene BuildABot (index 6)"));
		Assert.True(Of<StateMachineController>("Player2").StateMachineActivated);
		foreach (string step in new[] { "Starting in 3...", "Starting in 1...", "Start AI", "Start Seeking", "Start Destroying", "shooting" })
			Assert.Contains(lines, l => l.EndsWith(step));
		Assert.Contains(EngineHost.SceneObjects(), o => o.name.StartsWith("Player2FiredBullet"));
	}

	[Fact]
	public void TheGunBurnsOutAtMaxOverheatAndVentsBackToZero()
	{
		// Fire held throughout: the twelfth shot (frame 144) burns the gun out at 500; it vents 50 a second and fires
		// again once below zero.
		Match("45-700 Fire1\n", 150);
		var gun = Of<WeaponManager>("Player1");
		Assert.True(gun.Data.BurntOut);
		Assert.Equal(494f, gun.Data.CurrentOverheat, 0);
		Until(400);
		Assert.True(gun.Data.BurntOut);
		Assert.Equal(244f, gun.Data.CurrentOverheat, 0);
		Until(650);
		Assert.False(gun.Data.BurntOut);
		Assert.Equal(45f, gun.Data.CurrentOverheat, 0);
	}

	[Fact]
	public void AKillIsCreditedOnceADeath()
	{
		// Two killing blows on one robot before it dies count once; after its respawn (A skips the kill camera) it counts again.
		Match("34-36 A2\n", 33);
		var shot = ((GameObject)Object.Instantiate(Resources.Load("Player1BulletBlank"))).GetComponent<BaseBullet>();
		shot.Owner = Play.Find("Player1");
		shot.Stats.Damage = 150;
		shot.DealDamage(Play.Find("Player2"));
		shot.DealDamage(Play.Find("Player2"));
		var score = Of<Scoreboard>("Scoreboard");
		Assert.Equal(1, score.Player1Kills);
		Until(38);
		Assert.Equal(100f, Of<HealthManager>("Player2").Health);
		shot.DealDamage(Play.Find("Player2"));
		Assert.Equal(2, score.Player1Kills);
		Assert.Equal(2, score.Player2Deaths);
	}

	[Fact]
	public void ARoundsPointGoesToEveryPlayerTiedOnMostKills()
	{
		// Round 1: player 1 kills player 2 and alone has the most. Round 2: nobody kills, so all four tie on none.
		Match(Kill + "140 F\n200 F\n260 F\n", 195);
		var score = Of<Scoreboard>("Scoreboard");
		Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { score.Player1Points, score.Player2Points, score.Player3Points, score.Player4Points });
		Assert.True(Of<GUITexture>("Crown1").enabled);
		Assert.False(Of<GUITexture>("Crown2").enabled);
		Until(315);
		Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { score.Player1Points, score.Player2Points, score.Player3Points, score.Player4Points });
	}

	[Fact]
	public void TheGameEndsWhenAPlayerReachesPointsToWin()
	{
		// Three rounds all tied on no kills: everyone reaches PointsToWin (3) at the end of the third.
		Match("40 F\n100 F\n160 F\n220 F\n280 F\n", 300);
		Assert.Equal("BuildABot", Application.loadedLevelName);
		Assert.Equal(2, Of<Scoreboard>("Scoreboard").Player1Points);
		var lines = Until(332);
		Assert.Contains("frame 331: loaded scene VictoryScene (index 7)", lines);
		var results = Of<PersistentScript>("EndOfGameObject");
		Assert.Equal(new[] { 3, 3, 3, 3 }, new[] { results.player1RoundsWon, results.player2RoundsWon, results.player3RoundsWon, results.player4RoundsWon });
	}
}
