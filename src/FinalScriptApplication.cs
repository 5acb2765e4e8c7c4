/*
 * Once, on its first frame, finds the robots named Player1 to Player4 and, for each one present,
 * applies a powerup for every active body part, then calls reconnect and setup methods on its
 * controller, health and weapon components. WalkThroughParts scans the robot's PartsManager lists;
 * active parts feed their upgrade id to ApplyScript, and inactive heads have their colliders
 * switched off. ApplyScript attaches the matching Activate component to a throwaway object, sends
 * it ActivatePowerup with the robot, and destroys it at once.
 */
using UnityEngine;

public class FinalScriptApplication : MonoBehaviour {
	/// <summary>
	/// Cleared before any work, so an exception partway through does not cause a retry on the next
	/// frame.
	/// </summary>
	bool FirstUpdate = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Setup waits for the first Update rather than Start because Unity runs Start on the
		// scene's objects before any Update, so the robots have finished their own Start by now.
		if(FirstUpdate == true)
		{
			FirstUpdate = false;
			
			// GameObject.Find returns only active objects and null when none match, so absent or
			// disabled robots are skipped entirely.
			GameObject Robot = GameObject.Find("Player1");
			if(Robot != null)
			{
				WalkThroughParts(Robot);
				// Powerups are applied before these three calls, and the same four steps repeat in
				// this order for each player; a robot found by name must carry all three
				// components.
				Robot.GetComponent<CustomCharacterController>().ReConnectAnimationControllers();
				Robot.GetComponent<HealthManager>().CreateKillCameras();
				Robot.GetComponent<WeaponManager>().ReconnectHeadColliders();
			}
			
			Robot = GameObject.Find("Player2");
			if(Robot != null)
			{
				WalkThroughParts(Robot);
				Robot.GetComponent<CustomCharacterController>().ReConnectAnimationControllers();
				Robot.GetComponent<HealthManager>().CreateKillCameras();
				Robot.GetComponent<WeaponManager>().ReconnectHeadColliders();
			}
			
			Robot = GameObject.Find("Player3");
			if(Robot != null)
			{
				WalkThroughParts(Robot);
				Robot.GetComponent<CustomCharacterController>().ReConnectAnimationControllers();
				Robot.GetComponent<HealthManager>().CreateKillCameras();
				Robot.GetComponent<WeaponManager>().ReconnectHeadColliders();
			}
			
			Robot = GameObject.Find("Player4");
			if(Robot != null)
			{
				WalkThroughParts(Robot);
				Robot.GetComponent<CustomCharacterController>().ReConnectAnimationControllers();
				Robot.GetComponent<HealthManager>().CreateKillCameras();
				Robot.GetComponent<WeaponManager>().ReconnectHeadColliders();
			}
		}
	}
	/// <summary>
	/// Scans nine part lists and applies the upgrade of each part that is active in the hierarchy,
	/// in the order heads, chests, arms, guns, backs, inner left legs, outer left legs. Every
	/// active part must have a PartType component.
	/// </summary>
	void WalkThroughParts(GameObject Robot)
	{
		PartsManager PM = Robot.GetComponent<PartsManager>();
		foreach(GameObject go in PM.Heads)
		{
			
			// activeInHierarchy counts a part under a disabled parent as unselected. Example:
			// three heads in the list with one active apply one powerup, and the other two lose
			// their colliders.
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
			else
			{
				// Only the head list does this; inactive parts in the other lists keep their
				// colliders as they are.
				Collider[] cs = go.GetComponentsInChildren<Collider>();
				foreach(Collider c in cs)
				{	
					c.enabled = false;
				}
			}
		}
		
		foreach(GameObject go in PM.Chests)
		{
		if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}
		
		foreach(GameObject go in PM.LeftArms)
		{
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}
		
		foreach(GameObject go in PM.RightArms)
		{
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}

		foreach(GameObject go in PM.LeftGuns)
		{
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}

		foreach(GameObject go in PM.RightGuns)
		{
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}
		
		foreach(GameObject go in PM.Backs)
		{
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}
		
		foreach(GameObject go in PM.InnerLeftLegs)
		{
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}
		
		foreach(GameObject go in PM.OuterLeftLegs)
		{
			if(go.activeInHierarchy)
			{
				ApplyScript(go.GetComponent<PartType>().Power,Robot);
			}
		}
	}
	
	
	/// <summary>
	/// Maps one upgrade id to its Activate component and runs it against the robot go. AddComponent
	/// attaches it, which also runs its Awake. SendMessage then calls ActivatePowerup at once on
	/// Temp's components with go as the argument, and DestroyImmediate removes Temp. Start on that
	/// component never runs, and whatever the powerup does must be finished or stored on the robot
	/// by the time SendMessage returns.
	/// </summary>
	void ApplyScript(UpgradesEnums.UpgradeIds type, GameObject go)
	{
		// Created even for None and unknown ids, so those cases still make and destroy an empty
		// object.
		GameObject Temp = new GameObject();
		switch (type){
		case UpgradesEnums.UpgradeIds.None:
			break;
			
		case UpgradesEnums.UpgradeIds.AreaBlast:
			Temp.AddComponent<ActivateAreaBlast>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.AfterImage:
			Temp.AddComponent<ActivateAfterImage>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.AirJupiters:
			Temp.AddComponent<ActivateAirJupiters>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Bouncy:
			Temp.AddComponent<ActivateBouncyBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.BlackHole:
			Temp.AddComponent<ActivateBlackHole>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.BulletSwirl:
			Temp.AddComponent<ActivateBulletSwirl>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.BRB:
			Temp.AddComponent<ActivateBRB>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Berserk:
			Temp.AddComponent<ActivateBerserk>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Boomerang:
			Temp.AddComponent<ActivateBoomerang>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.BigFoot:
			Temp.AddComponent<ActivateBigFoot>();
			Temp.SendMessage("ActivatePowerup", go);
			break;	
		case UpgradesEnums.UpgradeIds.Colliding:
			Temp.AddComponent<ActivateCollidingBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;		
		case UpgradesEnums.UpgradeIds.Cleats:
			Temp.AddComponent<ActivateCleats>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.DoubleJump:
			Temp.AddComponent<ActivateDoubleJump>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Dash:
			Temp.AddComponent<ActivateDash>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.DoubleShot:
			Temp.AddComponent<ActivateDoubleShot>();
			Temp.SendMessage("ActivatePowerup", go);
			break;					
		case UpgradesEnums.UpgradeIds.DasBoot:
			Temp.AddComponent<ActivateDasBoot>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Explode:
			Temp.AddComponent<ActivateExplodeBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Flight:
			// Flight and Hover both attach ActivateHover, so the two ids give the same powerup.
			Temp.AddComponent<ActivateHover>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Fire:
			Temp.AddComponent<ActivateFireBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.GrowPlayer:
			Temp.AddComponent<ActivateGrowthBullet>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.GiantBullets:
			Temp.AddComponent<ActivateGiantBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;			
		case UpgradesEnums.UpgradeIds.GodKing:
			Temp.AddComponent<ActivateGodKing>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Hover:
			Temp.AddComponent<ActivateHover>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.HomingBullet:
			Temp.AddComponent<ActivateHomingBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Invisibility:
			Temp.AddComponent<ActivateInvisibility>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.InverseControlls:
			Temp.AddComponent<ActivateInverseControlls>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Inflation:
			Temp.AddComponent<ActivateInflationBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.KnockBack:
			Temp.AddComponent<ActivateKnockBack>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Launch:
			Temp.AddComponent<ActivateLaunchInAirBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;

		case UpgradesEnums.UpgradeIds.LifeSteal:
			Temp.AddComponent<ActivateLifeSteal>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Meteor:
			Temp.AddComponent<ActivateMeteorStrike>();
			Temp.SendMessage("ActivatePowerup", go);
			break;	
			
		case UpgradesEnums.UpgradeIds.MachineGun:
			Temp.AddComponent<ActivateMachineGun>();
			Temp.SendMessage("ActivatePowerup", go);
			break;

		case UpgradesEnums.UpgradeIds.Obnoxious:
			Temp.AddComponent<ActivateObnoxious>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Piercing:
			Temp.AddComponent<ActivatePiercingBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Pull:
			Temp.AddComponent<ActivateMagnetBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.PoisonBullets:
			Temp.AddComponent<ActivatePoisonBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.RobotsSometimesWeep:
			Temp.AddComponent<ActivateRobotsSometimesWeep>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.RPS:
			Temp.AddComponent<ActivateRPS>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Shotgun:
			Temp.AddComponent<ActivateShotGun>();
			Temp.SendMessage("ActivatePowerup", go);
			break;	
			
		case UpgradesEnums.UpgradeIds.SmokesOnHit:
			Temp.AddComponent<ActivateSmokeOnHit>();
			Temp.SendMessage("ActivatePowerup", go);
			break;		
		case UpgradesEnums.UpgradeIds.Sniper:
			Temp.AddComponent<ActivateSniper>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Smokes:
			Temp.AddComponent<ActivateSmokes>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.StickyBullets:
			Temp.AddComponent<ActivateStickyBullets>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
		case UpgradesEnums.UpgradeIds.SpinPlayer:
			Temp.AddComponent<ActivateSpinPlayer>();
			Temp.SendMessage("ActivatePowerup", go);
			break;	
		case UpgradesEnums.UpgradeIds.Sprinter:
			Temp.AddComponent<ActivateSprinter>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.Trail:
			Temp.AddComponent<ActivateTrail>();
			Temp.SendMessage("ActivatePowerup", go);
			break;		
		case UpgradesEnums.UpgradeIds.ThunderDome:
			Temp.AddComponent<ActivateThunderDome>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.TeleportShield:
			Temp.AddComponent<ActivateTeleportShield>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.TripleShot:
			Temp.AddComponent<ActivateTripleShot>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.TrickLeg:
			Temp.AddComponent<ActivateTrickLeg>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		case UpgradesEnums.UpgradeIds.WallJump:
			Temp.AddComponent<ActivateWallJump>();
			Temp.SendMessage("ActivatePowerup", go);
			break;
			
		// Any id without a case lands here; go is the robot, so the message names the robot rather
		// than the part.
		default:
			print (go.name + " has no type");
			break;	
		}
		// Removes Temp within this frame rather than at its end, so the empty object and its
		// Activate component do not linger in the scene.
		DestroyImmediate(Temp);
	}
}
