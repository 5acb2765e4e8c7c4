/*
 * Handles a player's physics and particle callbacks and tracks whether the player is grounded. It
 * restores jumps and refills the jetpack on contact, flashes the hurt color on bullet hits, and
 * applies melee and particle damage with point awards on kills. It reads and writes the Jump state
 * that CustomCharacterController uses for input and friction. Start caches the sibling components,
 * and every callback dereferences them.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour
{
	CustomCharacterController Controller;
	WeaponManager WM;
	public GameObject PlayerControllingTheExplosion;

	[System.NonSerialized] public NameAppearance NA;

	GameObject SFXManager;

	void Start ()
	{
		// The controller, weapon manager and name display must sit on the same object; the
		// callbacks use these cached references without null checks.
		Controller = gameObject.GetComponent<CustomCharacterController> ();
		WM = gameObject.GetComponent<WeaponManager> ();

		NA = gameObject.GetComponent<NameAppearance> ();

		SFXManager = GameObject.Find ("VOManager");
	}
	
	void Update ()
	{
	}

	/// <summary>
	/// When landing on something (or touching a wall with wall jump on), set you
	/// to not being in the air, restoring your jumps. Flashes the hurt color when hit by a bullet.
	/// </summary>
	/// <param name="collisionInfo">Collision info.</param>
	void OnCollisionEnter (Collision collisionInfo)
	{
		// With wall jump on, any contact restores jumping. Otherwise only a first contact whose
		// normal has y >= 0.8 counts, which for a unit normal is a surface within about 37 degrees
		// of flat.
		if (Controller.Jump.WallJump)
		{
			EnterCollisionJump (collisionInfo);
		} else if (collisionInfo.contacts [0].normal.y >= .8)
		{
			EnterCollisionJump (collisionInfo);
		}
		
		BaseBullet bullet = collisionInfo.gameObject.GetComponent<BaseBullet> ();
		if (bullet != null)
		{
			NA.SetPlayerToHurtColor ();
			
			NA.HitByBullet = true;
			// Reloading the timers from their stored values restarts the flash, so a second hit
			// during a flash resets it.
			NA.FlashTime = NA.StoredFlashTime;
			NA.FlashSpeed = NA.StoredFlashSpeed;
		}

	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "FireTrailRenderer")
		{
		}

		if (other.gameObject.tag == "Player" && other.gameObject != gameObject)
		{
		}
	}

	/// <summary>
	/// Restores the jump count only in immediate-jump mode and re-arms the first jetpack jump. It
	/// clears the Jumping flag on each animator that has a controller assigned.
	/// </summary>
	void EnterCollisionJump (Collision collisionInfo)
	{
		if (Controller.Jump.ImmediateJump)
		{
			Controller.Jump.NumberOfJumps = Controller.Jump.StoredJumpNumber;
		}

		Controller.Jump.InAir = false;
		Controller.Jump.JetpackData.InitialJetpackJump = true;

		if (!NewVictoryScript.OnVictoryScreen && Controller.AnimatorSet)
		{
			for (int i = 0; i < Controller.Anim.Length; ++i)
			{
				if (Controller.Anim [i].runtimeAnimatorController == null)
					continue;
				Controller.Anim [i].SetBool ("Jumping",  false);
			}
		}
	}

	void OnCollisionStay (Collision collisionInfo)
	{
		// While any contact persists the player counts as grounded, including walls that
		// OnCollisionEnter skipped. Example refill: stored 100, capacity 99.8, fill 0.5 gives
		// 100.3, clamped to 100.
		Controller.Jump.InAir = false;

		if (Controller.Jump.JetpackJump)
		{
			if (Controller.Jump.JetpackData.JetpackCapacity < Controller.Jump.JetpackData.StoredJetpackCapacity)
			{
				Controller.Jump.JetpackData.JetpackCapacity += Controller.Jump.JetpackData.JetPackFillSpeed;
				
				if (Controller.Jump.JetpackData.JetpackCapacity > Controller.Jump.JetpackData.StoredJetpackCapacity)
				{
					Controller.Jump.JetpackData.JetpackCapacity = Controller.Jump.JetpackData.StoredJetpackCapacity;
				}
			}
		}

		for (int x = 0; x < collisionInfo.contacts.Length; ++x)
		{
			Debug.DrawRay (collisionInfo.contacts [x].point, collisionInfo.contacts [x].normal, Color.red, 2f);
		}
	}

	/// <summary>
	/// When that character stops colliding with something, you're in the air.
	/// </summary>
	/// <param name="collisionInfo">Collision info.</param>
	void OnCollisionExit (Collision collisionInfo)
	{
		// Leaving any one collider marks the player airborne, even if it still touches another.
		Controller.Jump.InAir = true;
	}

	public void DealDamage (GameObject OtherPlayer)
	{
		// The kill callout names the player that owns this object through PlayerWhoFired, and
		// names the victim.
		int attackDamage = WM.Melee.AttackDamage;

		// TakeDamage returns true on a kill; points and the callout are only awarded then.
		bool isDead = OtherPlayer.GetComponent<HealthManager> ().TakeDamage (attackDamage);
		if (isDead)
		{
			SFXManager.GetComponent<SoundManager> ().ScrapShoutout (gameObject.GetComponent<PlayerWhoFired> ().Player.GetComponent<PlayerNumber> ().PlayerNum, OtherPlayer.GetComponent<PlayerNumber> ().PlayerNum);
			gameObject.GetComponent<PointsAggregator> ().CashInPoints (OtherPlayer);
		}

		// Index 0 is this player and index 1 the one hit; AssignPoints receivers get the pair
		// whether or not the hit killed.
		GameObject [] players = new GameObject [2];
		players [0] = gameObject;
		players [1] = OtherPlayer;

		gameObject.SendMessage ("AssignPoints", players);
	}
	
	void OnParticleCollision (GameObject other)
	{
		// These two checks are independent, so an object that passes both applies both damages and
		// awards. Kill credit goes to the player referenced by the particle source.
		if (other.gameObject.layer == 29)
		{
			bool isDead = GetComponent<HealthManager> ().TakeDamage (1f);
			if (isDead)
			{
				other.gameObject.GetComponent<PlayerWhoFired> ().Player.GetComponent<PointsAggregator> ().CashInPoints (gameObject);
			}
		}

		if (other.gameObject.GetComponent<BlackHole> () != null)
		{
			bool isDead = GetComponent<HealthManager> ().TakeDamage (.00000016f);

			if (isDead)
			{
				other.gameObject.GetComponent<BlackHole> ().Player.GetComponent<PointsAggregator> ().CashInPoints (gameObject);
			}
		}
	}
}
