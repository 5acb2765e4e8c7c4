/*
 * Holds one on/off switch per bullet power for a player. When a bullet is passed to
 * ApplyBulletTypes, it attaches a behaviour component for each switch that is on, checked in a
 * fixed order. Some powers also fill in settings on the new component, such as the shotgun pellet
 * count and spread. Others are handed the owning player and up to three opponents, taken from this
 * player's PointsAggregator.
 */
using UnityEngine;

public class BulletPowerList : MonoBehaviour
{
	

	/// <summary>
	/// Each bool turns on one power in ApplyBulletTypes. Nothing here clears them, so a power stays
	/// on until other code turns it off.
	/// </summary>
	public bool FireBullet;
	public bool Bouncy;
	public bool Exploding;
	public float ExplosionRadius=1.5f;
	public float ExplosionLifetime;
	public bool Shotgun;
	/// <summary>
	/// Pellets, PelletSpreadX and PelletSpreadY are read only when Shotgun is on, and are copied
	/// into the new ShotgunSpread.
	/// </summary>
	public int Pellets =5;
	public float PelletSpreadX=5;
	public float PelletSpreadY=5;
	public bool Gravity;
	public bool BlackHoleBullet;
	public bool Pierce;
	public bool CollidewBullet;
	public bool GiantBullets;
	public bool GrowBullets;
	public bool MeteorRain;
	public bool BulletTrail;
	public bool Smokes;
	public bool HighImpact;
	public bool LaunchInAir;
	public bool ThunderDome;
	public bool PullBullets;
	public bool StickyPools;
	public bool InverseControls;
	public bool HomingBullets;
	public bool LifeSteal;
	public bool BulletSwirl;
	public bool Sniper;
	public bool MachineGun;
	public bool Inflation;
	public bool PoisonPools;
	public bool SpinPlayer;
	public bool DoubleShot;
	public bool TripleShot;
	public bool Boomerang;
	public bool RPS;
	public bool Obnoxious;
	public bool DasBoot;
	public bool AimAssist;
	
	public ParticleSystem Fire;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Changes the given bullet in place and returns the same object. Each true flag adds its
	/// component by type name, so several powers stack on one bullet. Flags are read at call time,
	/// so changing them affects only bullets passed in later.
	/// </summary>
	public GameObject ApplyBulletTypes( GameObject Bullet,WeaponManager  WM)
	{
	// Bouncy bullets must survive their hits, so the collision-destroy flag on BaseBullet is
	// turned off. This needs a BaseBullet already on the bullet.
	if (Bouncy)
		{
			Bullet.AddComponent("BouncyBullet");
			Bullet.GetComponent<BaseBullet>().DestroyOnCollision=false;
		}
		
		if (Exploding)
		{
			Bullet.AddComponent("ExplodingBullet");
		}
		
		if (Shotgun)
		{
			Bullet.AddComponent("ShotgunSpread");
			ShotgunSpread temp= Bullet.GetComponent<ShotgunSpread>();
			temp.PelletCount=Pellets;
			temp.maxspreadX=PelletSpreadX;
			temp.maxspreadY=PelletSpreadY; 
		}
		
		// Needs a Rigidbody on the bullet.
		if (Gravity)
		{
			Bullet.rigidbody.useGravity=true;
		}
		
		if (FireBullet)
		{
			Bullet.AddComponent("FireDmg");
		}
		
		if (Pierce)
		{
			Bullet.AddComponent("PierceBullet");
		}
		
		if (CollidewBullet)
		{
			Bullet.AddComponent("BulletsCollide");
		}
		
		// Besides adding GiantBullet, this sets the scale to 3 on every axis. It replaces any
		// earlier localScale rather than multiplying it.
		if (GiantBullets)
		{
			Bullet.AddComponent("GiantBullet");
			Bullet.gameObject.GetComponent<Transform>().localScale=new Vector3(3.0f,3.0f,3.0f);
		}
		if (GrowBullets)
		{
			Bullet.AddComponent("GrowBullet");
		}
		if (MeteorRain)
		{
			Bullet.AddComponent("MeteorRain");
		}
		if (BulletTrail)
		{
			Bullet.AddComponent("BulletTrail");
		}
		// Black hole, pull, homing and aim assist are wired the same way. Player is this object,
		// and OtherPlayer1 is always copied from PointsAggregator. OtherPlayer2 and OtherPlayer3
		// are copied only when they test true, so a null or destroyed opponent leaves the
		// component's own value in place.
		if (BlackHoleBullet)
		{
			Bullet.AddComponent("BlackHoleGenerator");
			Bullet.GetComponent<BlackHoleGenerator>().Player = this.gameObject;
			Bullet.GetComponent<BlackHoleGenerator>().OtherPlayer1 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer1;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2)
				Bullet.GetComponent<BlackHoleGenerator>().OtherPlayer2 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3)
				Bullet.GetComponent<BlackHoleGenerator>().OtherPlayer3 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3;
		}
		if (Smokes)
		{
			Bullet.AddComponent("Smokes");
		}
		if (HighImpact)
		{
			Bullet.AddComponent("HighImpactBullet");
		}
		if (LaunchInAir)
		{
			Bullet.AddComponent("LaunchInAirBullets");
		}
		if (ThunderDome)
		{
			Bullet.AddComponent("ThunderDome");
		}
		if (PullBullets)
		{
			Bullet.AddComponent("BulletsHavePull");
			Bullet.GetComponent<BulletsHavePull>().Player = this.gameObject;
			Bullet.GetComponent<BulletsHavePull>().OtherPlayer1 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer1;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2)
				Bullet.GetComponent<BulletsHavePull>().OtherPlayer2 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3)
				Bullet.GetComponent<BulletsHavePull>().OtherPlayer3 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3;
		}
		if (StickyPools)
		{
			Bullet.AddComponent("StickyBullets");
		}
		if (InverseControls)
		{
			Bullet.AddComponent("InverseControlls");
		}
		if (HomingBullets)
		{
			Bullet.AddComponent("HomingBullets");
			Bullet.GetComponent<HomingBullets>().Player = this.gameObject;
			Bullet.GetComponent<HomingBullets>().OtherPlayer1 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer1;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2)
				Bullet.GetComponent<HomingBullets>().OtherPlayer2 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3)
				Bullet.GetComponent<HomingBullets>().OtherPlayer3 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3;
		}
		if (AimAssist)
		{
			Bullet.AddComponent("AimAssist");
			Bullet.GetComponent<AimAssist>().Player = this.gameObject;
			Bullet.GetComponent<AimAssist>().OtherPlayer1 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer1;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2)
				Bullet.GetComponent<AimAssist>().OtherPlayer2 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer2;
			if (this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3)
				Bullet.GetComponent<AimAssist>().OtherPlayer3 = this.gameObject.GetComponent<PointsAggregator>().OtherPlayer3;
		}
		if (LifeSteal)
		{
			Bullet.AddComponent("LifeSteal");
		}
		if (BulletSwirl)
		{
			Bullet.AddComponent("BulletSwirl");
		}
		if (Sniper)
		{
			Bullet.AddComponent("Sniper");
		}
		if (MachineGun)
		{
			Bullet.AddComponent("MachineGun");
		}
		if (PoisonPools)
		{
			Bullet.AddComponent("PoisonBullets");
		}
		if (Inflation)
		{
			Bullet.AddComponent("InflationBullets");
		}
		// TripleShot is added before DoubleShot, and when both flags are on the bullet gets both
		// components.
		if (TripleShot)
		{
			Bullet.AddComponent("TripleShot");
		}
		if (DoubleShot)
		{
			Bullet.AddComponent("DoubleShot");
		}
		if (Boomerang)
		{
			Bullet.AddComponent("BoomerangShot");
		}
		if (RPS)
		{
			Bullet.AddComponent("RockPaperBullets");
		}
		if (Obnoxious)
		{
			Bullet.AddComponent("ObnoxiousBullets");
		}
		// DasBoot also turns gravity on, reaching the Rigidbody through GetComponent rather than
		// the rigidbody property used for Gravity.
		if (DasBoot)
		{
			Bullet.AddComponent("DasBoot");
			Bullet.GetComponent<Rigidbody>().useGravity=true;
		}
		if (SpinPlayer)
		{
			Bullet.AddComponent("SpinPlayer");
		}
		return Bullet;
	}
		
}
