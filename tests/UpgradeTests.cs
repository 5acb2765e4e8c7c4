// The upgrades the robots' parts carry: chosen in CharacterSetup, then at work in the arena.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	static readonly string[] Slots = { "Head", "Arm", "Legs", "Back", "Gun", "Chest" };

	/// <summary>Players 1 and 2 join, open each chosen slot of the medium robot ("Gun=1": the spots stand Head Arm /
	/// Legs Back / Gun Chest, two to a row), go down the list to the part, close it and ready; then the arena's input,
	/// its frames counted from the arena's load, runs for the frames, and is returned to run on. Player 1 faces
	/// player 2, 20 ahead, and levels his aim.</summary>
	static InputScript Fight(string p1, string p2, string arena, int frames)
	{
		var input = new StringBuilder();
		int load = 0;
		for (int p = 1; p <= 2; p++)
		{
			int t = 14, at = 0;
			input.Append($"2 Alpha{p}\n");
			foreach (string[] pick in (p == 1 ? p1 : p2).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split('=')))
			{
				int spot = Array.IndexOf(Slots, pick[0]);
				for (; at / 2 != spot / 2; at += at < spot ? 2 : -2, t += 13) input.Append($"{t} Vertical{p}={(at < spot ? -1 : 1)}\n");
				for (; at != spot; at += spot - at, t += 13) input.Append($"{t} Horizontal{p}={spot - at}\n");
				input.Append($"{t} A{p}\n");
				for (int i = 0; i < int.Parse(pick[1]); i++) input.Append($"{t += 2} Vertical{p}=-1\n");
				input.Append($"{t += 2} A{p}\n");
				t += 2;
			}
			input.Append($"{t} Start{p}\n");
			load = Math.Max(load, t + 13);
		}
		input.Append($"{load - 1} Start1\n");
		foreach (string line in ("40 Joystick Y1=0.05\n" + arena).Split('\n', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] span = line.Split(' ', 2)[0].Split('-');
			input.Append(string.Join("-", span.Select(f => int.Parse(f) + load)) + " " + line.Split(' ', 2)[1] + "\n");
		}
		Play.Run("CharacterSetup", input.ToString(), load + frames);
		return InputScript.Parse(input.ToString());
	}

	static int Count(string name) => EngineHost.SceneObjects().Count(o => o.name == name);

	[Fact]
	public void BulletUpgradesChangeWhatTheShotsDo()
	{
		// Triple Shot, Launch, Fire and Invert Controls; two shots at player 2.
		Fight("Head=4 Arm=3 Gun=1 Chest=3", "", "60-70 Fire1", 120);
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
	public void RobotUpgradesAndAbilitiesChangeTheRobot()
	{
		// Area Blast on B, the Machine Gun and Double Jump; player 2 is a God King.
		var input = Fight("Back=3 Gun=4 Legs=1", "Head=3", "60 B1\n62-80 Fire1\n125 A1\n135 A1", 62);
		Assert.Equal(16, Count("Player1BulletBase(Clone)"));
		var robot = Play.Find("Player1");
		var gun = robot.GetComponent<WeaponManager>().BulletData;
		Assert.Equal((10f, 20f, 0f), (gun.Damage, gun.OverheatCost, gun.FireRate));
		Game.Run(78, input);
		Assert.True(robot.transform.position.y > 2);
		Assert.Equal(0, robot.GetComponent<CustomCharacterController>().Jump.NumberOfJumps);
		// The machine gun killed player 2, who came back where he fell, without the kill camera.
		var king = Play.Find("Player2");
		Assert.Equal(1, Count("DeathExplodeEmitter(Clone)"));
		Assert.False(king.GetComponent<HealthManager>().PlayingRespawnCam);
		Assert.Equal(10, king.transform.position.x, 0);
	}

	[Fact]
	public void BlackHolesHurtAndAreRecycledAtThreeAPlayer()
	{
		// One shot leaves a black hole on player 2, whose particles hurt him beyond the shot's 20; five more follow.
		var input = Fight("Head=1", "", "60 Fire1\n130-170 Fire1", 125);
		Assert.True(Play.Find("Player2").GetComponent<HealthManager>().Health < 70);
		Game.Run(185, input);
		Assert.Equal(3, Count("Player1BlackHole"));
		Assert.Equal(3, BlackHoleGenerator.P1BHMade);
	}

	[Fact]
	public void AbilitiesWaitForTheirCooldown()
	{
		// Area Blast (7 s) and the Thunderdome, player 2's first back part (15 s), each used twice 0.8 s apart.
		Fight("Back=3", "", "60 B1\n60 B2\n100 B1\n100 B2", 105);
		Assert.Equal(16, Count("Player1BulletBase(Clone)"));
		Assert.Equal(1, Count("ThunderDome(Clone)"));
		Assert.Equal(0.9f, Play.Find("Player1").GetComponent<WeaponManager>().CurAbilityTime, 1);
	}

	[Fact]
	public void ATrickLegDodgeTakesNoDamage()
	{
		// Shots at player 2, who dodges one in five: a dodge gives back the shot's damage and a second's cover.
		var input = Fight("", "Legs=3", "60-300 Fire1", 60);
		var health = Play.Find("Player2").GetComponent<HealthManager>();
		int dodges = 0;
		for (int f = 0; f < 240; f++)
		{
			float before = health.Health;
			int covers = health.gameObject.GetComponents<TempInvinc>().Length;
			Game.Run(1, input);
			if (health.gameObject.GetComponents<TempInvinc>().Length <= covers) continue;
			dodges++;
			Assert.Equal(before, health.Health);
		}
		Assert.True(dodges > 0);
	}
}
