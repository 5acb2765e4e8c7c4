/*
 * Runs player two's robot-creation screen as a per-frame state machine: in State 0 Update waits
 * for the join input, then DisplayBots spawns one instance per assigned body prefab and moves to
 * State 1, where bumpers cycle the highlighted body. PlayerReady moves to State 2, where B2
 * returns to State 1. Each body change pushes the selected robot into the six upgrade spots and
 * refreshes their index values and sprites. When this component is destroyed, only the selected
 * robot is kept and prepared for play, and the other spawned bodies are destroyed.
 */
using UnityEngine;

public class P2Creation : MonoBehaviour {

	public GameObject BackGround;
	public GameObject Text;
	public GameObject Setup;

	public Sprite PressA;
	public Sprite Ready;

	/// <summary>
	/// Slot in RobotsList of the highlighted body: 0 Basic, 1 FourArms, 2 FourLegs, matching the
	/// order DisplayBots fills.
	/// </summary>
	int SelectedIndex = 0;
	[System.NonSerialized]
	public GameObject SelectedRobot;

	int State = 0; // 0 = note created, 1 = created

	public GameObject HiglightedPos;
	public GameObject OffScreenPos1;
	public GameObject OffScreenPos2;
	public GameObject OffScreenPos3;

	public GameObject One;
	public GameObject Two;
	public GameObject Three;
	public GameObject Four;
	public GameObject Five;
	public GameObject Six;

	public bool PlayerBeingMade = false;
	public bool PlayerIsReady = false;

	public GameObject Manager;

	public Color PlayerColor;

	public GameObject DebugCollector;

	public P1Creation P1Manager;
	public P2Creation P2Manager;
	public P3Creation P3Manager;
	public P4Creation P4Manager;

	/// <summary>
	/// Start sets this to 2.5 times the Text scale and FinalScale to the original; ScaleStamp
	/// shrinks from the first toward the second.
	/// </summary>
	Vector3 StartStampScale;
	Vector3 FinalScale;
	bool PerformStampScale = false;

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
		
	};
	
	[System.Serializable]
	public class RobotPrefabs
	{
		public GameObject Basic;
		public GameObject FourArms;
		public GameObject FourLegs;
	};
	
	public BGSprites Backgrounds = new BGSprites();
	public RobotPrefabs Robots = new RobotPrefabs();

	/// <summary>
	/// Stays null at any slot whose prefab in Robots is unassigned; the shuffle loops skip null
	/// slots.
	/// </summary>
	GameObject[] RobotsList = new GameObject[3];

	public GameObject LBumper;
	public GameObject RBumper;
	public GameObject BotsText;

	void Start () 
	{
		FinalScale = Text.transform.localScale;
		StartStampScale = Text.transform.localScale * 2.50f;
	}

	void Update () 
	{
		if( State == 0)
		{
			CheckForPlayerJoin();
		}
		else if( State == 1)
		{
			CheckForRobotSwitch();
		}
		else if( State == 2)
		{
			CheckForBack();
		}

		if( PerformStampScale )
		{
			ScaleStamp ();
		}

		// Integer division, so a 1080-pixel-high screen gives size 30 here and 36 for BotsText
		// below.
		Setup.guiText.fontSize = Screen.height / 35;
		
		BotsText.guiText.fontSize = Screen.height / 30;
	}

	void CheckForPlayerJoin()
	{
		if( Input.GetKeyDown(KeyCode.Alpha2) || Input.GetButtonDown("A2") )
		{
			// Only z changes; x and y are kept from the current position.
			BackGround.transform.position = new Vector3( BackGround.transform.position.x, BackGround.transform.position.y, -0.5f );

			Text.GetComponent<SpriteRenderer>().enabled = false;
			// Preset to the enlarged size so ScaleStamp starts from 2.5 times when PlayerReady
			// turns the scale-down on.
			Text.transform.localScale = StartStampScale;
	
			DisplayBots();

			PlayerBeingMade = true;

			// DisplayBots has just set SelectedIndex to 0 if a Basic body exists, so the spots get
			// that body's sprites.
			ChangeWordCategories();
			
			Setup.guiText.enabled = true;

			LBumper.GetComponent<SpriteRenderer>().enabled = true;
			RBumper.GetComponent<SpriteRenderer>().enabled = true;

			BotsText.guiText.enabled = true;
		}
	}

	void CheckForRobotSwitch()
	{
		// Alpha2 also advances the selection, the same key that joins in State 0.
		if ( Input.GetButtonDown("RBumper2") || Input.GetKeyDown(KeyCode.Alpha2) )
		{
			ShuffleForward();
		}
		else if ( Input.GetButtonDown("LBumper2") )
		{
			ShuffleBackward();
		}
	}

	void ShuffleForward()
	{
		GameObject Robot = null;

		// Steps forward with wrap-around, skipping empty slots: from index 1 with slot 2 empty, it
		// goes 2 (null), then 0.
		while( Robot == null )
		{
			SelectedIndex += 1;
			if( SelectedIndex > 2) { SelectedIndex = 0; }
			Robot = RobotsList[SelectedIndex];
		}

		// With only one body spawned the loop lands on the current robot, and nothing is moved or
		// updated.
		if(Robot == SelectedRobot)
		{
			return;
		}
		
		// Nothing is selected yet when the Basic body is unassigned.
		if( SelectedRobot != null)
		{
			if( SelectedIndex == 0)
			{
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			}
			else if( SelectedIndex == 1)
			{
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			}
			else if( SelectedIndex == 2)
			{
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		
		Robot.transform.position = HiglightedPos.transform.position;
		
		SelectedRobot = Robot;

		// Passes +1 as the direction to every spot; ShuffleBackward passes -1.
		ChangeThePowerUps(1);
		UpdateSelectedRobot();
	}

	void ShuffleBackward()
	{
		GameObject Robot = null;
		
		// Mirror of ShuffleForward's loop, wrapping 0 to 2.
		while( Robot == null )
		{
			SelectedIndex -= 1;
			if( SelectedIndex < 0) { SelectedIndex = 2; }
			Robot = RobotsList[SelectedIndex];
		}
		
		if(Robot == SelectedRobot)
		{
			return;
		}
		
		// Nothing is selected yet when the Basic body is unassigned.
		if( SelectedRobot != null)
		{
			if( SelectedIndex == 0)
			{
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			}
			else if( SelectedIndex == 1)
			{
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			}
			else if( SelectedIndex == 2)
			{
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		
		Robot.transform.position = HiglightedPos.transform.position;
		
		SelectedRobot = Robot;
		
		ChangeThePowerUps(-1);
		UpdateSelectedRobot();
	}

	void CheckForBack()
	{
		// Read only in State 2, after PlayerReady.
		if( Input.GetButtonDown("B2") ) 
		{
			State = 1; 
			ReActivatePowerUpSelection();

			// Resets the stamp to its large size so the next PlayerReady replays the shrink.
			Text.transform.localScale = StartStampScale;

			Text.particleSystem.Stop();
			PerformStampScale = false;
			
			PressStartToDominate();

			BotsText.guiText.enabled = true;
			BotsText.guiText.enabled = true;
		}
	}

	/// <summary>
	/// Sends each of the six spots the direction i and a per-body value; the tables for Basic and
	/// FourLegs differ only at Six (2 versus 9). Then refreshes the spot sprites for the same
	/// index.
	/// </summary>
	void ChangeThePowerUps( int i)
	{
		//Basic
		if( SelectedIndex == 0)
		{
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 8);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 7);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 2);
		}
		//4 Arms
		else if( SelectedIndex == 1)
		{
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 4);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 5);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 2);
		}
		//4 Legs
		else if( SelectedIndex == 2)
		{
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 8);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 7);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex( i, 9);
		}

		ChangeWordCategories();
	}

	/// <summary>
	/// Sets the six spot sprites from Backgrounds for the current SelectedIndex; an index outside 0
	/// to 2 leaves them unchanged.
	/// </summary>
	void ChangeWordCategories()
	{
		// Basic
		if( SelectedIndex == 0)
		{
			One.GetComponent<SpriteRenderer>().sprite = Backgrounds.Head;
			Two.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Three.GetComponent<SpriteRenderer>().sprite = Backgrounds.Leg;
			Four.GetComponent<SpriteRenderer>().sprite = Backgrounds.Back;
			Five.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Six.GetComponent<SpriteRenderer>().sprite = Backgrounds.Chest;
		}
		//4 Arms
		else if( SelectedIndex == 1)
		{
			One.GetComponent<SpriteRenderer>().sprite = Backgrounds.Head;
			Two.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Three.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Four.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Five.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Six.GetComponent<SpriteRenderer>().sprite = Backgrounds.Chest;
		}
		//4 Legs
		else if( SelectedIndex == 2)
		{
			One.GetComponent<SpriteRenderer>().sprite = Backgrounds.Head;
			Two.GetComponent<SpriteRenderer>().sprite = Backgrounds.Arm;
			Three.GetComponent<SpriteRenderer>().sprite = Backgrounds.Leg;
			Four.GetComponent<SpriteRenderer>().sprite = Backgrounds.Back;
			Five.GetComponent<SpriteRenderer>().sprite = Backgrounds.Gun;
			Six.GetComponent<SpriteRenderer>().sprite = Backgrounds.Leg;
		}
	}


	/// <summary>
	/// Spawns each assigned body as "Player2" with player number 2 and PlayerColor, rotated 180
	/// degrees about y. Only Basic goes to the highlight position and becomes the selection; the
	/// others wait at off-screen points. Always ends in State 1 with the spots initialized, even if
	/// no prefab is assigned.
	/// </summary>
	void DisplayBots()
	{
		if( Robots.Basic != null)
		{
			GameObject Robot = Instantiate( Robots.Basic ) as GameObject;
			Robot.name = "Player2";
			Robot.GetComponent<CustomCharacterController>().PlayerNumber = 2;
			Robot.GetComponent<PlayerNumber>().PlayerNum = 2;
			Robot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;

			Robot.transform.position = HiglightedPos.transform.position;
			Quaternion Temp = Robot.transform.rotation;
			Temp *= Quaternion.Euler(0f, 180f, 0f);
			Robot.transform.rotation = Temp;
			// The layer is 9 while the camera is adjusted and 26 after, when SetAllToBodyLayer
			// sets the whole hierarchy.
			Robot.layer = 9;
			// Requires a camera on child 0 of child 2 of the spawned body.
			TurnOffLayers( Robot.transform.GetChild(2).GetChild(0).camera );


			RobotsList[0] = Robot;
			SelectedIndex = 0;
			SelectedRobot = Robot;
			UpdateSelectedRobot();
			
			Robot.layer = 26;
			SetAllToBodyLayer( Robot);
			// FreezeAll includes FreezePositionY, so the XOR clears just that bit: everything
			// stays frozen except vertical movement.
			Robot.rigidbody.constraints = RigidbodyConstraints.FreezeAll ^ RigidbodyConstraints.FreezePositionY;

		}

		if( Robots.FourArms != null)
		{
			GameObject Robot = Instantiate( Robots.FourArms ) as GameObject;
			Robot.name = "Player2";
			Robot.GetComponent<CustomCharacterController>().PlayerNumber = 2;
			Robot.GetComponent<PlayerNumber>().PlayerNum = 2;
			Robot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;

			Robot.transform.position = OffScreenPos2.transform.position;
			Quaternion Temp = Robot.transform.rotation;
			Temp *= Quaternion.Euler(0f, 180f, 0f);
			Robot.transform.rotation = Temp;
			Robot.layer = 9;
			TurnOffLayers( Robot.transform.GetChild(2).GetChild(0).camera );
			
			
			RobotsList[1] = Robot;


			Robot.layer = 26;
			SetAllToBodyLayer( Robot);
			Robot.rigidbody.constraints = RigidbodyConstraints.FreezeAll ^ RigidbodyConstraints.FreezePositionY;
		}

		if( Robots.FourLegs != null)
		{
			GameObject Robot = Instantiate( Robots.FourLegs ) as GameObject;
			Robot.name = "Player2";
			Robot.GetComponent<CustomCharacterController>().PlayerNumber = 2;
			Robot.GetComponent<PlayerNumber>().PlayerNum = 2;
			Robot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;

			Robot.transform.position = OffScreenPos3.transform.position;
			Quaternion Temp = Robot.transform.rotation;
			Temp *= Quaternion.Euler(0f, 180f, 0f);
			Robot.transform.rotation = Temp;
			Robot.layer = 9;
			TurnOffLayers( Robot.transform.GetChild(2).GetChild(0).camera );
			
			
			RobotsList[2] = Robot;
						
			
			Robot.layer = 26;
			SetAllToBodyLayer( Robot);
			Robot.rigidbody.constraints = RigidbodyConstraints.FreezeAll ^ RigidbodyConstraints.FreezePositionY;
		}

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
	/// Fans out to all four creation managers; this class's own UpdateHeadSlots does nothing.
	/// </summary>
	void HeadWasSelected ()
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
	/// Public entry that moves to State 2; shows the Ready sprite and starts the stamp shrink.
	/// </summary>
	public void PlayerReady()
	{
		State = 2;

		PlayerBeingMade = false;
		PlayerIsReady = true;
		Text.GetComponent<SpriteRenderer>().enabled = true;
		Text.GetComponent<SpriteRenderer>().sprite = Ready;
		// Keeps the chosen robot alive across the next scene load; the other bodies are not marked
		// and are destroyed in OnDestroy.
		DontDestroyOnLoad( SelectedRobot);
		
		Manager.GetComponent<CreationManager>().FrameDelay = 0.2f;

		TurnOffSetupText();
		
		Manager.GetComponent<CreationManager>().CheckForActivateBanner();

		PerformStampScale = true;
		
		BotsText.guiText.enabled = false;
	}

	/// <summary>
	/// Called each frame while PerformStampScale is set and compares only x. From 2.5 times the
	/// final scale, eight frames at 0.9 give about 1.08 times, the ninth about 0.97, and the tenth
	/// snaps to FinalScale and emits the particles.
	/// </summary>
	void ScaleStamp()
	{
		if( Text.transform.localScale.x > FinalScale.x ) 
		{ 
			Text.transform.localScale *= 0.90f;
		}
		else
		{
			Text.transform.localScale = FinalScale;
			PerformStampScale = false;
			Text.particleSystem.Emit(3500);
		}
	}

	
	/// <summary>
	/// Disables the camera and XORs each listed bit of its culling mask, so each bit flips rather
	/// than clears. Calling this twice on one camera would restore those bits.
	/// </summary>
	void TurnOffLayers( Camera cam )
	{
		cam.enabled = false;
		cam.cullingMask = cam.cullingMask ^ 0x00010000;
		cam.cullingMask = cam.cullingMask ^ 0x00040000;
		cam.cullingMask = cam.cullingMask ^ 0x00080000;
		cam.cullingMask = cam.cullingMask ^ 0x00100000;
		cam.cullingMask = cam.cullingMask ^ 0x00400000;
		cam.cullingMask = cam.cullingMask ^ 0x00800000;
		cam.cullingMask = cam.cullingMask ^ 0x01000000;
		cam.cullingMask = cam.cullingMask ^ 0x04000000;
	}
	
	/// <summary>
	/// GetComponentsInChildren includes the root, so the whole hierarchy goes to 26. The guns are
	/// set to 0 afterward so they override that, and null guns are skipped.
	/// </summary>
	void SetAllToBodyLayer( GameObject bot)
	{
		Transform[] AllChildren = bot.GetComponentsInChildren<Transform>();
		
		foreach( Transform child in AllChildren)
		{
			child.gameObject.layer = 26;
		}
		
		GameObject LeftGun = bot.GetComponent<BodyType>().LeftGun;
		GameObject RightGun = bot.GetComponent<BodyType>().RightGun;
		
		if( LeftGun != null)
		{
			LeftGun.layer = 0;
		}
		
		if( RightGun != null)
		{
			RightGun.layer = 0;
		}
	}

	void OnDestroy()
	{

		// With no selection, none of the spawned bodies are destroyed or prepared here.
		if( SelectedRobot != null)
		{

			SelectedRobot.GetComponent<CustomCharacterController>().BeingCreated = false;
		
			// Destroys every slot except the selected one, null slots included.
			for( int i = 0; i < RobotsList.Length; i++)
			{
				if(RobotsList[i] != SelectedRobot)
				{
					DestroyImmediate( RobotsList[i]);
				}

			}

			// Re-sends the robot to the upgrade spots, which are null-checked one by one because
			// they may already be destroyed.
			UpdateSelectedRobot();

			if( DebugCollector != null)
			{
				SendWhatBot();
			}
			
			SelectedRobot.GetComponent<PartsManager>().CleanUpInactiveParts();
			
			// The second assignment replaces this one. The three rotation flags are distinct bits,
			// so XOR acts as OR: rotation frozen, position free.
			SelectedRobot.rigidbody.constraints = RigidbodyConstraints.None;
			SelectedRobot.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX ^ RigidbodyConstraints.FreezeRotationY ^ RigidbodyConstraints.FreezeRotationZ;
		}
	}

	void UpdateSelectedRobot()
	{

		if( SelectedRobot != null)
		{

			if( One != null)
			{
				One.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if( Two != null)
			{
				Two.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if( Three != null)
			{
				Three.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if( Four != null)
			{
				Four.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if( Five != null)
			{
				Five.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if( Six != null)
			{
				Six.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
		}
	}

	/// <summary>
	/// Sends one message per true size flag, each flag checked separately, so more than one can go
	/// out. The key 2 is this player's number and the value is 1, 2 or 3 for Medium, Big or Small.
	/// </summary>
	void SendWhatBot()
	{
		if( SelectedRobot.GetComponent<BodyType>().Medium)
		{
			DebugCollector.SendMessage("WhatType", new System.Collections.Generic.KeyValuePair<int,int>(2,1) );
		}
		if( SelectedRobot.GetComponent<BodyType>().Big)
		{
			DebugCollector.SendMessage("WhatType", new System.Collections.Generic.KeyValuePair<int,int>(2,2) );
		}
		if( SelectedRobot.GetComponent<BodyType>().Small)
		{
			DebugCollector.SendMessage("WhatType", new System.Collections.Generic.KeyValuePair<int,int>(2,3) );
		}
	}

	public void TurnOffSetupText()
	{
		Setup.guiText.text = string.Empty;
	}

	/// <summary>
	/// PlayerReady blanks this text, and a B2 back-out restores it.
	/// </summary>
	public void PressStartToDominate()
	{
		Setup.guiText.text = "Press Start To Dominate!!!";
	}
}
