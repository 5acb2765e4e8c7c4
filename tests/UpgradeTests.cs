// The upgrades the robots' parts carry: chosen in CharacterSetup, then at work in the arena.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	static int Count(string name) => EngineHost.SceneObjects().Count(o => o.name == name);

	[Fact]
	public void BulletUpgradesChangeWhatTheShotsDo()
	{
		// Triple Shot, Launch, Fire and Invert Controls; two shots at player 2.
		Play.Match("61-71 Fire1", 120, "Head=4 Arm=3 Gun=1 Chest=3");
		var shot = Play.Find("Player1BulletBase").GetComponents<Component>().Select(c => c.GetType().Name);
		Assert.Subset(shot.ToHashSet(), new[] { "TripleShot", "LaunchInAirBullets", "FireDmg", "InverseControlls" }.ToHashSet());
		// The first shot's two copies fly on either side of player 2, who is launched, burning and looks the other way.
		Assert.Equal(2, Count("Player1FiredBullet1(Clone)"));
		var target = Play.Find("Player2");
		Assert.NotNull(target.GetComponent<LaunchScript>());
		Assert.True(target.transform.position.y > 2);
		Assert.NotNull(target.GetComponent<InverseSupport>());
		Assert.True(target.GetComponent<CustomCharacterController>().Look.InvertX);
		float health = target.GetComponent<HealthManager>().Health;
		Assert.True(health < 80 && health != Math.Round(health));
	}

	[Fact]
	public void ABouncyShotHurtsTheRobotItHitsAndComesBackOffIt()
	{
		// Player 2 stands 20 ahead of player 1.
		Play.Match("61 Fire1", 130, "Arm=1");
		var shot = Play.Find("Player1FiredBullet1");
		Assert.True(shot.rigidbody.velocity.x < 0 && shot.transform.position.x < 8);
		Assert.Equal(80f, Play.Find("Player2").GetComponent<HealthManager>().Health);
	}

	[Fact]
	public void RobotUpgradesAndAbilitiesChangeTheRobot()
	{
		// Area Blast on B, the Machine Gun and Double Jump; player 2 is a God King.
		Play.Match("61 B1\n63-81 Fire1\n126 A1\n136 A1", 62, "Back=3 Gun=4 Legs=1", "Head=3");
		Assert.Equal(16, Count("Player1BulletBase(Clone)"));
		var robot = Play.Find("Player1");
		var gun = robot.GetComponent<WeaponManager>().BulletData;
		Assert.Equal((10f, 20f, 0f), (gun.Damage, gun.OverheatCost, gun.FireRate));
		Play.Until(140);
		Assert.True(robot.transform.position.y > 2);
		Assert.Equal(0, robot.GetComponent<CustomCharacterController>().Jump.NumberOfJumps);
		// The machine gun killed player 2, who came back where he fell, without the kill camera.
		var king = Play.Find("Player2");
		Assert.Equal(1, Count("DeathExplodeEmitter(Clone)"));
		Assert.False(king.GetComponent<HealthManager>().PlayingRespawnCam);
		Assert.Equal(10, king.transform.position.x, 0);
	}

	[Fact]
	public void GiantShotsHitWiderAndBlackHolesHurtAndAreRecycledAtThreeAPlayer()
	{
		// Giant shots, fired 2.4 degrees wide of player 2, where a plain shot misses. The first leaves a black hole on
		// him, whose particles hurt him beyond the shot's 20; five more follow.
		Play.Match("60 Joystick X1=0.08\n61 Fire1\n131-171 Fire1", 125, "Head=1 Arm=2");
		Assert.True(Play.Find("Player2").GetComponent<HealthManager>().Health < 70);
		Play.Until(310);
		Assert.Equal(3, Count("Player1BlackHole"));
		Assert.Equal(3, BlackHoleGenerator.P1BHMade);
	}

	[Fact]
	public void AbilitiesWaitForTheirCooldown()
	{
		// Area Blast (7 s) and the Thunderdome, player 2's first back part (15 s), each used twice 0.8 s apart.
		Play.Match("61 B1\n61 B2\n101 B1\n101 B2", 105, "Back=3");
		Assert.Equal(16, Count("Player1BulletBase(Clone)"));
		Assert.Equal(1, Count("ThunderDome(Clone)"));
		Assert.Equal(0.9f, Play.Find("Player1").GetComponent<WeaponManager>().CurAbilityTime, 1);
	}

	[Fact]
	public void ATrickLegDodgeTakesNoDamage()
	{
		// Shots at player 2, who dodges one in five: a dodge gives back the shot's damage and a second's cover. Five shots
		// hit before he dies; with seed 3 he dodges the fifth.
		Play.Match("61-160 Fire1", 60, "", "Legs=3", seed: 3);
		var health = Play.Find("Player2").GetComponent<HealthManager>();
		int dodges = 0;
		for (int f = 61; f <= 160; f++)
		{
			float before = health.Health;
			int covers = health.gameObject.GetComponents<TempInvinc>().Length;
			Play.Until(f);
			if (health.gameObject.GetComponents<TempInvinc>().Length <= covers) continue;
			dodges++;
			Assert.Equal(before, health.Health);
		}
		Assert.True(dodges > 0);
	}

	[Fact]
	public void TrailPiecesAreWorthFivePoints()
	{
		// Bullet Trail: 30 frames into its flight the shot leaves a piece behind.
		Play.Match("61 Fire1", 100, "Head=5");
		Assert.Equal(5, Play.Find("Player1FiredBullet1(Clone)").GetComponent<BulletTrail>().PointValue);
	}

	[Fact]
	public void StickyPuddlesAreMadeAgainAfterGoingBackToTheSetUp()
	{
		// Sticky shots, turning between them, leave the most puddles, ten; then Build A Bot from the pause menu and a
		// second match with them, where a shot at the ground leaves a puddle.
		string ground = "50 Joystick Y1=0.3\n";
		string arena = ground + string.Concat(Enumerable.Range(0, 10).Select(k => $"{61 + 10 * k}-{64 + 10 * k} Joystick X1=0.3\n{66 + 10 * k} Fire1\n"));
		arena += "190 Escape\n192 Vertical1=-1\n194 Vertical1=-1\n196 Vertical1=-1\n198 A1\n200 Up\n202 A1\n";
		Play.Match(arena + Play.Shift(Play.Join(ground + "61 Fire1", "Arm=7"), 202), 189, "Arm=7");
		Assert.Equal(10, Count("Player1StickyPool"));
		// The second arena loads 63 frames after the set-up.
		Play.Until(202 + 63 + 100);
		Assert.Equal(1, Count("Player1StickyPool"));
	}
}
