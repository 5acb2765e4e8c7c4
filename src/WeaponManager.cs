/*
 * Runs one player's gun, turning input into shots, tracking heat, reload and burnout, and
 * triggering ability components by message. Start binds per-player button names, the blank bullet,
 * the camera and the barrel. Update waits a dozen frames, then builds a bullet template with
 * SetUpBulletPrefab. After that, each shot clones the template from the barrel along the camera's
 * facing. Shots add heat that vents over time, and reaching the cap burns the gun out until the
 * heat drains away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class WeaponManager : MonoBehaviour
{
	[Serializable]
	public class Controls
	{
		public string FireButton;
		public string ReloadButton;
		public string MeleeButton;
		public string AbilityButton;
	}
	[Serializable]
	public class WeaponData
	{
		public GameObject PlayerCamera;
		public GameObject WeaponBarrel;
		/// <summary>
		/// Colliders belonging to this player. Every bullet spawned here ignores collisions with
		/// the active ones, and ReconnectHeadColliders refills the array.
		/// </summary>
		public Collider [ ] Colliders;
		[NonSerialized]
		public float CurrentOverheat;
		[NonSerialized]
		public bool BurntOut;
		[NonSerialized]
		public bool Reloading;
		[NonSerialized]
		public float TempReloadTime = 1.0f;
		[NonSerialized]
		public GameObject Owner;
	}
	[Serializable]
	public class MeleeData
	{
		[NonSerialized]
		public GameObject Muzzle;
		public float AttackSpeed = 1.0f;

		public int AttackDamage = 50;
		[NonSerialized]
		public float StartTime;
		[NonSerialized]
		public float JourneyLength;
		[NonSerialized]
		public Vector3 OriginalPos;
		[NonSerialized]
		public Quaternion OriginalRotation;

		[NonSerialized]
		public Vector3 StartPos = new Vector3(0.5613993f, 0.3795479f, 0.6021485f);
		[NonSerialized]
		public Quaternion StartRotation;

		[NonSerialized]
		public Vector3 EndPos = new Vector3(-0.6106132f, -0.3950166f, 1.023422f);
		[NonSerialized]
		public Quaternion EndRotation;

		[NonSerialized]
		public bool AttackWithMelee;
	}
	[Serializable]
	public class BulletStats
	{
		public bool VariableDamage;
		/// <summary>
		/// With these defaults, 10 shots at OverheatCost 50 reach 500 and burn the gun out if no
		/// heat vents in between.
		/// </summary>
		public float MaxOverheat = 500;
		public float VentRate = 50;
		public float LifeTime = 5;
		public float Size = 1;
		public float StartingVelocity = 1000;
		public float OverheatCost = 50;
		public float ReloadTime = 1.0f;
		public float Damage = 20.0f;
		public float DamageVariation = 0.05f;
		/// <summary>
		/// Minimum number of seconds between shots while the fire button is held, which is about 6
		/// shots per second at 0.16.
		/// </summary>
		public float FireRate = 0.16f;
		[NonSerialized]
		public GameObject Bullet;
		[NonSerialized]
		public GameObject BlankBullet;
		[NonSerialized]
		public bool FiredABullet;
	}

	public Controls Control = new Controls ();
	public WeaponData Data = new WeaponData ();
	public BulletStats BulletData = new BulletStats ();
	public MeleeData Melee = new MeleeData ();
	[NonSerialized]
	public BulletPowerList BM;
	[NonSerialized]
	public CustomCharacterController CC;

	[NonSerialized]
	public RoundTimer Timer;

	/// <summary>
	/// Written each frame by ability components such as AreaBlast to expose their cooldown.
	/// </summary>
	[NonSerialized]
	public float MaxAbilityTime = 1;
	[NonSerialized]
	public float CurAbilityTime = 1;

	SoundFXManager SFX;
	public float FireTimer = 0;
	int PNum;
	List <AudioClip> Shoot;
	/// <summary>
	/// Static, so all players share it. Each new template is parked 100 units below the previous
	/// one, at y -100, then -200 and so on, which keeps them apart.
	/// </summary>
	static Vector3 OffScreenPos = new Vector3(0, -100, 0);
	GameObject DebugCollector;
	public ParticleSystem goverheat;

	/// <summary>
	/// Update counts this up from -10 to 2 over 12 active frames, builds the template on the 13th
	/// frame, and moves past 2 so normal control starts on the 14th.
	/// </summary>
	int MakePrefab = -10;
	public bool RemakeBulletPrefab;
	int WhatBullet;
	void Awake()
	{
	}
	void Start()
	{
		ParticleSystem[] particless = gameObject.transform.GetComponentsInChildren<ParticleSystem>();

		// If several children are named GunOverheat, the last one found is kept.
		for(int i = 0; i < particless.Length; i++)
		{
			if(particless[i].gameObject.name == "GunOverheat")
			{
				goverheat = particless[i];
			}
		}

		//Grab scripts
		SFX = gameObject.GetComponent<SoundFXManager>();
		CC = gameObject.GetComponent<CustomCharacterController>();
		Shoot = new List<AudioClip>();
		Shoot.Add(SFX.Shoot1);
		Shoot.Add(SFX.Shoot2);
		Data.Owner = gameObject;
		Data.TempReloadTime = BulletData.ReloadTime;

		//Tie Player Number onto String
		if(Control.MeleeButton.Length != 0)
		{
			// Appends the player number, so a button named Fire on player 2 becomes Fire2. An
			// empty name leaves that control switched off.
			Control.MeleeButton += gameObject.GetComponent<PlayerNumber>().PlayerNum;
		}
		if(Control.AbilityButton.Length != 0)
		{
			Control.AbilityButton += gameObject.GetComponent<PlayerNumber>().PlayerNum;
		}
		if(Control.FireButton.Length != 0)
		{
			Control.FireButton += gameObject.GetComponent<PlayerNumber>().PlayerNum;
		}
		if(Control.ReloadButton.Length != 0)
		{
			Control.ReloadButton += gameObject.GetComponent<PlayerNumber>().PlayerNum;
		}

		//Tie a bullet to the player
		PNum = gameObject.GetComponent<PlayerNumber>().PlayerNum;
		// A player number outside 1 to 4 leaves BlankBullet unset.
		if(PNum == 1)
		{
			BulletData.BlankBullet = Resources.Load<GameObject>("Player1BulletBlank");
		}
		else if(PNum == 2)
		{
			BulletData.BlankBullet = Resources.Load<GameObject>("Player2BulletBlank");
		}
		else if(PNum == 3)
		{
			BulletData.BlankBullet = Resources.Load<GameObject>("Player3BulletBlank");
		}
		else if(PNum == 4)
		{
			BulletData.BlankBullet = Resources.Load<GameObject>("Player4BulletBlank");
		}
		//Check to see which powerups are on, which determines the bullet
		BM = gameObject.GetComponent<BulletPowerList>();
		if(BM.Gravity)
		{
			// Halved once here, so 1000 becomes 500 for gravity bullets.
			BulletData.StartingVelocity /= 2;
		}
		//Get a certain Camera
		Transform[] GetTrans = gameObject.GetComponentsInChildren<Transform>();
		for(int i = 0; i < GetTrans.Length; i++)
		{
			if(GetTrans[i].gameObject.name == "Camera")
			{
				Data.PlayerCamera = GetTrans[i].gameObject;
			}
			// A barrel assigned in the inspector is kept; otherwise the first child named
			// Bullet_Spawn_LOC is used. For Camera, the last match wins.
			if(Data.WeaponBarrel == null)
			{
				if(GetTrans[i].gameObject.name == "Bullet_Spawn_LOC")
				{
					Data.WeaponBarrel = GetTrans[i].gameObject;
				}
			}
		}

		//Debug information
		DebugCollector = GameObject.Find("DebugCollector");
	}
	void Update()
	{

		// None of these early returns advance MakePrefab, so pausing, the time between rounds and
		// character creation all delay the template build.
		if(PauseManager.GamePaused)
		{
			return;
		}
		if(RoundTimer.GlobalBetweenRound)
		{
			return;
		}
		if(CC.BeingCreated)
		{
			return;
		}
		if(MakePrefab < 2)
		{
			MakePrefab++;
		}
		else if(MakePrefab == 2)
		{
			SetUpBulletPrefab();
			MakePrefab++;
		}
		else
		{
			if(Control.AbilityButton.Length != 0 && Input.GetButtonDown (Control.AbilityButton))
			{
				UseSpecialAbility();
			}
			// Ticks every frame even while not firing, so the first press after idling for
			// FireRate fires at once.
			FireTimer -= Time.deltaTime;
			if(Control.FireButton.Length != 0)
			{
				// GetButton repeats while the button is held, limited by FireTimer. Ability and
				// reload use GetButtonDown and act once per press.
				if(Input.GetButton(Control.FireButton) && !Data.Reloading && !Data.BurntOut && !Melee.AttackWithMelee && FireTimer <= 0.0f)
				{
					FireTimer = BulletData.FireRate;
					FireWeapon();
				}
			}
			UpdateOverheat();
			// A reload cannot start while the gun is burnt out, so burnout clears only through
			// venting in UpdateOverheat.
			if(Control.ReloadButton.Length != 0 && Input.GetButtonDown(Control.ReloadButton) && !Data.Reloading && !Data.BurntOut && !Melee.AttackWithMelee)
			{
				Data.Reloading = true;
				SFX.Source.PlayOneShot(SFX.Reload);
			}
			if(Data.Reloading)
			{
				UpdateReloadTimer();
			}
			// Other scripts can set this flag to rebuild the template on the next frame.
			if(RemakeBulletPrefab)
			{
				RemakeBulletPrefab = false;
				SetUpBulletPrefab();
			}

		}
	}
	public void UseSpecialAbility()
	{
		gameObject.SendMessage("UseAbility", 0, SendMessageOptions.DontRequireReceiver);
	}
	public void FireWeapon()
	{
		if(SFX != null)
		{
			// Range with int arguments excludes the maximum, so it picks clip 0 or 1.
			SFX.Source.PlayOneShot(Shoot[UnityEngine.Random.Range(0, Shoot.Count)]);
		}
		//Send message to this specific player's bullet
		GameObject BulletRef = null;
		if(BulletData.FiredABullet)
		{
			BulletRef = Instantiate(BulletData.Bullet, Data.WeaponBarrel.transform.position, Data.PlayerCamera.transform.rotation) as GameObject;
		}
		else
		{
			BulletRef = Instantiate(BulletData.BlankBullet, Data.WeaponBarrel.transform.position, Data.PlayerCamera.transform.rotation) as GameObject;
		}
		BaseBullet BB = BulletRef.GetComponent<BaseBullet>();
		if(BB != null)
		{
			BB.Owner = Data.Owner;
		}
		//Set the bullet to be "on" its unique layer

		BulletRef.layer = LayerMask.NameToLayer("Bullet" + PNum);
		//Adjust current overheat of weapon and check if its overheated
		Data.CurrentOverheat += BulletData.OverheatCost;
		// At the cap, heat is clamped to MaxOverheat. At VentRate 50, it takes about 10 seconds to
		// drain below zero and end the burnout.
		if(Data.CurrentOverheat >= BulletData.MaxOverheat)
		{
			goverheat.Play();
			goverheat.gameObject.layer = 0;
			Data.BurntOut = true;
			SFX.Source.PlayOneShot(SFX.BurnOut);
			Data.CurrentOverheat = BulletData.MaxOverheat;

			// Sends the debug collector the player number and the difference between the timer's
			// SavedRoundTime and TotalRoundTime.
			KeyValuePair<int, float> Temp = new KeyValuePair<int, float>(CC.PlayerNumber, Timer.SavedRoundTime - Timer.TotalRoundTime);
			DebugCollector.SendMessage("PlayerBurntOut", Temp);
		}
		//Ignore collision with everything that is this
		for(int i = 0; i < Data.Colliders.Length; i++)
		{
			if(Data.Colliders[i].gameObject.activeInHierarchy)
			{
				Physics.IgnoreCollision(BulletRef.collider, Data.Colliders[i]);
			}
		}

		//Tell bullet to be Prefab creation
		if(BulletData.FiredABullet == false)
		{
			// The first shot fired without a template is not activated. Instead, the result of
			// ApplyBulletTypes is renamed, stored as the template and moved off screen.
			BulletData.FiredABullet = true;

			GameObject TempBullet = BM.ApplyBulletTypes(BulletRef, this);
			TempBullet.gameObject.name = "Player" + PNum + "BulletBase";
			ReconnectPrefab(TempBullet);
			TempBullet.transform.position = OffScreenPos;
			OffScreenPos.y -= 100.0f; 
		}
		else
		{
			//Give bullet necessary items/information
			BB.WM = this;
			DebugCollector.SendMessage("PlayerShot", CC.PlayerNumber);
			BB.DebugCollector = DebugCollector;
			BB.PlayerNumber = CC.PlayerNumber;
			
			BB.ActivateBullet();
			// The pre-increment names this player's shots FiredBullet1, FiredBullet2 and so on.
			BulletRef.gameObject.name = "Player" + PNum + "FiredBullet" + (WhatBullet += 1);
		}
	}
	void UpdateOverheat()
	{
		Data.CurrentOverheat -= Time.deltaTime * BulletData.VentRate;
		if(Data.CurrentOverheat < 0)
		{
			Data.CurrentOverheat = 0;
			if(Data.BurntOut)
			{
				goverheat.Stop();
				Data.BurntOut = false;
			}
		}
	}
	void UpdateReloadTimer()
	{
		if(Data.TempReloadTime > 0)
		{
			Data.TempReloadTime -= Time.deltaTime;
		}
		else
		{
			Data.CurrentOverheat = 0;
			Data.Reloading = false;
			Data.TempReloadTime = BulletData.ReloadTime;
		}
	}
	void ReconnectPrefab(GameObject NewPrefab)
	{
		// The old template gets ActivateBullet before the reference moves to the new one.
		if(BulletData.Bullet != null)
		{
			BulletData.Bullet.GetComponent<BaseBullet>().ActivateBullet();
		}
		// For a player number outside 1 to 4, the template reference is left unchanged.
		if(PNum == 1)
		{
			BulletData.Bullet = NewPrefab;
		}
		else if(PNum == 2)
		{
			BulletData.Bullet = NewPrefab;
		}
		else if(PNum == 3)
		{
			BulletData.Bullet = NewPrefab;
		}
		else if(PNum == 4)
		{
			BulletData.Bullet = NewPrefab;
		}
	}
	/// <summary>
	/// Follows the same steps as a first shot in FireWeapon, but without sound, heat or activation,
	/// and it replaces the template whether or not one exists.
	/// </summary>
	public void SetUpBulletPrefab()
	{
		//Send message to this specific player's bullet
		GameObject BulletRef = null;
		BulletRef = Instantiate(BulletData.BlankBullet, Data.WeaponBarrel.transform.position, Data.PlayerCamera.transform.rotation) as GameObject;
		BaseBullet BB = BulletRef.GetComponent<BaseBullet>();
		if(BB != null)
		{
			BB.Owner = Data.Owner;
		}
		//Set the bullet to be "on" its unique layer
		BulletRef.layer = LayerMask.NameToLayer("Bullet" + PNum);
		//Ignore collision with everything that is this
		for(int i = 0; i < Data.Colliders.Length; i++)
		{
			if(Data.Colliders[i].gameObject.activeInHierarchy)
			{
				Physics.IgnoreCollision(BulletRef.collider, Data.Colliders[i]);
			}
		}
		BulletData.FiredABullet = true;
		GameObject TempBullet = BM.ApplyBulletTypes(BulletRef, this);
		TempBullet.gameObject.name = "Player" + PNum + "BulletBase";
		ReconnectPrefab(TempBullet);
		TempBullet.transform.position = OffScreenPos;
		OffScreenPos.y -= 100.0f; 


	}
	public void ReconnectHeadColliders()
	{
		// Includes colliders on this object and on its children. Each one gets a
		// PlayerReferenceForColliders pointing back to this player.
		Data.Colliders = gameObject.GetComponentsInChildren<Collider>();
		for(int i = 0; i < Data.Colliders.Length; i++)
		{
			Data.Colliders[i].gameObject.AddComponent("PlayerReferenceForColliders");
			Data.Colliders[i].gameObject.GetComponent<PlayerReferenceForColliders>().Player = gameObject;
		}
	}
}
