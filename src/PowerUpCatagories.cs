/*
 * Supplies the upgrade ids available to each of six body slots. Start replaces the six public
 * lists with new ones and fills them in a fixed order, and the Get methods hand out those same
 * list objects. PopulateUpgradeLists reads them on its first Update, which Unity runs after this
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpCatagories : MonoBehaviour {

    /// <summary>
    /// Public and therefore serialized, but Start overwrites all six with new lists, so Inspector
    /// edits are discarded; the order of the Add calls below sets the order of entries in
    /// PopulateUpgradeLists.
    /// </summary>
    public List<UpgradesEnums.UpgradeIds> HeadUpgrades;
    public List<UpgradesEnums.UpgradeIds> BackUpgrades;
    public List<UpgradesEnums.UpgradeIds> ArmUpgrades;
    public List<UpgradesEnums.UpgradeIds> LegUpgrades;
    public List<UpgradesEnums.UpgradeIds> ChestUpgrades;
    public List<UpgradesEnums.UpgradeIds> GunUpgrades;

    // Use this for initialization
    void Start () {

        HeadUpgrades = new List<UpgradesEnums.UpgradeIds>();
        BackUpgrades = new List<UpgradesEnums.UpgradeIds>();
        ArmUpgrades = new List<UpgradesEnums.UpgradeIds>();
        LegUpgrades = new List<UpgradesEnums.UpgradeIds>();
        ChestUpgrades = new List<UpgradesEnums.UpgradeIds>();
        GunUpgrades = new List<UpgradesEnums.UpgradeIds>();

        // None comes first for Head, Arm, Gun and Leg, so it sits at index 0 in those slots; Back
        // and Chest get no None at all.
        HeadUpgrades.Add(UpgradesEnums.UpgradeIds.None);
        HeadUpgrades.Add(UpgradesEnums.UpgradeIds.BlackHole);
        HeadUpgrades.Add(UpgradesEnums.UpgradeIds.RobotsSometimesWeep);
        HeadUpgrades.Add(UpgradesEnums.UpgradeIds.GodKing);
        HeadUpgrades.Add(UpgradesEnums.UpgradeIds.TripleShot);
        HeadUpgrades.Add(UpgradesEnums.UpgradeIds.Trail);

        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.None);
        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.Bouncy);
        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.GiantBullets);
        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.Launch);
        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.Pull);
        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.HomingBullet);
        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.BulletSwirl);
        ArmUpgrades.Add(UpgradesEnums.UpgradeIds.StickyBullets);

        BackUpgrades.Add(UpgradesEnums.UpgradeIds.ThunderDome);
        BackUpgrades.Add(UpgradesEnums.UpgradeIds.Dash);
        BackUpgrades.Add(UpgradesEnums.UpgradeIds.Smokes);
        BackUpgrades.Add(UpgradesEnums.UpgradeIds.AreaBlast);

        ChestUpgrades.Add(UpgradesEnums.UpgradeIds.Invisibility);
        ChestUpgrades.Add(UpgradesEnums.UpgradeIds.GrowPlayer);
        ChestUpgrades.Add(UpgradesEnums.UpgradeIds.SmokesOnHit);
        ChestUpgrades.Add(UpgradesEnums.UpgradeIds.InverseControlls);
        // LifeSteal is added before Meteor, so that is also their order in the chest entries.
        ChestUpgrades.Add(UpgradesEnums.UpgradeIds.LifeSteal);
        ChestUpgrades.Add(UpgradesEnums.UpgradeIds.Meteor);

        GunUpgrades.Add(UpgradesEnums.UpgradeIds.None);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.Fire);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.Explode);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.Sniper);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.MachineGun);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.Inflation);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.SpinPlayer);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.Obnoxious);
        GunUpgrades.Add(UpgradesEnums.UpgradeIds.DasBoot);

        LegUpgrades.Add(UpgradesEnums.UpgradeIds.None);
        LegUpgrades.Add(UpgradesEnums.UpgradeIds.DoubleJump);
        LegUpgrades.Add(UpgradesEnums.UpgradeIds.Cleats);
        LegUpgrades.Add(UpgradesEnums.UpgradeIds.TrickLeg);
        LegUpgrades.Add(UpgradesEnums.UpgradeIds.Sprinter);

    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Each getter returns the live list rather than a copy, so changes a caller makes show up
    /// here, and a call before Start returns the Inspector-serialized contents.
    /// </summary>
    public List<UpgradesEnums.UpgradeIds> GetHeadUpgrades()
    {
        return HeadUpgrades;
    }

    public List<UpgradesEnums.UpgradeIds> GetChestUpgrades() {
        return ChestUpgrades;
    }

    public List<UpgradesEnums.UpgradeIds> GetBackUpgrades() {
        return BackUpgrades;
    }

    public List<UpgradesEnums.UpgradeIds> GetArmUpgrades() {
        return ArmUpgrades;
    }

    public List<UpgradesEnums.UpgradeIds> GetGunUpgrades() {
        return GunUpgrades;
    }
    

    public List<UpgradesEnums.UpgradeIds> GetLegUpgrades() {
        return LegUpgrades;
    }
}
