/*
 * Builds, once, the text entries shown for each body-slot upgrade and hands them to six slot
 * display objects. On its first Update it reads six id lists from the PowerUpCatagories component
 * on the same GameObject. It turns each id into a SpriteList.SSPair holding a description, a
 * "works well with" line, a "does not work well with" line and the id itself, and appends it to
 * that slot's list. Ids with no case in the slot's switch are skipped, so each output list keeps
 * the order of its input list. At the end each list goes to the SpriteList on the matching
 * ObjectLists target, and the FirstRun flag stops any rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopulateUpgradeLists : MonoBehaviour {

    /// <summary>
    /// Groups the six slot GameObjects that the built lists are delivered to; Serializable lets
    /// Unity show and save it as one nested block in the Inspector. Each target must be assigned
    /// and carry a SpriteList component, or the GetComponent call at the end of Update yields no
    /// component and the assignment fails with an exception.
    /// </summary>
    [System.Serializable ]
    public class Lists {

        public GameObject Head;
        public GameObject Chest;
        public GameObject Arm;
        public GameObject Gun;
        public GameObject Back;
        public GameObject Leg;

    }

    List<UpgradesEnums.UpgradeIds> heads;
    List<UpgradesEnums.UpgradeIds> legs;
    List<UpgradesEnums.UpgradeIds> chest;
    List<UpgradesEnums.UpgradeIds> arms;
    List<UpgradesEnums.UpgradeIds> guns;
    List<UpgradesEnums.UpgradeIds> back;

    /// <summary>
    /// Public, so Unity serializes these, but Update replaces each with a new list on its first
    /// run, so Inspector values are discarded; afterwards each field refers to the same list object
    /// its SpriteList target holds.
    /// </summary>
    public List<SpriteList.SSPair> HeadSpriteAndScript;
    public List<SpriteList.SSPair> LegSpriteAndScript;
    public List<SpriteList.SSPair> ChestSpriteAndScript;
    public List<SpriteList.SSPair> ArmSpriteAndScript;
    public List<SpriteList.SSPair> GunSpriteAndScript;
    public List<SpriteList.SSPair> BackSpriteAndScript;

    /// <summary>
    /// Created inline so the container exists even on a freshly added component; its six GameObject
    /// fields stay null until set in the Inspector.
    /// </summary>
    public Lists ObjectLists = new Lists();

    /// <summary>
    /// Gate for the one-time build; it flips to false only at the very end of Update, so if any
    /// step before that throws, the whole build is retried on the next frame.
    /// </summary>
    bool FirstRun = true;

    /// <summary>
    /// Left empty because Unity gives no fixed order among Start calls of different scripts unless
    /// execution order is set, so PowerUpCatagories may not have filled its lists yet at this
    /// point.
    /// </summary>
    private void Start()
    {
        
        
    }

    /// <summary>
    /// Unity calls Start on every object active at scene load before the first Update of any of
    /// them, so by the first call here the PowerUpCatagories lists are populated; every later frame
    /// returns at once.
    /// </summary>
    void Update()
    {
        if (!FirstRun)
        {
            return;
        }

        // Fresh lists on each build, so entries never pile onto serialized or earlier contents.
        HeadSpriteAndScript = new List<SpriteList.SSPair>();
        LegSpriteAndScript = new List<SpriteList.SSPair>();
        ChestSpriteAndScript = new List<SpriteList.SSPair>();
        ArmSpriteAndScript = new List<SpriteList.SSPair>();
        GunSpriteAndScript = new List<SpriteList.SSPair>();
        BackSpriteAndScript = new List<SpriteList.SSPair>();

        // All six calls need a PowerUpCatagories on this same GameObject; the returned lists are
        // that component's own instances, only read here, never changed.
        List<UpgradesEnums.UpgradeIds> HeadUps = gameObject.GetComponent<PowerUpCatagories>().GetHeadUpgrades();
        List<UpgradesEnums.UpgradeIds> LegUps = gameObject.GetComponent<PowerUpCatagories>().GetLegUpgrades();
        List<UpgradesEnums.UpgradeIds> ChestUps = gameObject.GetComponent<PowerUpCatagories>().GetChestUpgrades();
        List<UpgradesEnums.UpgradeIds> ArmUps = gameObject.GetComponent<PowerUpCatagories>().GetArmUpgrades();
        List<UpgradesEnums.UpgradeIds> GunUps = gameObject.GetComponent<PowerUpCatagories>().GetGunUpgrades();
        List<UpgradesEnums.UpgradeIds> BackUps = gameObject.GetComponent<PowerUpCatagories>().GetBackUpgrades();

        // Head example: PowerUpCatagories supplies None, BlackHole, RobotsSometimesWeep, GodKing,
        // TripleShot and Trail, each has a case, so HeadSpriteAndScript ends with six entries and
        // None at index 0.
        foreach (UpgradesEnums.UpgradeIds up in HeadUps)
        {

            // A new SSPair per id; it is filled and added only when the id matches a case.
            SpriteList.SSPair temp = new SpriteList.SSPair();   

            // No default branch: an id this switch does not list, for example one added to the
            // Head list in PowerUpCatagories without a matching case here, is dropped without any
            // message and gets no entry.
            switch (up)
            {
                // The same "Stock" text repeats verbatim in the Head, Leg, Arm and Gun switches;
                // Chest and Back have no None case, matching the lists PowerUpCatagories builds
                // for those two slots.
                case UpgradesEnums.UpgradeIds.None:
                    // Description format: display name, a colon, then the effect text, with line
                    // breaks written in by hand as \n.
                    temp.Description = "Stock: You really, really don't want this.\nI'm not joking.";
                    // Pro and Con each keep a fixed heading line followed by an upgrade's display
                    // name (the name used in Descriptions, not the enum name), so renaming an
                    // upgrade's shown name means updating every Pro and Con line that mentions it.
                    temp.Pro = "Works well with:\nNothing";
                    temp.Con = "Does not work well with:\nEverything";
                    // Every case sets Type to its own case label, so each entry carries the id it
                    // was built from alongside its text.
                    temp.Type = UpgradesEnums.UpgradeIds.None;
                    HeadSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.BlackHole:
                    temp.Description = "Black Hole: Control time and space!\nBlack holes spawned from bullets.";
                    temp.Pro = "Works well with:\nSticky Pool";
                    temp.Con = "Does not work well with:\nBouncy Bullets";
                    temp.Type = UpgradesEnums.UpgradeIds.BlackHole;
                    HeadSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.RobotsSometimesWeep:
                    temp.Description = "Robots Sometimes Weep:\nDamage is doubled across the board!";
                    temp.Pro = "Works well with:\nSniper Rifle";
                    temp.Con = "Does not work well with:\nExplosion (Self Damage)";
                    temp.Type = UpgradesEnums.UpgradeIds.RobotsSometimesWeep;
                    HeadSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.GodKing:
                    temp.Description = "God King: You don't have to respawn when you die.";
                    temp.Pro = "Works well with:\nCleats";
                    temp.Con = "Does not work well with:\nLifesteal Bullets";
                    temp.Type = UpgradesEnums.UpgradeIds.GodKing;
                    HeadSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.TripleShot:
                    temp.Description = "Triple Shot: Shoot three bullets at once\nin a spread!";
                    temp.Pro = "Works well with:\nBouncy Bullets";
                    temp.Con = "Does not work well with:\nInvert Controls";
                    temp.Type = UpgradesEnums.UpgradeIds.TripleShot;
                    HeadSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Trail:
                    temp.Description = "Bullet Trail: Your bullets spawn more bullets in\n their wake.";
                    temp.Pro = "Works well with:\nDas Boot";
                    temp.Con = "Does not work well with:\nMeteor Shot";
                    temp.Type = UpgradesEnums.UpgradeIds.Trail;
                    HeadSpriteAndScript.Add(temp);
                    break;
            }

        }


        // Leg: five ids (None, DoubleJump, Cleats, TrickLeg, Sprinter), all with cases, giving
        // five entries with None first.
        foreach (UpgradesEnums.UpgradeIds up in LegUps)
        {

            SpriteList.SSPair temp = new SpriteList.SSPair();

            switch (up)
            {
                case UpgradesEnums.UpgradeIds.None:
                    temp.Description = "Stock: You really, really don't want this.\nI'm not joking.";
                    temp.Pro = "Works well with:\nNothing";
                    temp.Con = "Does not work well with:\nEverything";
                    temp.Type = UpgradesEnums.UpgradeIds.None;
                    LegSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.DoubleJump:
                    temp.Description = "Double Jump; Jump. Like, twice.";
                    temp.Pro = "Works well with:\nInvisibility";
                    temp.Con = "Does not work well with:\nNothing";
                    temp.Type = UpgradesEnums.UpgradeIds.DoubleJump;
                    LegSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Cleats:
                    temp.Description = "Cleats: Deal damage when you run into people.";
                    temp.Pro = "Works well with:\nSticky Pool";
                    temp.Con = "Does not work well with:\nLaunch Bullets";
                    temp.Type = UpgradesEnums.UpgradeIds.Cleats;
                    LegSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.TrickLeg:
                    temp.Description = "Trick Leg: When you get hit, there's a chance\nyou jump out of the way.";
                    temp.Pro = "Works well with:\nLifesteal Bullets";
                    temp.Con = "Does not work well with:\nThunderdome";
                    temp.Type = UpgradesEnums.UpgradeIds.TrickLeg;
                    LegSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Sprinter:
                    temp.Description = "Sprinter: Move slower at first, but gain speed\nas you move.";
                    temp.Pro = "Works well with:\nBullet Swirl";
                    temp.Con = "Does not work well with:\nThunderdome";
                    temp.Type = UpgradesEnums.UpgradeIds.Sprinter;
                    LegSpriteAndScript.Add(temp);
                    break;
            }

        }


        // Chest output order follows PowerUpCatagories, not this switch: it adds LifeSteal before
        // Meteor, so LifeSteal lands at index 4 and Meteor at index 5 of ChestSpriteAndScript, six
        // entries in all and no None.
        foreach (UpgradesEnums.UpgradeIds up in ChestUps)
        {

            SpriteList.SSPair temp = new SpriteList.SSPair();

            switch (up)
            {
                case UpgradesEnums.UpgradeIds.Invisibility:
                    temp.Description = "Invisibility: When you get hit, you turn invisible.";
                    temp.Pro = "Works well with:\nDash";
                    temp.Con = "Does not work well with:\nBullet Swirl";
                    temp.Type = UpgradesEnums.UpgradeIds.Invisibility;
                    ChestSpriteAndScript.Add(temp);
                    break;
                // Shown names differ from enum names here and in several other cases (GrowPlayer
                // as Grow Enemy, Pull as Magnet Bullets, StickyBullets as Sticky Pool, SpinPlayer
                // as Shake Shot, Smokes as Smokestack); the shown name is what other entries' Pro
                // and Con lines use.
                case UpgradesEnums.UpgradeIds.GrowPlayer:
                    temp.Description = "Grow Enemy: Shooting enemies will make them\nincrease in size.";
                    temp.Pro = "Works well with:\nSniper Rifle";
                    temp.Con = "Does not work well with:\nSticky Pool";
                    temp.Type = UpgradesEnums.UpgradeIds.GrowPlayer;
                    ChestSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.SmokesOnHit:
                    temp.Description = "Smokes On Hit: When hit, you drop a smokescreen.";
                    temp.Pro = "Works well with:\nDash";
                    temp.Con = "Does not work well with:\nSmoke Trail";
                    temp.Type = UpgradesEnums.UpgradeIds.SmokesOnHit;
                    ChestSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.InverseControlls:
                    temp.Description = "Invert Controls: Inverse your targets controls when\nyou hit them.";
                    temp.Pro = "Works well with:\nShake Shot";
                    temp.Con = "Does not work well with:\nSniper Rifle";
                    temp.Type = UpgradesEnums.UpgradeIds.InverseControlls;
                    ChestSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Meteor:
                    temp.Description = "Meteor Shot: COSMIC POWERS!\nMeteors fall where your bullets land!";
                    temp.Pro = "Works well with:\nSticky Pool";
                    temp.Con = "Does not work well with:\nSniper Rifle";
                    temp.Type = UpgradesEnums.UpgradeIds.Meteor;
                    ChestSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.LifeSteal:
                    temp.Description = "Lifesteal Bullets: When dealing damage with bullets\nyou get health back.";
                    temp.Pro = "Works well with:\nBullet Trail";
                    temp.Con = "Does not work well with:\nDas Boot";
                    temp.Type = UpgradesEnums.UpgradeIds.LifeSteal;
                    ChestSpriteAndScript.Add(temp);
                    break;
            }

        }


        // Arm: eight ids, all handled, giving eight entries that start with None.
        foreach (UpgradesEnums.UpgradeIds up in ArmUps)
        {

            SpriteList.SSPair temp = new SpriteList.SSPair();

            switch (up)
            {
                case UpgradesEnums.UpgradeIds.None:
                    temp.Description = "Stock: You really, really don't want this.\nI'm not joking.";
                    temp.Pro = "Works well with:\nNothing";
                    temp.Con = "Does not work well with:\nEverything";
                    temp.Type = UpgradesEnums.UpgradeIds.None;
                    ArmSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Bouncy:
                    temp.Description = "Bouncy Bullets: Your bullets bounce off things!";
                    temp.Pro = "Works well with:\nMachine Gun";
                    temp.Con = "Does not work well with:\nBlack Hole";
                    temp.Type = UpgradesEnums.UpgradeIds.Bouncy;
                    ArmSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.GiantBullets:
                    temp.Description = "Giant Bullets: Your bullets are bigger with this.";
                    temp.Pro = "Works well with:\nBouncy Bullets";
                    temp.Con = "Does not work well with:\nInflation Bullets";
                    temp.Type = UpgradesEnums.UpgradeIds.GiantBullets;
                    ArmSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Launch:
                    temp.Description = "Launch Bullets: Bullets launch targets into the air!";
                    temp.Pro = "Works well with:\nThunderdome";
                    temp.Con = "Does not work well with:\nBullet Swirl";
                    temp.Type = UpgradesEnums.UpgradeIds.Launch;
                    ArmSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Pull:
                    temp.Description = "Magnet Bullets: Your bullets pull\nenemies towards them.";
                    temp.Pro = "Works well with:\nGrow Enemy";
                    temp.Con = "Does not work well with:\nSticky Pool";
                    temp.Type = UpgradesEnums.UpgradeIds.Pull;
                    ArmSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.HomingBullet:
                    temp.Description = "Homing Bullets: Your bullets will home in on targets.";
                    temp.Pro = "Works well with:\nTriple Shot";
                    temp.Con = "Does not work well with:\nBlack Hole";
                    temp.Type = UpgradesEnums.UpgradeIds.HomingBullet;
                    ArmSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.BulletSwirl:
                    temp.Description = "Bullet Swirl: Your bullets spin around you.";
                    temp.Pro = "Works well with:\nCleats";
                    temp.Con = "Does not work well with:\nExplosion Bullets";
                    temp.Type = UpgradesEnums.UpgradeIds.BulletSwirl;
                    ArmSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.StickyBullets:
                    temp.Description = "Sticky Pool: Bullets slow down enemies or\n create pools on the ground.";
                    temp.Pro = "Works well with:\nFire Bullets";
                    temp.Con = "Does not work well with:\nMachine Gun";
                    temp.Type = UpgradesEnums.UpgradeIds.StickyBullets;
                    ArmSpriteAndScript.Add(temp);
                    break;
            }

        }


        // Gun: nine ids, the largest slot, all handled, in PowerUpCatagories order from None to
        // DasBoot.
        foreach (UpgradesEnums.UpgradeIds up in GunUps)
        {

            SpriteList.SSPair temp = new SpriteList.SSPair();

            switch (up)
            {
                case UpgradesEnums.UpgradeIds.None:
                    temp.Description = "Stock: You really, really don't want this.\nI'm not joking.";
                    temp.Pro = "Works well with:\nNothing";
                    temp.Con = "Does not work well with:\nEverything";
                    temp.Type = UpgradesEnums.UpgradeIds.None;
                    GunSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Fire:
                    temp.Description = "Fire Bullets: Lights your foes on fire!";
                    temp.Pro = "Works well with:\nHoming Bullets";
                    temp.Con = "Does not work well with:\nLifesteal Bullets";
                    temp.Type = UpgradesEnums.UpgradeIds.Fire;
                    GunSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Explode:
                    temp.Description = "Explosion Bullets: Bullets explode on hit. \nBe careful not to hit yourself!";
                    temp.Pro = "Works well with:\nGod King";
                    temp.Con = "Does not work well with:\nSprinter";
                    temp.Type = UpgradesEnums.UpgradeIds.Explode;
                    GunSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Sniper:
                    temp.Description = "Sniper Rifle: High damage with a low fire rate.";
                    temp.Pro = "Works well with:\nRobots Sometimes Weep";
                    temp.Con = "Does not work well with:\nBullet Swirl";
                    temp.Type = UpgradesEnums.UpgradeIds.Sniper;
                    GunSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.MachineGun:
                    temp.Description = "Machine Gun: High fire rate,\nlower damage, smaller bullets.";
                    temp.Pro = "Works well with:\nHoming Bullets";
                    temp.Con = "Does not work well with:\nInvert Controls";
                    temp.Type = UpgradesEnums.UpgradeIds.MachineGun;
                    GunSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Inflation:
                    temp.Description = "Inflation Rounds: Your bullets get larger overtime.\nThey do more damage the bigger they are.";
                    temp.Pro = "Works well with:\nBouncy Bullets";
                    temp.Con = "Does not work well with:\nBullet Swirl";
                    temp.Type = UpgradesEnums.UpgradeIds.Inflation;
                    GunSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.SpinPlayer:
                    temp.Description = "Shake Shot: Spin the enemy when you hit them!";
                    temp.Pro = "Works well with:\nInvert Controls";
                    temp.Con = "Does not work well with:\nTriple Shot";
                    temp.Type = UpgradesEnums.UpgradeIds.SpinPlayer;
                    GunSpriteAndScript.Add(temp);
                    break;
                // Unlike the other entries, the Pro and Con lines here name no upgrade.
                case UpgradesEnums.UpgradeIds.Obnoxious:
                    temp.Description = "Obnoxious Gun: Deal extra damage to\nenemies with lower health.";
                    temp.Pro = "Works well with:\nBeing Obnoxious";
                    temp.Con = "Does not work well with:\nOthers";
                    temp.Type = UpgradesEnums.UpgradeIds.Obnoxious;
                    GunSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.DasBoot:
                    temp.Description = "Das Boot: Your bullets are bad most of the time.\nBut... they have a small chance to instantly kill.";
                    temp.Pro = "Works well with:\nBouncy Bullets";
                    temp.Con = "Does not work well with:\nGiant Bullets";
                    temp.Type = UpgradesEnums.UpgradeIds.DasBoot;
                    GunSpriteAndScript.Add(temp);
                    break;
            }

        }

        // Back: four ids and no None entry, so index 0 is ThunderDome.
        foreach (UpgradesEnums.UpgradeIds up in BackUps)
        {

            SpriteList.SSPair temp = new SpriteList.SSPair();

            switch (up)
            {
                case UpgradesEnums.UpgradeIds.ThunderDome:
                    // Every Back description opens its effect text with "Press B to activate", a
                    // wording no other slot's entries use.
                    temp.Description = "Thunderdome: Press B to activate. A giant dome.\nLEAVING RESULTS IN UTTER DESTRUCTION!";
                    temp.Pro = "Works well with:\nGod King";
                    temp.Con = "Does not work well with:\nRobots Sometimes Weep";
                    temp.Type = UpgradesEnums.UpgradeIds.ThunderDome;

                    BackSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Dash:
                    temp.Description = "Dash: Press B to activate. Move a small distance\nin any direction.";
                    temp.Pro = "Works well with:\nCleats";
                    temp.Con = "Does not work well with:\nTrick Leg";
                    temp.Type = UpgradesEnums.UpgradeIds.Dash;
                    BackSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.Smokes:
                    temp.Description = "Smokestack: Press B to activate. You leave smoke\nbehind you, and it gets like, everywhere.";
                    temp.Pro = "Works well with:\nTrick Leg";
                    temp.Con = "Does not work well with:\nSprinter";
                    temp.Type = UpgradesEnums.UpgradeIds.Smokes;
                    BackSpriteAndScript.Add(temp);
                    break;
                case UpgradesEnums.UpgradeIds.AreaBlast:
                    temp.Description = "Area Blast: Press B to activate.\nShoots 16 bullets out in a circle.";
                    temp.Pro = "Works well with:\nTriple Shot";
                    temp.Con = "Does not work well with:\nDas Boot";
                    temp.Type = UpgradesEnums.UpgradeIds.AreaBlast;
                    BackSpriteAndScript.Add(temp);
                    break;
            }

        }

        // These assign references, not copies, so each SpriteList and the matching public field
        // here share one list object; the six assignments are independent of one another, so their
        // order does not matter.
        ObjectLists.Head.GetComponent<SpriteList>().SpriteAndScript = HeadSpriteAndScript;
        ObjectLists.Chest.GetComponent<SpriteList>().SpriteAndScript = ChestSpriteAndScript;
        ObjectLists.Arm.GetComponent<SpriteList>().SpriteAndScript = ArmSpriteAndScript;
        ObjectLists.Gun.GetComponent<SpriteList>().SpriteAndScript = GunSpriteAndScript;
        ObjectLists.Back.GetComponent<SpriteList>().SpriteAndScript = BackSpriteAndScript;
        ObjectLists.Leg.GetComponent<SpriteList>().SpriteAndScript = LegSpriteAndScript;

        // From here on Update returns at once each frame, so later changes to the
        // PowerUpCatagories lists are not picked up.
        FirstRun = false;
    }

}
