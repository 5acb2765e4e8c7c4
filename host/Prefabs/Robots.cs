// The three robot bodies each player builds in CharacterSetup and fights with in the arena, and the parts catalogue the
// set-up screen shows the parts from.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterRobots()
	{
		// The creation screens' body order: Basic is the medium robot, FourArms the big one, FourLegs the small one.
		EngineHost.RegisterPrefab("Robots/Basic", () => Robot("Basic", "Medium", "Head Chest LeftArm RightGun Back InnerLeftLeg InnerRightLeg"));
		EngineHost.RegisterPrefab("Robots/FourArms", () => Robot("FourArms", "Big", "Head Chest LeftArm RightArm LeftGun RightGun"));
		EngineHost.RegisterPrefab("Robots/FourLegs", () => Robot("FourLegs", "Small", "Head LeftArm RightGun Back InnerLeftLeg InnerRightLeg OuterLeftLeg OuterRightLeg"));
		EngineHost.RegisterPrefab("Parts", () => Parts(new GameObject("Parts"), "Head Chest LeftArm RightArm LeftGun RightGun Back InnerLeftLeg InnerRightLeg OuterLeftLeg OuterRightLeg", true));
	}

	/// <summary>A robot: what its scripts look up on it, here and in the arena, with a part for each upgrade of its slots.</summary>
	static GameObject Robot(string name, string size, string slots)
	{
		var robot = new GameObject(name);
		robot.tag = "Player";
		robot.AddComponent<Rigidbody>();
		// Standing on its bottom, tall enough to take the shots aimed at its gun's height.
		var capsule = robot.AddComponent<CapsuleCollider>();
		capsule.height = 3;
		capsule.center = new Vector3(0, 1, 0);
		// The speeds Sprinter returns to.
		var move = robot.AddComponent<CustomCharacterController>().Move;
		move.GroundMoveSpeed = 10;
		move.MaxSpeed = 30;
		robot.AddComponent<NameAppearance>();
		var body = robot.AddComponent<BodyType>();
		Build.Set(body, size, true);
		robot.AddComponent<PartsManager>();
		// Start adds the player number to each base name, so "Fire" becomes Fire1 for player 1.
		robot.AddComponent<WeaponManager>().Control = new WeaponManager.Controls { FireButton = "Fire", ReloadButton = "Reload", MeleeButton = "Melee", AbilityButton = "B" };
		robot.AddComponent<BulletPowerList>();
		robot.AddComponent<HealthManager>();
		var sfx = robot.AddComponent<SoundFXManager>();
		sfx.Source = robot.AddComponent<AudioSource>();
		foreach (var f in typeof(SoundFXManager).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sfx, Resources.Load<AudioClip>(f.Name));
		// A human plays it; AutoPlay turns the bot AI on in the arena.
		robot.AddComponent<StateMachineController>().StateMachineActivated = false;
		// HealthManager burns with the robot's first ParticleSystem; the scripts find the camera at child(2).child(0).
		Build.Obj("Burning", robot).AddComponent<ParticleSystem>();
		Build.Obj("GunOverheat", robot).AddComponent<ParticleSystem>();
		var rotator = Build.Obj("CameraRotator", robot, new Vector3(0, 1, 0));
		var look = rotator.AddComponent<JoystickLook>();
		look.Body = robot;
		look.Cam = Build.Obj("Camera", rotator);
		look.Cam.AddComponent<Camera>();
		Build.Obj("Bullet_Spawn_LOC", rotator, new Vector3(0, 0, 1));
		var show = robot.AddComponent<BetweenRoundShowCam>();
		show.CameraRotator = rotator;
		show.Cam = look.Cam;
		// The mounts the scripts look up: JoystickLook's neck, the back Smokes lets its smoke out of, BodyType's guns.
		look.Neck = Build.Obj("Neck", robot);
		Build.Obj("Back", robot);
		foreach (string gun in new[] { "LeftGun", "RightGun" })
			if (slots.Contains(gun)) Build.Set(body, gun, Build.Obj(gun, robot));
		return Parts(robot, slots, false);
	}

	/// <summary>Under the object, a part for each slot (a PartType flag) and each upgrade PowerUpCatagories offers in that
	/// slot, in its order, named "Slot Upgrade"; a robot has only the first of each slot fitted.</summary>
	static GameObject Parts(GameObject root, string slots, bool allFitted)
	{
		var offers = new GameObject().AddComponent<PowerUpCatagories>();
		offers.gameObject.SendMessage("Start");
		foreach (string slot in slots.Split(' '))
		{
			var upgrades = (List<UpgradesEnums.UpgradeIds>)typeof(PowerUpCatagories)
				.GetField(Regex.Match(slot, "Head|Chest|Arm|Gun|Back|Leg").Value + "Upgrades").GetValue(offers);
			foreach (var upgrade in upgrades)
			{
				var part = Build.Obj(slot + " " + upgrade, root).AddComponent<PartType>();
				Build.Set(part, slot, true);
				part.Power = upgrade;
				part.gameObject.AddComponent<MeshRenderer>();
				part.gameObject.SetActive(allFitted || upgrade == upgrades[0]);
			}
		}
		Object.DestroyImmediate(offers.gameObject);
		return root;
	}
}
