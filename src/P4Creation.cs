/*
 * Runs player four's side of a robot creation screen as a state machine polled each frame: State 0
 * waits for a join press, State 1 lets the player cycle bodies with the bumpers, and State 2 waits
 * for a back press. Joining instantiates each assigned body prefab into RobotsList, highlights the
 * Basic one and initialises the six upgrade spots One to Six. Each switch moves robots between the
 * highlighted and off-screen spots, remaps the spots' data and category sprites for the new body,
 * and hands SelectedRobot to every spot. PlayerReady moves to State 2 and plays a shrinking stamp.
 * OnDestroy removes the unchosen bodies and frees the chosen one's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class P4Creation : MonoBehaviour {

	public GameObject BackGround;

	/// <summary>
	/// Serializable so the inspector can fill these sprites; ChangeWordCategories reads only Head,
	/// Arm, Leg, Back, Gun and Chest.
	/// </summary>
	[System.Serializable]
	public class BGSprites
	{
		public Sprite Basic;
		public Sprite FourArms;
		public Sprite FourLegs;
		
		public Sprite Head;
		public Sprite Chest;
		public Sprite Arm;
		public Sprite Gun;
		public Sprite Back;
		public Sprite Leg;

	}
	public BGSprites Backgrounds = new BGSprites();

	[System.Serializable]
	public class RobotPrefabs
	{
		public GameObject Basic;
		public GameObject FourArms;
		public GameObject FourLegs;
	}
	public RobotPrefabs Robots = new RobotPrefabs();

	public GameObject Text;
	public GameObject Setup;

	public Sprite PressA;
	public Sprite Ready;
	
	/// <summary>
	/// Slots 0, 1 and 2 hold the Basic, FourArms and FourLegs instances; a slot stays null when its
	/// prefab is unassigned, and the shuffle loops skip such slots.
	/// </summary>
	GameObject[] RobotsList = new GameObject[3];
	/// <summary>
	/// Index of the highlighted body in RobotsList; it starts at 0, matching the Basic body
	/// DisplayBots highlights.
	/// </summary>
	int SelectedIndex;
	/// <summary>
	/// Kept out of serialization, so it is null until DisplayBots assigns the Basic instance.
	/// </summary>
	[System.NonSerialized]
	public GameObject SelectedRobot;
	
	/// <summary>
	/// 0 waits for the join press, 1 is body and upgrade choice, 2 is ready; DisplayBots and
	/// CheckForBack set 1, PlayerReady sets 2.
	/// </summary>
	int State;
	
	public GameObject HiglightedPos;
	public GameObject OffScreenPos1;
	public GameObject OffScreenPos2;
	public GameObject OffScreenPos3;

	/// <summary>
	/// The six upgrade spots; each needs an UpgradeSpot and a SpriteRenderer, which the switch and
	/// category methods fetch on every call.
	/// </summary>
	public GameObject One;
	public GameObject Two;
	public GameObject Three;
	public GameObject Four;
	public GameObject Five;
	public GameObject Six;

	public bool PlayerBeingMade;
	public bool PlayerIsReady;

	public GameObject Manager;

	public Color PlayerColor;

	public GameObject DebugCollector;

	public P1Creation P1Manager;
	public P2Creation P2Manager;
	public P3Creation P3Manager;
	public P4Creation P4Manager;

	/// <summary>
	/// Set in Start: the stamp animates from 2.5 times the Text's authored scale down to that
	/// scale.
	/// </summary>
	Vector3 StartStampScale;
	Vector3 FinalScale;
	
	bool PerformStampScale;

	void Start()
	{
		FinalScale = Text.transform.localScale;

		StartStampScale = Text.transform.localScale * 2.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//state during robot selection
		if(State == 0)
		{
			CheckForPlayerJoin();
		}
		else if(State == 1)
		{
			CheckForRobotSwitch();
		}
		else if(State == 2)
		{
			CheckForBack();
		}
		
		// Runs whatever the State, so the stamp keeps shrinking after PlayerReady until ScaleStamp
		// clears the flag.
		if(PerformStampScale)
		{
			ScaleStamp();
		}

		// Font sizes follow screen height by integer division; at a height of 1080 the setup text
		// gets 30 and the bots text 36.
		Setup.guiText.fontSize = Screen.height/35;
		BotsText.guiText.fontSize = Screen.height/30;
	}
	
	void CheckForPlayerJoin()
	{
		// Either the 4 key or the A4 button joins; DisplayBots sets State to 1, so this runs only
		// once per screen.
		if(Input.GetKeyDown(KeyCode.Alpha4) || Input.GetButtonDown("A4"))
		{
			Vector3 TempPos = BackGround.transform.position;
			TempPos.z = -.5f;
			BackGround.transform.position = TempPos;

			Text.GetComponent<SpriteRenderer>().enabled = false;

			// Preloads the enlarged stamp scale so a later PlayerReady starts its shrink from 2.5
			// times the final size.
			Text.transform.localScale = StartStampScale;

			DisplayBots();
			PlayerBeingMade = true;
			// SelectedIndex is still 0 here, so the spots get the Basic body's category sprites.
			ChangeWordCategories();

			Setup.guiText.enabled = true;

			LBumper.GetComponent<SpriteRenderer>().enabled = true;
			RBumper.GetComponent<SpriteRenderer>().enabled = true;

			BotsText.guiText.enabled = true;

		}
	}
	
	void CheckForRobotSwitch()
	{
		// The 4 key also switches forward, the same key that joins in State 0.
		if(Input.GetButtonDown("RBumper4") || Input.GetKeyDown(KeyCode.Alpha4))
		{
			ShuffleForward();
		}
		else if(Input.GetButtonDown("LBumper4"))
		{
			ShuffleBackward();
		}
	}
	
	void ShuffleForward()
	{
		GameObject GO = null;
		// Steps forward with wraparound past null slots; with slot 1 empty and index 0, it moves
		// to 1, finds null, then settles on 2.
		while(GO == null)
		{
			SelectedIndex++;
			if(SelectedIndex > 2)
			{
				SelectedIndex = 0;
			}
			
			GO = RobotsList[SelectedIndex];
		}
		
		// Lands back on the current body when it is the only filled slot, leaving everything as it
		// is.
		if(GO == SelectedRobot)
		{
			return;
		}
		
		// The outgoing robot is parked by the new index, not by its own, so each robot does not
		// keep a fixed off-screen spot.
		// Nothing is selected yet when the Basic body is unassigned.
		if(SelectedRobot != null)
		{
			if(SelectedIndex == 0)
			{
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			}
			else if(SelectedIndex == 1)
			{
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			}
			else if(SelectedIndex == 2)
			{
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		
		GO.transform.position = HiglightedPos.transform.position;

		SelectedRobot = GO;

		// SelectedIndex already names the new body, so the spots are remapped for it, with +1 as
		// the direction.
		ChangeThePowerUps(1);

		UpdateSelectedRobot();
	}
	
	/// <summary>
	/// Mirrors ShuffleForward in the other direction, wrapping from 0 to 2 and passing -1 to the
	/// spots; the outgoing robot is again parked by the new index.
	/// </summary>
	void ShuffleBackward()
	{
		GameObject GO = null;
		while(GO == null)
		{
			SelectedIndex--;
			if(SelectedIndex < 0)
			{
				SelectedIndex = 2;
			}
			
			GO = RobotsList[SelectedIndex];
		}

		if(GO == SelectedRobot)
		{
			return;
		}

		// Nothing is selected yet when the Basic body is unassigned.
		if(SelectedRobot != null)
		{
			if(SelectedIndex == 0)
			{
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			}
			else if(SelectedIndex == 1)
			{
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			}
			else if(SelectedIndex == 2)
			{
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		
		GO.transform.position = HiglightedPos.transform.position;
		
		SelectedRobot = GO;

		ChangeThePowerUps(-1);

		UpdateSelectedRobot();
	}

	public GameObject LBumper;
	public GameObject RBumper;
	public GameObject BotsText;

	void CheckForBack()
	{
		// Reached only in State 2: returns to State 1, reopens the spots and resets the stamp so
		// the next PlayerReady replays it from full size.
		if(Input.GetButtonDown("B4"))
		{
			State = 1;

			ReActivatePowerUpSelection();

			Text.transform.localScale = StartStampScale;
			Text.particleSystem.Stop();
			PerformStampScale = false;

			PressStartToDominate();

			BotsText.guiText.enabled = true;
			BotsText.guiText.enabled = true;
		}
	}

	/// <summary>
	/// i is the switch direction from the shuffle methods; each case gives every spot that
	/// direction and a fixed number for the body now at SelectedIndex. Cases 0 and 2 differ only at
	/// Six, and case 1 differs from case 0 at Three and Four.
	/// </summary>
	void ChangeThePowerUps(int i)
	{
		switch(SelectedIndex)
		{
		case 0:
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,8);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,7);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,2);
			break;
		case 1:
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,4);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,5);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,2);
			break;
		case 2:
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,8);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,7);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i,9);
			break;
		}
		// Refreshes the category sprites so they stay in step with the spot data just set.
		ChangeWordCategories();
	}

	/// <summary>
	/// Picks each spot's category sprite by SelectedIndex; index 1 shows two Arm and two Gun spots,
	/// index 2 shows Leg at both Three and Six.
	/// </summary>
	void ChangeWordCategories()
	{
		switch(SelectedIndex)
		{
		case 0:
			One.GetComponent<SpriteRenderer>().sprite = Backgrounds.Head;
			Two.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Three.GetComponent<SpriteRenderer>().sprite = Backgrounds.Leg;
			Four.GetComponent<SpriteRenderer>().sprite = Backgrounds.Back;
			Five.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Six.GetComponent<SpriteRenderer>().sprite = Backgrounds.Chest;
			break;
		case 1:
			One.GetComponent<SpriteRenderer>().sprite = Backgrounds.Head;
			Two.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Three.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Four.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Five.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Six.GetComponent<SpriteRenderer>().sprite = Backgrounds.Chest;
			break;
		case 2:
			One.GetComponent<SpriteRenderer>().sprite = Backgrounds.Head;
			Two.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Three.GetComponent<SpriteRenderer>().sprite = Backgrounds.Leg;
			Four.GetComponent<SpriteRenderer>().sprite = Backgrounds.Back;
			Five.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Six.GetComponent<SpriteRenderer>().sprite = Backgrounds.Leg;
			break;
		}
	}
	
	/// <summary>
	/// Builds all three bodies at once: Basic at the highlighted spot as the current choice,
	/// FourArms and FourLegs parked at OffScreenPos2 and OffScreenPos3, matching their slots 1 and
	/// 2.
	/// </summary>
	void DisplayBots()
	{
		if(Robots.Basic != null)
		{
		GameObject loadedObject;
		loadedObject = (GameObject)Instantiate(Robots.Basic);

		loadedObject.name = "Player4";

		loadedObject.GetComponent<CustomCharacterController>().PlayerNumber = 4;

		loadedObject.GetComponent<PlayerNumber>().PlayerNum = 4;

		loadedObject.GetComponent<NameAppearance>().PlayerColor = PlayerColor;

		loadedObject.transform.position = HiglightedPos.transform.position;

		Quaternion x = loadedObject.transform.rotation;
		x *= Quaternion.Euler(0, 180, 0);
		loadedObject.transform.rotation = x;

		loadedObject.layer = 9;

		// Disables the camera found at child 2, then its child 0, and toggles layer bits in its
		// mask; that child path must exist in each body prefab.
		TurnOffLayers(loadedObject.transform.GetChild(2).GetChild(0).camera);

		RobotsList[0] = loadedObject;

		SelectedRobot = loadedObject;

		// The spots learn of the Basic body here; the other bodies reach them only through the
		// shuffle methods.
		UpdateSelectedRobot();

		loadedObject.layer = 28;

		SetAllToBodyLayer(loadedObject);


		// Leaves only Y movement free while the body is on show: X and Z position and all rotation
		// axes are frozen.
		loadedObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | 
			RigidbodyConstraints.FreezePositionZ;
		}

		if(Robots.FourArms != null)
		{
			GameObject loadedObject;
			loadedObject = (GameObject)Instantiate(Robots.FourArms);
			
			loadedObject.name = "Player4";

			loadedObject.GetComponent<CustomCharacterController>().PlayerNumber = 4;

			loadedObject.GetComponent<PlayerNumber>().PlayerNum = 4;

			loadedObject.GetComponent<NameAppearance>().PlayerColor = PlayerColor;

			loadedObject.transform.position = OffScreenPos2.transform.position;

			Quaternion x = loadedObject.transform.rotation;
			x *= Quaternion.Euler(0, 180, 0);
			loadedObject.transform.rotation = x;

			loadedObject.layer = 9;

			TurnOffLayers(loadedObject.transform.GetChild(2).GetChild(0).camera);
			
			RobotsList[1] = loadedObject;

			loadedObject.layer = 28;
			
			SetAllToBodyLayer(loadedObject);

			loadedObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | 
				RigidbodyConstraints.FreezePositionZ;
		}

		if(Robots.FourLegs != null)
		{
			GameObject loadedObject;
			loadedObject = (GameObject)Instantiate(Robots.FourLegs);

			loadedObject.name = "Player4";

			loadedObject.GetComponent<CustomCharacterController>().PlayerNumber = 4;

			loadedObject.GetComponent<PlayerNumber>().PlayerNum = 4;

			loadedObject.GetComponent<NameAppearance>().PlayerColor = PlayerColor;

			loadedObject.transform.position = OffScreenPos3.transform.position;

			Quaternion x = loadedObject.transform.rotation;
			x *= Quaternion.Euler(0, 180, 0);
			loadedObject.transform.rotation = x;

			loadedObject.layer = 9;

			TurnOffLayers(loadedObject.transform.GetChild(2).GetChild(0).camera);
			
			RobotsList[2] = loadedObject;

			loadedObject.layer = 28;
			
			SetAllToBodyLayer(loadedObject);

			loadedObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | 
				RigidbodyConstraints.FreezePositionZ;
		}

		// Reached even when no prefab is assigned; State moves to 1 and the spots are initialised
		// either way.
		State = 1;

		ActivatePowerUpSelection();
	}

	void ActivatePowerUpSelection()
	{
		One.GetComponent<UpgradeSpot>().InitializeData();
		Two.GetComponent<UpgradeSpot>().InitializeData();
		Three.GetComponent<UpgradeSpot>().InitializeData();
		Four.GetComponent<UpgradeSpot>().InitializeData();
		Five.GetComponent<UpgradeSpot>().InitializeData();
		Six.GetComponent<UpgradeSpot>().InitializeData();
		
	}

	/// <summary>
	/// Undoes PlayerReady's flags and hides the Ready sprite when backing out of State 2.
	/// </summary>
	void ReActivatePowerUpSelection()
	{
		One.GetComponent<UpgradeSpot>().Reactivate();
		Two.GetComponent<UpgradeSpot>().Reactivate();
		Three.GetComponent<UpgradeSpot>().Reactivate();
		Four.GetComponent<UpgradeSpot>().Reactivate();
		Five.GetComponent<UpgradeSpot>().Reactivate();
		Six.GetComponent<UpgradeSpot>().Reactivate();

		Text.GetComponent<SpriteRenderer>().enabled = false;

		PlayerIsReady = false;
		PlayerBeingMade = true;
	}

	/// <summary>
	/// Asks all four player managers, this one through P4Manager, to refresh head slots; this
	/// class's own UpdateHeadSlots does nothing.
	/// </summary>
	void HeadWasSelected()
	{
		P1Manager.UpdateHeadSlots();
		P2Manager.UpdateHeadSlots();
		P3Manager.UpdateHeadSlots();
		P4Manager.UpdateHeadSlots();
	}


	public void UpdateHeadSlots()
	{

	}
	
	/// <summary>
	/// Moves to State 2, shows the Ready sprite and starts the stamp shrink. DontDestroyOnLoad
	/// keeps the chosen robot through the next scene load, while OnDestroy removes the unchosen
	/// ones.
	/// </summary>
	public void PlayerReady()
	{	
		State = 2;
		
		PlayerBeingMade = false;
		PlayerIsReady = true;
		
		Text.GetComponent<SpriteRenderer>().enabled = true;

		Text.GetComponent<SpriteRenderer>().sprite = Ready;

		DontDestroyOnLoad(SelectedRobot);

		Manager.GetComponent<CreationManager>().FrameDelay = .2f;

		TurnOffSetupText();
		
		Manager.GetComponent<CreationManager>().CheckForActivateBanner();


		PerformStampScale = true;

		BotsText.guiText.enabled = false;

	}
	
	/// <summary>
	/// Shrinks by 10 percent per frame until x reaches FinalScale.x, then snaps to it and emits
	/// 3500 particles. From 2.5 times a final x of 1, nine frames shrink it to about 0.97 and the
	/// tenth snaps.
	/// </summary>
	void ScaleStamp()
	{
		if(Text.transform.localScale.x > FinalScale.x)
		{
			Text.transform.localScale *= .9f;
		}
		else
		{
			Text.transform.localScale = FinalScale;

			PerformStampScale = false;

			Text.particleSystem.Emit(3500);
		}
	}
	
	/// <summary>
	/// XOR toggles rather than clears, so a layer bit already off in the mask is turned on; bits 16
	/// to 18, 20, 22 to 24 and 28 are flipped.
	/// </summary>
	void TurnOffLayers(Camera cam)
	{
		cam.enabled = false;
		
		cam.cullingMask ^= 1 << 16;
		cam.cullingMask ^= 1 << 17;
		cam.cullingMask ^= 1 << 18;
		cam.cullingMask ^= 1 << 20;
		cam.cullingMask ^= 1 << 22;
		cam.cullingMask ^= 1 << 23;
		cam.cullingMask ^= 1 << 24;
		cam.cullingMask ^= 1 << 28;
	}

	/// <summary>
	/// Puts the body and every child on layer 28, then returns the left and right guns to layer 0;
	/// the guns must follow the loop, which would otherwise overwrite them.
	/// </summary>
	void SetAllToBodyLayer(GameObject bot)
	{
		Transform[] childrenTransforms = bot.GetComponentsInChildren<Transform>();
		
		foreach(Transform x in childrenTransforms)
		{
			x.gameObject.layer = 28;
		}
		
		GameObject L = bot.GetComponent<BodyType>().LeftGun;
		GameObject R = bot.GetComponent<BodyType>().RightGun;
		
		if(L != null)
		{
			L.layer = 0;
		}
		
		if(R != null)
		{
			R.layer = 0;
		}
	}

	/// <summary>
	/// With a robot chosen, clears BeingCreated, destroys every other body in RobotsList, refreshes
	/// the spots, reports the body type, removes inactive parts and resets constraints.
	/// </summary>
	void OnDestroy()
	{
		if(SelectedRobot != null)
		{
		SelectedRobot.GetComponent<CustomCharacterController>().BeingCreated = false;
		
		for(int i = 0; i < RobotsList.Length; i++)
		{
			if(RobotsList[i] != SelectedRobot)
			{
				DestroyImmediate(RobotsList[i]);
			}
		}
		UpdateSelectedRobot();
		if(DebugCollector != null)
		{
			SendWhatBot();
		}
		SelectedRobot.GetComponent<PartsManager>().CleanUpInactiveParts();
		
		
		SelectedRobot.rigidbody.constraints = RigidbodyConstraints.None;
		
		// FreezeRotation already covers all three axes, so the body ends with free position and
		// fixed rotation.
		SelectedRobot.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | 
			RigidbodyConstraints.FreezeRotation;
		}
	}
	
	/// <summary>
	/// Hands SelectedRobot to each assigned spot; does nothing while no robot is selected.
	/// </summary>
	void UpdateSelectedRobot()
	{
		if(SelectedRobot != null)
		{
			if(One != null)
			{
				One.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if(Two != null)
			{
				Two.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if(Three != null)
			{
				Three.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if(Four != null)
			{
				Four.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if(Five != null)
			{
				Five.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if(Six != null)
			{
				Six.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
		}
	}

	/// <summary>
	/// Sends one WhatType message per set size flag, keyed by player number 4 with 1 for Medium, 2
	/// for Big and 3 for Small; several set flags send several messages.
	/// </summary>
	void SendWhatBot()
	{
		if(SelectedRobot.GetComponent<BodyType>().Medium == true)
		{
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int,int> (4,1));
		}
		
		if(SelectedRobot.GetComponent<BodyType>().Big == true)
		{
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int,int> (4,2));
		}
		
		if(SelectedRobot.GetComponent<BodyType>().Small == true)
		{
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int,int> (4,3));
		}
	}

	public void TurnOffSetupText()
	{
		Setup.guiText.text = string.Empty;
	}

	public void PressStartToDominate()
	{
		Setup.guiText.text = "Press Start To Dominate!!!";
	}
}
