/*
 * Tracks one player robot's health, applies direct hits and fire damage, and runs death and
 * respawn. Outside code calls TakeDamage and Burn. Update applies burn ticks each frame, pays fire
 * points to the igniting player's PointsAggregator and calls Respawn on death. Respawn teleports
 * the robot, restores it in place, or uses PlayRespawnCamStuff to freeze it and hand the view to
 * an orbiting kill camera. ActivateKillCam drives that camera each frame until the robot is
 * re-enabled. CreateKillCameras must run after Start has loaded the camera prefabs and before any
 * kill-camera path.
 */
using UnityEngine;
using System.Collections.Generic;
public class HealthManager : MonoBehaviour
{
	bool	   StartSpin;
	bool    StartSpin2;
	/// <summary>
	/// Number of Player1 to Player4 objects found at Start. Two or fewer selects PressASprite for
	/// the prompt; more selects PressASprite2Players.
	/// </summary>
	private int counter = 0;
	GameObject PressASprite;
	GameObject PressASprite2Players;
	public float  Health       = 100;
	public float  TotalHealth  = 100;
	         /// <summary>
	         /// Makes the prompt sprite lookup happen once, on the first Update in the BuildABot
	         /// level.
	         /// </summary>
	         bool LoadPressASprites = true;
	public bool   DontLetDie   = false;
	public GameObject RespawnObj;
	/// <summary>
	/// Damage subtracted from Health on every frame of a burn, not scaled by frame time.
	/// </summary>
	float BurningDmg;
	/// <summary>
	/// Seconds of burn left; any positive value makes Update apply a burn tick.
	/// </summary>
	float FireTimer     = 0.0f;
	bool KillCam       = false;
	/// <summary>
	/// Player credited with the fire points of the current burn.
	/// </summary>
	GameObject OtherPlayerFire;

	/// <summary>
	/// Cleared by the first TakeDamage that takes Health below zero, so only that hit reports a
	/// kill; set again when the robot is restored.
	/// </summary>
	bool WorthPoints    = true;
	/// <summary>
	/// Grows by 10 per burning frame and is paid to OtherPlayerFire when the burn ends or kills.
	/// </summary>
	int  FirePoints     = 0;
	Vector3 DeadPos;	
	/// <summary>
	/// Parking spot for the kill camera while it is not in use.
	/// </summary>
	Vector3 Waytheheckoffscreen = new Vector3(-1000,-1000,-1000);
	Quaternion ZeroRot = Quaternion.identity;

	/// <summary>
	/// Seconds since the orbit began; the orbit ends at 3.
	/// </summary>
	[System.NonSerialized]
	public float RespawnCamTimer = 0.0f;

	GameObject KillCamera;
	GameObject PlayerCamera;

	/// <summary>
	/// Input button name, such as A2 for player 2, that skips the orbit.
	/// </summary>
	string Jump; 

	bool RobotsSometimesWeepOn = false;
	bool Invinc = false;
	bool GodKing = false;

	GameObject RobotClone1;
	GameObject RobotClone2;	
	ParticleSystem Fire;	
	SoundFXManager SFX;
	List<AudioClip> Ouch;

	/// <summary>
	/// This class only ever sets this to true, each time the robot is restored.
	/// </summary>
	[System.NonSerialized]
	public bool PlayerRespawned    = false;
	private JoystickLook CameraRotator;
	/// <summary>
	/// True from the freeze until the orbit ends; it stops PlayRespawnCamStuff from running twice.
	/// </summary>
	[System.NonSerialized]
	public bool PlayingRespawnCam = false;
	GameObject psystem;
	GameObject psystem2;
	GameObject psystem3;
	GameObject psystem4;
	[System.NonSerialized]
	public GameObject LCam1;
	[System.NonSerialized]
	public GameObject LCam2;
	[System.NonSerialized]
	public GameObject LCam3;
	[System.NonSerialized]
	public GameObject LCam4;
	GameObject Explosion;
	GameObject RespawnParticles;
	/// <summary>
	/// Includes colliders on inactive children, so toggling isTrigger reaches all of them.
	/// </summary>
	Collider[] Colliders;
	// Use this for initialization
	void Start ()
	{
		Jump = "A" + this.gameObject.GetComponent<PlayerNumber>().PlayerNum;
		// PlayerCamera is the first child of the CameraRotator child; the kill camera copies its
		// viewport rect.
		PlayerCamera = gameObject.transform.FindChild("CameraRotator").gameObject.transform.GetChild(0).gameObject;
		Health = TotalHealth;
		SFX = this.gameObject.GetComponent<SoundFXManager>();
		Ouch = new List<AudioClip>();
		Ouch.Add(SFX.Ouch1);
		Ouch.Add(SFX.Ouch2);
		Ouch.Add(SFX.Ouch3);
		ParticleSystem[] V = this.gameObject.GetComponentsInChildren<ParticleSystem>();
		// The first ParticleSystem found on this object or its children serves as the burn effect.
		Fire = V[0].GetComponent<ParticleSystem>();
		JoystickLook[] G =  this.gameObject.GetComponentsInChildren<JoystickLook>();
		CameraRotator = G[0];
		Colliders = gameObject.GetComponentsInChildren<Collider>(true);
		// Counts the players present in the scene at Start.
		if(GameObject.Find("Player1"))
			counter++;
		if(GameObject.Find("Player2"))
			counter++;
		if(GameObject.Find("Player3"))
			counter++;
		if(GameObject.Find("Player4"))
			counter++;

		// LCam1 to LCam4 are templates that CreateKillCameras instantiates; Respawn tests them for
		// null to decide whether the kill camera can be used.
		psystem = Resources.Load<GameObject>("DeathExplodeEmitter");
		psystem2 = Resources.Load<GameObject>("BoltsEmitter");
		psystem3 = Resources.Load<GameObject>("SpringEmitter");
		psystem4 = Resources.Load<GameObject>("NutsEmitter");
		LCam1 = Resources.Load<GameObject>("LoopCam1");
		LCam2 = Resources.Load<GameObject>("LoopCam2");
		LCam3 = Resources.Load<GameObject>("LoopCam3");
		LCam4 = Resources.Load<GameObject>("LoopCam4");
		Explosion = Resources.Load<GameObject>("RobotExplosion");
		RespawnParticles = Resources.Load<GameObject>("RespawnParticles");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Prompt sprites are named by player number plus PressA or PressA2, for example 3PressA
		// and 3PressA2 for player 3.
		if(LoadPressASprites && Application.loadedLevelName =="BuildABot")
		{
			LoadPressASprites = false;
			PressASprite = GameObject.Find(this.gameObject.GetComponent<PlayerNumber>().PlayerNum +
										"PressA");			
			PressASprite2Players = GameObject.Find(this.gameObject.GetComponent<PlayerNumber>().PlayerNum +
										"PressA2");			
		}
		// Performs the same freeze as PlayRespawnCamStuff, without the HUD, prompt and explosion,
		// and starts the orbit that ActivateKillCam runs.
		if(StartSpin && Application.loadedLevelName =="BuildABot")
		{
			KillCamera.transform.position = transform.position;
			KillCamera.transform.rotation = transform.rotation;
			KillCamera.camera.enabled = true;
			// Copying the rect keeps the kill camera inside this player's split-screen area.
			KillCamera.camera.rect = PlayerCamera.camera.rect;
			PlayerCamera.camera.enabled = false;
			//alive payer turned off, loopcam turned on, make same position, 
			//get rid of physics on alive player,
			gameObject.rigidbody.velocity = new Vector3(0,0,0);
			rigidbody.useGravity = false;
			// Trigger colliders make no physical contacts, so the frozen robot neither blocks
			// others nor is pushed by them.
			foreach(Collider C in Colliders) {
				C.isTrigger = true;	
			}
			GetComponent<CustomCharacterController>().enabled = false;
			GetComponent<WeaponManager>().enabled = false;
			gameObject.transform.FindChild("CameraRotator").gameObject.GetComponent<JoystickLook>().enabled = false;
			DeadPos = transform.position;
			KillCam = true;
			PlayingRespawnCam = true;
			StartSpin = false;
		}
	
		// Pins both values every frame; TakeDamage also ignores all damage while this is set.
		if(DontLetDie)
		{
			Health = 5000;
			TotalHealth = 5000;
		}

		// The orbit advances only through this call, once per frame while KillCam is set.
		if(KillCam)
			ActivateKillCam();

		// Health below zero from any source respawns without awarding points and puts out any fire,
		// so the burn branch below, which handles fire kills with points, does not kill again.
		if(Health < 0) 
		{
			Health = 0;
			FireTimer = 0.0f;
			FirePoints = 0;
			Fire.Stop();
			Respawn();
		}

		// Example: BurningDmg 0.5 at 60 frames per second removes 30 Health a second. FirePoints
		// reaches 100 on the tenth frame, which plays the burn sound, and the sound repeats every
		// tenth frame after that.
		if(FireTimer > 0)
		{
			FirePoints += 10;
			if(FirePoints%100 == 0)
			{
				SFX.Source.PlayOneShot(SFX.BurnFromFire);
			}
			Health -= BurningDmg;	
			FireTimer -= Time.deltaTime;
			if(!Fire.isPlaying)
			{
				Fire.Play();
				Fire.gameObject.layer = 0;
			}
			// The burn ran out with the robot alive, so its points go to the igniting player.
			if(FireTimer < 0.0f)
			{
				OtherPlayerFire.GetComponent<PointsAggregator>().AddAllPoints(FirePoints, gameObject);
				FirePoints = 0;
				Fire.Stop();
			}	
			// Death by fire at zero or below adds the points, cashes them in, then respawns. If
			// the timer also ran out this frame, the block above already paid FirePoints, so this
			// call adds 0.
			if(Health <= 0)
			{
				OtherPlayerFire.GetComponent<PointsAggregator>().AddAllPoints(FirePoints, gameObject);
				OtherPlayerFire.GetComponent<PointsAggregator>().CashInPoints(gameObject);
				FireTimer = 0.0f;
				FirePoints = 0;
				Fire.Stop();
				SFX.Source.PlayOneShot(SFX.DeathSound);
				Respawn();	
			}
		}
	}
	
	/// <summary>
	/// Returns true only for the hit that first takes Health below zero while WorthPoints is set.
	/// Later hits return false until the robot is restored, and exactly zero is not a kill here.
	/// </summary>
	public bool TakeDamage(float Damage)	
	{
		if(DontLetDie)
			return false;

		// Random.Range with ints excludes its upper bound, so this picks one of the three Ouch
		// clips.
		SFX.Source.audio.clip = Ouch[Random.Range(0, Ouch.Count)];
		SFX.Source.audio.Play();

		// Doubling comes before Invinc, so Invinc still zeroes the result.
		if(RobotsSometimesWeepOn)
			Damage *= 2;
		if(Invinc)
			Damage *= 0;

		// Damage is rounded up to a whole number: 7.2 removes 8, and -7.5 adds 7.
		Health -= Mathf.CeilToInt(Damage);
		

		
		// Every hit that leaves Health below zero plays the death sound, whether or not it reports
		// a kill.
		if(Health < 0)
		{
			SFX.Source.PlayOneShot(SFX.DeathSound);
			if(WorthPoints)
			{
				WorthPoints = false;
				return true;
			}
			else 
			{
				return false;
			}
		}
		// Healing is capped at 100, not at TotalHealth.
		if(Health > 100)
		{
			Health = 100;
		}
		return false;
	}
	/// <summary>
	/// A new burn replaces the timer, damage and credited player of any running burn. FirePoints
	/// already gathered are kept and go to the new player.
	/// </summary>
	public void Burn(GameObject OtherPlayer, float OtherPlayerFireTimer, float OtherPlayerBurningDmg)
	{
		FireTimer = OtherPlayerFireTimer;
		OtherPlayerFire = OtherPlayer;
		BurningDmg = OtherPlayerBurningDmg;
	}
	/// <summary>
	/// Spawns debris, then takes one path. Without GodKing it runs the kill-camera sequence if this
	/// player's loop-camera prefab loaded, and teleports otherwise. With GodKing it teleports in
	/// level 7, and elsewhere restores in place.
	/// </summary>
	public void Respawn()
	{
		StateMachineController st = gameObject.GetComponent<StateMachineController>();
		// Puts the round state machine into Countdown when that machine is active.
		if(st.StateMachineActivated)
			st.ChangeState(StateMachineController.States.Countdown);
		// Resets any scale change back to 1 on every axis.
		transform.localScale = new Vector3(1f,1f,1f);
		Instantiate(psystem, transform.position, Quaternion.identity);
		Instantiate(psystem2, transform.position, Quaternion.identity);
		Instantiate(psystem3, transform.position, Quaternion.identity);
		Instantiate(psystem4, transform.position, Quaternion.identity);

		if(!GodKing)
		{
				if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 1)
				{
					if(LCam1 != null)
						PlayRespawnCamStuff();
					else
						gameObject.transform.position = ChooseRespawnPoint();	
				}
				else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 2)
				{
					if(LCam2 != null)
						PlayRespawnCamStuff();
					else
						gameObject.transform.position = ChooseRespawnPoint();
				}
				else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 3)
				{
					if(LCam3 != null)
						PlayRespawnCamStuff();
					else
						gameObject.transform.position = ChooseRespawnPoint();
			}
				else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 4)
				{
					if(LCam4 != null)
						PlayRespawnCamStuff();
					else
						gameObject.transform.position = ChooseRespawnPoint();
			}
		}
		else if(Application.loadedLevel == 7)
			gameObject.transform.position = ChooseRespawnPoint();

		else
		{
			// In-place restore resets overheat, Health and WorthPoints, and starts temporary
			// invincibility through the GodKing component.
			gameObject.GetComponent<WeaponManager>().Data.CurrentOverheat = 0;
			Health = TotalHealth;
			PlayerRespawned = true;
			gameObject.GetComponent<GodKing>().TempInvinc();
			WorthPoints = true;
		}
	}
	/// <summary>
	/// Needs KillCamera from CreateKillCameras and the prompt sprites found in Update.
	/// </summary>
	void PlayRespawnCamStuff()
	{
		// Keeps a second Respawn during the orbit from restarting it or spawning another
		// explosion.
		if(PlayingRespawnCam)
			return;
		if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 1)
			gameObject.GetComponent<Player1HUD>().SetInvisible();
		else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 2)
			gameObject.GetComponent<Player2HUD>().SetInvisible();
		else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 3)
			gameObject.GetComponent<Player3HUD>().SetInvisible();
		else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 4)
			gameObject.GetComponent<Player4HUD>().SetInvisible();
		KillCamera.transform.position = transform.position;
		KillCamera.transform.rotation = transform.rotation;
		KillCamera.camera.enabled = true;
		if(counter <= 2)
			PressASprite.GetComponent<GUITexture>().enabled = true;
		else
			PressASprite2Players.GetComponent<GUITexture>().enabled = true;
		// Copying the rect keeps the kill camera inside this player's split-screen area.
		KillCamera.camera.rect = PlayerCamera.camera.rect;
		PlayerCamera.camera.enabled = false;
		//alive payer turned off, loopcam turned on, make same position, 
		//get rid of physics on alive player,
		gameObject.rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.useGravity = false;
		foreach(Collider C in Colliders) {
			C.isTrigger = true;	
		}
		GetComponent<CustomCharacterController>().enabled = false;
		GetComponent<WeaponManager>().enabled = false;
		gameObject.transform.FindChild("CameraRotator").gameObject.GetComponent<JoystickLook>().enabled = false;
		// DeadPos is the centre the orbit circles and looks at.
		DeadPos = transform.position;
		// KillCam makes Update call ActivateKillCam from then on.
		KillCam = true;

		Instantiate(Explosion, DeadPos, transform.rotation);
		PlayingRespawnCam = true;
	}
	/// <summary>
	/// Moves the kill camera on a rising spiral around DeadPos for 3 seconds, then restores and
	/// re-enables the robot.
	/// </summary>
	void ActivateKillCam()
	{
		if(KillCamera == null)
			return;
		RespawnCamTimer += Time.deltaTime;
		KillCamera.transform.LookAt(DeadPos);
		if(Input.GetButton(Jump) && RespawnCamTimer < 2.99f)
		{
			// Pressing the jump button sets the timer just under 3, once, so the next frame ends the
			// orbit even while the button is held.
			RespawnCamTimer = 2.99f;
		}
		if(RespawnCamTimer < 3.0f)
		{
			// Radius 3, angle 2 radians per second, rising 5 units per second. At t = 1.5 the
			// offset is about (-2.97, 7.5, 0.42). By t = 3 the camera has turned 6 radians, just
			// short of a full circle, and risen 15.
			int PersonalX = 3;
			int PersonalY = 5;
			KillCamera.transform.position = new Vector3(DeadPos.x + PersonalX*Mathf.Cos(RespawnCamTimer*2 ),  DeadPos.y + RespawnCamTimer*PersonalY, DeadPos.z + PersonalX*Mathf.Sin(RespawnCamTimer*2));
			
		}
		else //Can respawn player, cam timer resets
		{
			// Uses the same prompt choice as PlayRespawnCamStuff, so the sprite shown there is the
			// one hidden here.
			if(counter <= 2)
				PressASprite.GetComponent<GUITexture>().enabled = false;
			else
				PressASprite2Players.GetComponent<GUITexture>().enabled = false;
			// The HUD is found here by object name, while PlayRespawnCamStuff hid it by PlayerNum.
			if(this.name == "Player1" && gameObject.GetComponent<Player1HUD>())
				gameObject.GetComponent<Player1HUD>().SetVisible();
			else if(this.name == "Player2" && gameObject.GetComponent<Player2HUD>())
				gameObject.GetComponent<Player2HUD>().SetVisible();
			else if(this.name == "Player3" && gameObject.GetComponent<Player3HUD>())
				gameObject.GetComponent<Player3HUD>().SetVisible();
			else if(this.name == "Player4" && gameObject.GetComponent<Player4HUD>())
				gameObject.GetComponent<Player4HUD>().SetVisible();

			KillCamera.camera.enabled = false;
			// The disabled camera is parked far out of the scene.
			KillCamera.transform.position = Waytheheckoffscreen;
			PlayingRespawnCam = false;
			PlayerCamera.camera.enabled = true;
			KillCam = false;
			// Reset so the next orbit starts from zero.
			RespawnCamTimer = 0.0f;
			// Turns the robot to face world +x.
			transform.LookAt(transform.position + new Vector3(1,0,0));
			rigidbody.useGravity = true;
			foreach(Collider C in Colliders) {
				C.isTrigger = false;	
			}
			GetComponent<WeaponManager>().enabled = true;
			GetComponent<CustomCharacterController>().enabled = true;
			gameObject.transform.FindChild("CameraRotator").gameObject.GetComponent<JoystickLook>().enabled = true;
			gameObject.rigidbody.velocity = new Vector3(0,0,0);
			// Overheat, Health and WorthPoints are restored before the robot is playable again.
			gameObject.GetComponent<WeaponManager>().Data.CurrentOverheat = 0;
			Health = TotalHealth;
			PlayerRespawned = true;
			CameraRotator.ResetRotation();
			// Adds a TempInvinc component by its type name.
			gameObject.AddComponent("TempInvinc");

			WorthPoints = true;
			// StartSpin2 skips the move to a respawn point once, keeping the robot where it died.
			if(StartSpin2)
			{
				StartSpin2 = false;
			}
			else
			{
				gameObject.transform.position = ChooseRespawnPoint();
				GameObject Z = Instantiate(RespawnParticles, transform.position, transform.rotation) as GameObject;
				// Parented so the respawn particles follow the robot.
				Z.transform.parent = gameObject.transform;
			}
		}
	}
	public void SetWeep(bool on)
	{
		RobotsSometimesWeepOn = on;
	}
	public void SetInvinc(bool on)
	{
		Invinc = on;
	}
	public void SetGodKing(bool on)
	{
		GodKing = on;
	}
	/// <summary>
	/// Picks a random point not marked RecentlyUsed and marks it; with every point used, any point.
	/// </summary>
	public Vector3 ChooseRespawnPoint()
	{
		// Needs a RespawnHolder object whose RespawnPoints list holds at least one point.
		GameObject Z = GameObject.Find("RespawnHolder");
		int Random2;
		Random2 = Random.Range(0, Z.GetComponent<RespawnPoints>().Points.Count);
		bool AllUsed = Z.GetComponent<RespawnPoints>().Points.TrueForAll(P => P.GetComponent<RespawnObject>().RecentlyUsed);
		// Redraws until an unused point comes up. The AllUsed check keeps this from looping
		// forever when no point is free.
		while(!AllUsed && Z.GetComponent<RespawnPoints>().Points[Random2].GetComponent<RespawnObject>().RecentlyUsed)
		{
			Random2 = Random.Range(0, Z.GetComponent<RespawnPoints>().Points.Count);
		}
		Z.GetComponent<RespawnPoints>().Points[Random2].GetComponent<RespawnObject>().RecentlyUsed = true;
		return Z.GetComponent<RespawnPoints>().Points[Random2].transform.position;
	}
	/// <summary>
	/// Moves the robot to RespawnObj and restores health and camera without effects, kill camera or
	/// a WorthPoints change.
	/// </summary>
	public void RoundEndReset()
	{
		gameObject.rigidbody.velocity = new Vector3(0,0,0);
		gameObject.GetComponent<WeaponManager>().Data.CurrentOverheat = 0;
		Health = TotalHealth;
		PlayerRespawned = true;
		gameObject.transform.position = RespawnObj.transform.position;
		CameraRotator.ResetRotation();
	}
	/// <summary>
	/// Creates this player's kill camera from the LCam prefab matching PlayerNum, parked
	/// off-screen. It must run after Start has loaded LCam1 to LCam4.
	/// </summary>
	public void CreateKillCameras()
	{
		if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 1)
			KillCamera = Instantiate(LCam1, Waytheheckoffscreen, ZeroRot) as GameObject;
		
		else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 2)
			KillCamera = Instantiate(LCam2, Waytheheckoffscreen, ZeroRot) as GameObject;
	
		else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 3)
			KillCamera = Instantiate(LCam3, Waytheheckoffscreen, ZeroRot) as GameObject;
		
		else if(gameObject.GetComponent<PlayerNumber>().PlayerNum == 4)
		 	KillCamera = Instantiate(LCam4, Waytheheckoffscreen, ZeroRot) as GameObject;
		
		// Stays off until a kill-camera sequence enables it.
		KillCamera.camera.enabled = false;
	}
}
