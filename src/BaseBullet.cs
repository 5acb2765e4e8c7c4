using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every shot. Does nothing until ActivateBullet, so an unactivated copy can be the template later
/// shots clone. Activated, it is pushed along its forward once, hurts the robots of other players
/// and ends after LifeTime; copies of it keep its Stats.
/// </summary>
public class BaseBullet : MonoBehaviour
{
	public GameObject Owner;
	public WeaponManager WM;
	// Not copied with the bullet, so only the fired bullet reports its shot.
	[System.NonSerialized]
	public GameObject DebugCollector;
	public int PlayerNumber;
	public bool Activated;
	public bool StayInPlace;
	public bool DestroyOnCollision = true;
	public bool HaveExplosionPS;
	public WeaponManager.BulletStats Stats = new WeaponManager.BulletStats();
	bool Launched;

	/// <summary>
	/// Needs Owner; WM is taken from it, as MeteorRain and ReconnectPrefab set only Owner.
	/// </summary>
	public void ActivateBullet()
	{
		WM = Owner.GetComponent<WeaponManager>();
		Stats.Damage = WM.BulletData.Damage;
		// DamageVariation is a fraction: 0.05 gives 19 to 21 for 20 damage.
		if(WM.BulletData.VariableDamage)
			Stats.Damage *= 1 + Random.Range(-WM.BulletData.DamageVariation, WM.BulletData.DamageVariation);
		Stats.StartingVelocity = WM.BulletData.StartingVelocity;
		Stats.LifeTime = WM.BulletData.LifeTime;
		Activated = true;
	}

	void FixedUpdate()
	{
		if(!Activated)
			return;
		// Pushed once, on its first physics step, so it takes the facing that AreaBlast or
		// DoubleShot gave it after ActivateBullet; gravity and fans (OscelatingFan) act after.
		if(!Launched && !StayInPlace)
			rigidbody.AddForce(transform.forward * Stats.StartingVelocity);
		Launched = true;
		Stats.LifeTime -= Time.deltaTime;
		if(Stats.LifeTime <= 0)
			Destroy(gameObject);
	}

	void OnCollisionEnter(Collision other)
	{
		if(!Activated)
			return;
		if(other.gameObject.layer >= 25 && other.gameObject.layer <= 28 && other.gameObject.GetComponent<HealthManager>() && other.gameObject != Owner)
		{
			Report(true);
			// ObnoxiousBullets deals the hit itself, with its AddedDamage.
			if(!GetComponent<ObnoxiousBullets>())
				DealDamage(other.gameObject);
		}
		if(DestroyOnCollision)
			Destroy(gameObject);
	}

	/// <summary>
	/// As CollisionManager.DealDamage does for a melee hit: the damage (and ObnoxiousBullets'
	/// AddedDamage) goes to the Owner's points on the victim, banked and called out on the kill, and
	/// back to the Owner's health with LifeSteal; then the bullet's powerups get AssignPoints.
	/// </summary>
	public void DealDamage(GameObject victim)
	{
		float damage = Stats.Damage;
		if(GetComponent<ObnoxiousBullets>())
			damage += GetComponent<ObnoxiousBullets>().AddedDamage;
		PointsAggregator points = Owner.GetComponent<PointsAggregator>();
		points.AddAllPoints(Mathf.CeilToInt(damage), victim);
		if(victim.GetComponent<HealthManager>().TakeDamage(damage))
		{
			GameObject.Find("VOManager").GetComponent<SoundManager>().ScrapShoutout(Owner.GetComponent<PlayerNumber>().PlayerNum, victim.GetComponent<PlayerNumber>().PlayerNum);
			points.CashInPoints(victim);
		}
		if(GetComponent<LifeSteal>())
		{
			HealthManager health = Owner.GetComponent<HealthManager>();
			health.Health = Mathf.Min(health.Health + damage, health.TotalHealth);
		}

		gameObject.SendMessage("AssignPoints", new GameObject[] { Owner, victim }, SendMessageOptions.DontRequireReceiver);
	}

	// One result a shot: a hit, or a miss when the bullet goes without hitting.
	void Report(bool hit)
	{
		if(DebugCollector)
			DebugCollector.SendMessage("ShotResult", new KeyValuePair<int, bool>(PlayerNumber, hit));
		DebugCollector = null;
	}

	void OnDestroy()
	{
		Report(false);
	}
}
