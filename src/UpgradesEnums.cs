/*
 * Lists the upgrade identifiers as an enum nested in a component class, with None as the first
 * member.
 */
using UnityEngine;

public class UpgradesEnums : MonoBehaviour
{
    public enum UpgradeIds
    {
        /// <summary>
        /// None takes the value 0, so an unset UpgradeIds field reads as None.
        /// </summary>
        None,
        /// <summary>
        /// Values follow declaration order, so inserting or reordering members shifts the number of
        /// every later member wherever it is stored as an integer.
        /// </summary>
        AreaBlast,
        AfterImage,
        AirJupiters,
        Bouncy,
        BlackHole,
        BulletSwirl,
        BRB,
        Berserk,
        Boomerang,
        BigFoot,
        Colliding,
        Cleats,
        DoubleJump,
        Dash,
        DoubleShot,
        DasBoot,
        Explode,
        Flight,
        Fire,
        GrowPlayer,
        GiantBullets,
        GodKing,
        Hover,
        HomingBullet,
        Invisibility,
        InverseControlls,
        Inflation,
        KnockBack,
        Launch,
        LifeSteal,
        Meteor,
        MachineGun,
        Obnoxious,
        Piercing,
        Pull,
        PoisonBullets,
        RobotsSometimesWeep,
        RPS,
        Shotgun,
        SmokesOnHit,
        Sniper,
        Smokes,
        StickyBullets,
        SpinPlayer,
        Sprinter,
        Trail,
        ThunderDome,
        TeleportShield,
        TripleShot,
        TrickLeg,
        WallJump,
        FireTrails,
        TronTrails
    }
}
