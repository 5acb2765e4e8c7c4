// The match in the arena, BuildABot, reached as the program reaches it (Play.Match): players 1 and 2 join and
// ready up, player 1's Start takes both robots to the arena; frames count from the arena's load.
using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests
{
	// Player 1 fires at player 2 (who stands 20 units ahead): six shots, each 20 of its 100 health:
	// the first hits at frame 63, the sixth kills at 108.
	const string Kill = "15-61 Fire1\n";

	static T Of<T>(string name) where T : Component
	{
		return Play.Find(name).GetComponent<T>();
	}

	[Fact]
	public void EnteringTheArenaAppliesEachFittedPartsUpgrade()
	{
		var lines = Play.Match("", 2);
		// The basic body's fitted parts: Invisibility on the chest, ThunderDome on the back, None elsewhere.
		var robot = Play.Find("Player1");
		Assert.NotNull(robot.GetComponent<InvisibleWhenHit>());
		Assert.NotNull(robot.GetComponent<ThunderDome>());
		Assert.True(robot.GetComponent<CustomCharacterController>().AnimatorSet);
		Assert.NotNull(robot.GetComponent<PlayerReferenceForColliders>());
		Assert.Single(EngineHost.SceneObjects(), o => o.name == "LoopCam2(Clone)");
		Assert.DoesNotContain(lines, l => l.Contains("has no type"));
		// The split screen is set up (two players: the overview camera is off), and nothing threw.
		Assert.False(Of<BABSplitScreen>("BABSplitScreen").MainCam.camera.enabled);
		Assert.DoesNotContain(lines, l => l.Contains("exception"));
	}

	[Fact]
	public void SticksMoveTurnAndJumpTheRobot()
	{
		// The opening gives control back at frame 51: player 1 turns from facing +x a quarter right, then walks to its
		// right; player 2 jumps, and lands a second later.
		Play.Match("55-57 Joystick X1=0.5\n60-110 Horizontal1=1\n55 A2\n", 89);
		var one = Play.Find("Player1").transform;
		var two = Of<CustomCharacterController>("Player2");
		Assert.Equal(135f, one.eulerAngles.y, 0);
		Assert.True(two.transform.position.y > 4);
		Assert.Equal(0, two.Jump.NumberOfJumps);
		Play.Until(164);
		Assert.True(one.position.x < -10.3f && one.position.z < -0.3f);
		Assert.Equal(0.5f, two.transform.position.y, 2);
		Assert.Equal(1, two.Jump.NumberOfJumps);
	}

	[Fact]
	public void ShotsHeatTheGunAndReloadCoolsIt()
	{
		// Three shots heat it; Reload at 40; the held Fire does nothing while it reloads.
		Play.Match("15-34 Fire1\n40 Reload1\n45-70 Fire1\n", 69);
		var gun = Of<WeaponManager>("Player1");
		Assert.True(gun.Data.Reloading);
		Assert.InRange(gun.Data.CurrentOverheat, 90, 110);
		Play.Until(94);
		Assert.False(gun.Data.Reloading);
		Assert.Equal(0f, gun.Data.CurrentOverheat, 0);
	}

	[Fact]
	public void AShotRobotDiesWatchesTheKillCameraAndRespawns()
	{
		Play.Match(Kill + "112-150 A2\n", 69);
		var health = Of<HealthManager>("Player2");
		Assert.Equal(80f, health.Health);
		Play.Until(109);
		Assert.True(health.PlayingRespawnCam);
		Assert.True(Play.Find("LoopCam2(Clone)").camera.enabled);
		Assert.True(Of<GUITexture>("2PressA").enabled);
		Assert.True(Play.Find("Player2").collider.isTrigger);
		// A skips the rest of the three seconds, held or not.
		Play.Until(116);
		Assert.False(health.PlayingRespawnCam);
		Assert.Equal(100f, health.Health);
		Assert.Contains(Of<RespawnPoints>("RespawnHolder").Points, p => Vector3.Distance(p.transform.position, Play.Find("Player2").transform.position) < 0.5f);
		Assert.NotNull(Play.Find("Player2").GetComponent<TempInvinc>());
		Assert.False(Of<GUITexture>("2PressA").enabled);
	}

	[Fact]
	public void ABurningRobotShotDownDiesOnceAndItsFireGoesOut()
	{
		// Player 1's fire shots: the fifth takes the burning player 2 below zero (frame 99).
		Play.Match(Kill, 110, "Gun=1");
		var health = Of<HealthManager>("Player2");
		Assert.True(health.PlayingRespawnCam);
		Assert.Single(EngineHost.SceneObjects(), o => o.name == "DeathExplodeEmitter(Clone)");
		Assert.False(Play.Find("Player2").GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.Equal(100, Of<PointsAggregator>("Player1").TotalPoints);
	}

	[Fact]
	public void ARespawnPointRestsAfterEveryUse()
	{
		// Player 2 dies in the spike pit five times, 4.4 s apart: one of the four points is used twice, and each time
		// it stays marked for its three seconds.
		Play.Match("", 51);
		var two = Play.Find("Player2");
		var points = Of<RespawnPoints>("RespawnHolder").Points;
		for (int i = 0; i < 5; i++)
		{
			two.transform.position = new Vector3(25, 0.6f, -25);
			Game.Run(160);
			var point = points.OrderBy(p => Vector3.Distance(p.transform.position, two.transform.position)).First();
			Game.Run(60);
			Assert.True(point.GetComponent<RespawnObject>().RecentlyUsed);
		}
	}

	[Fact]
	public void TheKillIsCreditedToTheShooterOnTheScoreboard()
	{
		Play.Match(Kill, 108);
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
		Play.Match("10 F\n70 F\n", 64);
		var timer = Of<RoundTimer>("Terrain");
		Assert.True(RoundTimer.GlobalBetweenRound);
		Assert.False(Of<StateMachineController>("Player1").movementAllowed);
		Assert.Equal(2, timer.CurrentRound);
		Assert.StartsWith("10 Seconds Until Round: 2", Of<GUIText>("RoundTime").text);
		Assert.Equal(1, Of<Scoreboard>("Scoreboard").Player1Points);
		Play.Until(129);
		Assert.True(timer.InRound);
		Assert.False(RoundTimer.GlobalBetweenRound);
		Assert.True(Of<StateMachineController>("Player1").shootingAllowed);
		Assert.Equal("Round 2", Of<GUIText>("RoundNumber").text);
	}

	[Fact]
	public void ScrollLockEndsTheGameAtOnce()
	{
		// The game's results go to the victory screen on EndOfGameObject (read here as the scene loads).
		var lines = Play.Match("10 ScrollLock\n", 10);
		Assert.Contains($"frame {Play.At(10)}: loaded scene VictoryScene (index 7)", lines);
		var results = Of<PersistentScript>("EndOfGameObject");
		Assert.True(results.P1Playing && results.P2Playing && !results.P3Playing);
		Assert.Equal(2, results.lastPlayersToBePlaying);
		Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { results.player1Place, results.player2Place, results.player3Place, results.player4Place });
	}

	[Fact]
	public void WithAutoPlayTheBotsCountDownSeekAndShoot()
	{
		// Button 8 in the main menu turns AutoPlay on; then the way to the arena as the others.
		var lines = Play.Match("", 169, menu: "3 8");
		Assert.Contains(lines, l => l.EndsWith("loaded scene BuildABot (index 6)"));
		Assert.True(Of<StateMachineController>("Player2").StateMachineActivated);
		foreach (string step in new[] { "Starting in 3...", "Starting in 1...", "Start AI", "Start Seeking", "Start Destroying", "shooting" })
			Assert.Contains(lines, l => l.EndsWith(step));
		Assert.Contains(EngineHost.SceneObjects(), o => o.name.StartsWith("Player2FiredBullet"));
	}

	[Fact]
	public void ABotChasesTheNearestOpponentAndTheLastOneLeftWins()
	{
		// AutoPlay with four bots; held apart beyond sight, player 1's nearest opponent is player 3 (32 away), then
		// player 4 (38), then player 2 (56); it turns to player 3.
		Play.StartSetUp("4 Alpha1\n4 Alpha2\n4 Alpha3\n4 Alpha4\n17 Start1\n17 Start2\n17 Start3\n17 Start4\n32 Start1", "3 8");
		Play.Until(190);
		var at = new[] { new Vector3(-20, 0.6f, -20), new Vector3(20, 0.6f, 20), new Vector3(12, 0.6f, -20), new Vector3(-20, 0.6f, 18) };
		for (int f = 0; f < 100; f++)
		{
			for (int p = 0; p < 4; p++) Play.Find("Player" + (p + 1)).transform.position = at[p];
			Game.Run(1);
		}
		Assert.True(Play.Find("Player1").transform.forward.x > 0.9f);
		// The others gone, player 1 wins.
		for (int p = 2; p <= 4; p++) Object.Destroy(Play.Find("Player" + p));
		var lines = Play.Until(300);
		Assert.Contains(lines, l => l.EndsWith("Won"));
		Assert.DoesNotContain(lines, l => l.Contains("StateMachineController."));
	}

	[Fact]
	public void TheGunBurnsOutAtMaxOverheatAndVentsBackToZero()
	{
		// Fire held throughout: the twelfth shot (frame 114) burns the gun out at 500; it vents 50 a second and fires
		// again once below zero.
		Play.Match("15-670 Fire1\n", 119);
		var gun = Of<WeaponManager>("Player1");
		Assert.True(gun.Data.BurntOut);
		Assert.Equal(494f, gun.Data.CurrentOverheat, 0);
		Play.Until(369);
		Assert.True(gun.Data.BurntOut);
		Assert.Equal(244f, gun.Data.CurrentOverheat, 0);
		Play.Until(619);
		Assert.False(gun.Data.BurntOut);
		Assert.Equal(45f, gun.Data.CurrentOverheat, 0);
	}

	[Fact]
	public void AKillIsCreditedOnceADeath()
	{
		// Two killing blows on one robot before it dies count once; after its respawn (A skips the kill camera) it counts again.
		Play.Match("6 A2\n", 2);
		var shot = ((GameObject)Object.Instantiate(Resources.Load("Player1BulletBlank"))).GetComponent<BaseBullet>();
		shot.Owner = Play.Find("Player1");
		shot.Stats.Damage = 150;
		shot.DealDamage(Play.Find("Player2"));
		shot.DealDamage(Play.Find("Player2"));
		var score = Of<Scoreboard>("Scoreboard");
		Assert.Equal(1, score.Player1Kills);
		Play.Until(7);
		Assert.Equal(100f, Of<HealthManager>("Player2").Health);
		shot.DealDamage(Play.Find("Player2"));
		Assert.Equal(2, score.Player1Kills);
		Assert.Equal(2, score.Player2Deaths);
	}

	[Fact]
	public void ARoundsPointGoesToEveryPlayerTiedOnMostKills()
	{
		// Round 1: player 1 kills player 2 and alone has the most. Round 2: nobody kills, so all four tie on none.
		Play.Match(Kill + "110 F\n170 F\n230 F\n", 164);
		var score = Of<Scoreboard>("Scoreboard");
		Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { score.Player1Points, score.Player2Points, score.Player3Points, score.Player4Points });
		Assert.True(Of<GUITexture>("Crown1").enabled);
		Assert.False(Of<GUITexture>("Crown2").enabled);
		Play.Until(284);
		Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { score.Player1Points, score.Player2Points, score.Player3Points, score.Player4Points });
	}

	[Fact]
	public void TheGameEndsWhenAPlayerReachesPointsToWin()
	{
		// Three rounds all tied on no kills: everyone reaches PointsToWin (3) at the end of the third.
		Play.Match("10 F\n70 F\n130 F\n190 F\n250 F\n", 269);
		Assert.Equal("BuildABot", Application.loadedLevelName);
		Assert.Equal(2, Of<Scoreboard>("Scoreboard").Player1Points);
		var lines = Play.Until(301);
		Assert.Contains($"frame {Play.At(301)}: loaded scene VictoryScene (index 7)", lines);
		var results = Of<PersistentScript>("EndOfGameObject");
		Assert.Equal(new[] { 3, 3, 3, 3 }, new[] { results.player1RoundsWon, results.player2RoundsWon, results.player3RoundsWon, results.player4RoundsWon });
	}
}
