/*
 * Runs player one's slot on a robot creation screen as a three-state machine driven from Update:
 * waiting for the join input, browsing robot bodies, and ready. Joining spawns one instance of
 * each assigned body prefab into RobotsList, puts the Basic body at HiglightedPos and the rest off
 * screen, and hands the selection to six UpgradeSpot slots. The bumper inputs cycle SelectedIndex
 * through the non-null bodies, swapping their positions and refreshing each slot's data and
 * background sprite. PlayerReady, which is public, locks the choice and plays a shrinking stamp,
 * and B1 returns to browsing. When this component is destroyed, all unselected bodies are
 * destroyed and the chosen one is released for play.
 */
using UnityEngine;
using System.Collections.Generic;

public class P1Creation : MonoBehaviour 
{
	public GameObject BackGround;
	public GameObject Text;
	public GameObject Setup;
	public Sprite PressA;
	public Sprite Ready;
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
	
	/// <summary>
	/// Index into RobotsList of the body shown at HiglightedPos: 0 is Basic, 1 is FourArms and 2 is
	/// FourLegs. ChangeThePowerUps and ChangeWordCategories switch on it.
	/// </summary>
	private int SelectedIndex;
	[System.NonSerialized]
	public GameObject SelectedRobot;
	/// <summary>
	/// 0 waits for the join input, 1 lets the player cycle bodies, and 2 is ready and only listens
	/// for B1. DisplayBots and CheckForBack set it to 1, and PlayerReady sets it to 2.
	/// </summary>
	private int State;
	/// <summary>
	/// Filled by DisplayBots in the fixed order Basic, FourArms, FourLegs. An entry stays null when
	/// its prefab is unassigned, and the shuffles skip it.
	/// </summary>
	private GameObject[] RobotsList = new GameObject[3];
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
	/// The stamp starts each animation at 2.5 times its authored scale and shrinks back to
	/// FinalScale in ScaleStamp.
	/// </summary>
	private Vector3 StartStampScale;
	private Vector3 FinalScale;
	private bool PerformStampScale;
	
	public GameObject LBumper;
	public GameObject RBumper;
	public GameObject BotsText;
	// Use this for initialization
	void Start () 
	{
		// Captured before anything rescales Text, so FinalScale keeps the authored size that the
		// stamp shrinks back to.
		FinalScale = Text.transform.localScale;
		StartStampScale = Text.transform.localScale * 2.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only one branch runs per frame. After the join key sets State to 1, the same key press
		// cannot also count as a shuffle that frame.
		if (State == 0)
		{
			CheckForPlayerJoin();
		}
		else if (State == 1)
		{
			CheckForRobotSwitch();
		}
		else if (State == 2)
		{
			CheckForBack();
		}
		
		if (PerformStampScale)
		{
			ScaleStamp();
		}
		// Integer division scales the text with the window: at 1080 pixels high, Setup gets 30
		// (1080/35 is rounded down) and BotsText gets 36.
		Setup.guiText.fontSize = Screen.height / 35;
		BotsText.guiText.fontSize = Screen.height / 30;
	}
	
	private void CheckForPlayerJoin()
	{
		if (Input.GetKeyDown (KeyCode.Alpha1) || Input.GetButtonDown("A1"))
		{
			// Push The BackGround Down
			Vector3 Temp = BackGround.transform.position;
			// Moves the background to z = -0.5 when the player joins.
			Temp.z = -0.5f;
			BackGround.transform.position = Temp;
			// Tell The Stamp To Turn Off
			Text.GetComponent<SpriteRenderer>().enabled = false;
			// Presets the stamp to its large scale, so the later shrink in ScaleStamp starts from
			// 2.5 times the final size.
			Text.transform.localScale = StartStampScale;
			// Display The Robots On The Screen
			DisplayBots();
			// Update State
			PlayerBeingMade = true;
			// SelectedIndex is 0 after DisplayBots, so the slots get the Basic body's sprites.
			// This must follow DisplayBots.
			ChangeWordCategories();
			Setup.guiText.enabled = true;
			LBumper.GetComponent<SpriteRenderer>().enabled = true;
			RBumper.GetComponent<SpriteRenderer>().enabled = true;
			
			BotsText.guiText.enabled = true;
		}
	}
	
	private void CheckForRobotSwitch()
	{
		// Check If We Want To Move Forward One
		if(Input.GetButtonDown ("RBumper1") || Input.GetKeyDown (KeyCode.Alpha1))
		{
			// Alpha1 is the keyboard join key, and here it also steps forward.
			ShuffleForward();
		}
		else if(Input.GetButtonDown ("LBumper1") || Input.GetKeyDown(KeyCode.H))
		{
			ShuffleBackward();
		}
	}
	
	private void ShuffleForward()
	{
		// Need To Skip Null shit bags (Robot Doesn't Exist)
		GameObject NextRobot = null;
		// The loop ends only on a non-null entry, so at least one body prefab must be assigned.
		// Example: SelectedIndex is 2 and FourArms is missing; the index wraps to 0 and, if Basic
		// is null too, moves on to 1 and then to 2.
		while (NextRobot == null)
		{
			SelectedIndex++;
			if (SelectedIndex > 2)
			{
				SelectedIndex = 0;
			}
			NextRobot = RobotsList[SelectedIndex];
		}
		
		// With only one body present, the loop comes back to the current robot, and nothing is
		// moved or refreshed.
		if (NextRobot == SelectedRobot)
		{
			return;
		}
		
		
		
		// SelectedIndex already points at the new robot here, so the outgoing robot is parked at
		// the off-screen spot of the incoming index, not its own.
		// Nothing is selected yet when the Basic body is unassigned.
		if (SelectedRobot != null)
		{
			if (SelectedIndex == 0)
			{
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			}
			else if (SelectedIndex == 1)
			{
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			}
			else if (SelectedIndex == 2)
			{
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		NextRobot.transform.position = HiglightedPos.transform.position;
		
		SelectedRobot = NextRobot;
		// Passes +1 as the direction, together with the new SelectedIndex, to each slot. This also
		// re-skins the slots through ChangeWordCategories.
		ChangeThePowerUps(1);
		UpdateSelectedRobot();
	}
	
	private void ShuffleBackward()
	{
		// Need To Skip Null shit bags (Robot Doesn't Exist)
		GameObject PrevRobot = null;
		// Mirror of ShuffleForward. The index wraps from 0 to 2, and null entries are skipped the
		// same way.
		while (PrevRobot == null)
		{
			SelectedIndex--;
			if (SelectedIndex < 0)
			{
				SelectedIndex = 2;
			}
			PrevRobot = RobotsList[SelectedIndex];
		}
		
		if (PrevRobot == SelectedRobot)
		{
			return;
		}
		
		
		
		// SelectedIndex already points at the previous robot here, so the outgoing robot is parked
		// at the off-screen spot of the incoming index, not its own.
		// Nothing is selected yet when the Basic body is unassigned.
		if (SelectedRobot != null)
		{
			if (SelectedIndex == 0)
			{
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			}
			else if (SelectedIndex == 1)
			{
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			}
			else if (SelectedIndex == 2)
			{
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		PrevRobot.transform.position = HiglightedPos.transform.position;
		
		SelectedRobot = PrevRobot;
		// Passes -1 as the direction, so each UpgradeSpot knows the player stepped backward.
		ChangeThePowerUps(-1);
		UpdateSelectedRobot();
	}
	
	private void CheckForBack()
	{
		
		if (Input.GetButtonDown ("B1"))
		{
			// Leaving the ready state restores the stamp's large starting scale and stops its
			// particles, so a later PlayerReady replays the full shrink.
			State = 1;
			ReActivatePowerUpSelection();
			Text.transform.localScale = StartStampScale;
			Text.particleSystem.Stop();
			PerformStampScale = false;
			PressStartToDominate();
			BotsText.guiText.enabled = false;
			BotsText.guiText.enabled = true;
		}
		// Can Re-Active The Button Spaces
	}
	
	/// <summary>
	/// Each slot gets the direction i and a per-slot number that depends on the body. Body 1
	/// differs from body 0 only in slots Three and Four (4 and 5 instead of 8 and 7). Body 2
	/// differs only in slot Six (9 instead of 2). These are the same slots whose sprites change in
	/// ChangeWordCategories.
	/// </summary>
	private void ChangeThePowerUps(int i)
	{
		switch (SelectedIndex)
		{
		case 0:
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 8);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 7);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 2);
			break;
		case 1:
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 4);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 5);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 2);
			break;
		case 2:
			One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 1);
			Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 3);
			Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 8);
			Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 7);
			Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 6);
			Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 9);
			break;
		}
		ChangeWordCategories();
	}
	
	/// <summary>
	/// Sets the background sprite of each of the six slots for the current body. An out-of-range
	/// SelectedIndex leaves the sprites unchanged.
	/// </summary>
	private void ChangeWordCategories()
	{
		switch (SelectedIndex)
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
	
	
	
	private void DisplayBots()
	{
		
		if (Robots.Basic != null)
		{
			// Each body is set up the same way: named Player1, tagged as player 1, given
			// PlayerColor, turned 180 degrees about Y, and moved to layer 25. Only this Basic
			// instance starts at HiglightedPos.
			GameObject TempBot = Instantiate(Robots.Basic) as GameObject;
			TempBot.name = "Player1";
			TempBot.GetComponent<CustomCharacterController>().PlayerNumber = 1;
			TempBot.GetComponent<PlayerNumber>().PlayerNum = 1;
			TempBot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;
			TempBot.transform.position = HiglightedPos.transform.position;
			Quaternion Temp = TempBot.transform.rotation;
			Temp *= Quaternion.Euler(0, 180, 0);
			TempBot.transform.rotation = Temp;
			TempBot.layer = 9;
			// Expects the prefab hierarchy to hold a camera at child 2, child 0. Any other layout
			// throws here.
			TurnOffLayers(TempBot.transform.GetChild(2).GetChild(0).camera);
			RobotsList[0] = TempBot;
			SelectedIndex = 0;
			SelectedRobot = TempBot;
			TempBot.layer = 25; // Top End of Player1 Layers
			// Must run after TempBot.layer is set, since it overwrites the layer of every child,
			// the root included.
			SetAllToBodyLayer(TempBot);
			// Only the Basic robot becomes the selection; without it nothing is selected until the
			// first shuffle.
			UpdateSelectedRobot();
			// While the player is choosing, each body can move only along Y and cannot rotate.
			// OnDestroy later lifts the position locks.
			TempBot.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		}
		else
		{
			RobotsList[0] = null;
		}
		
		
			
		if (Robots.FourArms != null)
		{
			GameObject TempBot = Instantiate(Robots.FourArms) as GameObject;
			TempBot.name = "Player1";
			TempBot.GetComponent<CustomCharacterController>().PlayerNumber = 1;
			TempBot.GetComponent<PlayerNumber>().PlayerNum = 1;
			TempBot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;
			// FourArms waits at OffScreenPos2 and FourLegs at OffScreenPos3. OffScreenPos1 is used
			// only when a shuffle parks a body.
			TempBot.transform.position = OffScreenPos2.transform.position;
			Quaternion Temp = TempBot.transform.rotation;
			Temp *= Quaternion.Euler(0, 180, 0);
			TempBot.transform.rotation = Temp;
			TempBot.layer = 9;
			TurnOffLayers(TempBot.transform.GetChild(2).GetChild(0).camera);
			RobotsList[1] = TempBot;
			TempBot.layer = 25; // Top End of Player1 Layers
			SetAllToBodyLayer(TempBot);
			TempBot.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		}
		else
		{
			RobotsList[1] = null;
		}
			
		
		
		if (Robots.FourLegs != null)
		{
			GameObject TempBot = Instantiate(Robots.FourLegs) as GameObject;
			TempBot.name = "Player1";
			TempBot.GetComponent<CustomCharacterController>().PlayerNumber = 1;
			TempBot.GetComponent<PlayerNumber>().PlayerNum = 1;
			TempBot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;
			TempBot.transform.position = OffScreenPos3.transform.position;
			Quaternion Temp = TempBot.transform.rotation;
			Temp *= Quaternion.Euler(0, 180, 0);
			TempBot.transform.rotation = Temp;
			TempBot.layer = 9;
			TurnOffLayers(TempBot.transform.GetChild(2).GetChild(0).camera);
			RobotsList[2] = TempBot;
			TempBot.layer = 25; // Top End of Player1 Layers
			SetAllToBodyLayer(TempBot);
			TempBot.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		}
		else
		{
			RobotsList[2] = null;
		}
			
		
		State = 1;
		// Runs after all three bodies exist, so the slots are set up once per join.
		ActivatePowerUpSelection();
	}
	
	private void ActivatePowerUpSelection()
	{
		One.GetComponent<UpgradeSpot>().InitializeData();
		Two.GetComponent<UpgradeSpot>().InitializeData();
		Three.GetComponent<UpgradeSpot>().InitializeData();
		Four.GetComponent<UpgradeSpot>().InitializeData();
		Five.GetComponent<UpgradeSpot>().InitializeData();
		Six.GetComponent<UpgradeSpot>().InitializeData();
	}
	
	private void ReActivatePowerUpSelection()
	{
		// Runs instead of InitializeData when the player backs out of the ready state. It also
		// hides the stamp and clears the ready flag.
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
	/// Calls UpdateHeadSlots on all four player creation managers, including P1Manager.
	/// </summary>
	private void HeadWasSelected()
	{
		P1Manager.UpdateHeadSlots();
		P2Manager.UpdateHeadSlots();
		P3Manager.UpdateHeadSlots();
		P4Manager.UpdateHeadSlots();
		
	}
	
	public void UpdateHeadSlots()
	{
	}
	
	
	
	
	
	
	
	
	public void PlayerReady()
	{
		// Called from outside this class. State 2 stops the shuffle input, and the chosen robot is
		// kept across scene loads.
		State = 2;
		PlayerBeingMade = false;
		PlayerIsReady = true;
		Text.GetComponent<SpriteRenderer>().enabled = true;
		Text.GetComponent<SpriteRenderer>().sprite = Ready;
		DontDestroyOnLoad(SelectedRobot);
		// The manager reads this delay and checks whether to show its banner. The order matches
		// the other ready steps here.
		Manager.GetComponent<CreationManager>().FrameDelay = 0.2f;
		TurnOffSetupText();
		Manager.GetComponent<CreationManager>().CheckForActivateBanner();
		PerformStampScale = true;
		BotsText.guiText.enabled = false;
	}
	
	
	
	
	private void ScaleStamp()
	{
		// Each frame multiplies the scale by 0.9 until x is at or below the final size, then snaps
		// to it and emits 3500 particles once. Starting from 2.5, nine shrinks reach about 0.97
		// times the final size, so the snap and burst come on the tenth call.
		if (Text.transform.localScale.x > FinalScale.x) 
		{
			Text.transform.localScale *= 0.9f;
		}
		else
		{
			Text.transform.localScale = FinalScale;
			PerformStampScale = false;
			Text.particleSystem.Emit(3500);
		}
		
	}
	
	
	
	
	/// <summary>
	/// Disables the body's camera and flips the bits for layers 17 to 20 and 22 to 25 in its
	/// culling mask. XOR turns an enabled bit off and a disabled one on, so the result depends on
	/// the prefab's starting mask. This includes layer 25, which the body's parts are moved onto.
	/// </summary>
	private void TurnOffLayers(Camera cam)
	{
		cam.enabled = false;
		cam.cullingMask ^= 1 << 17; //Top Layer 1
		cam.cullingMask ^= 1 << 18; // Top Layer 2
		cam.cullingMask ^= 1 << 19; // Top Layer 3
		cam.cullingMask ^= 1 << 20; // Top Layer 4
		cam.cullingMask ^= 1 << 22;
		cam.cullingMask ^= 1 << 23;
		cam.cullingMask ^= 1 << 24;
		cam.cullingMask ^= 1 << 25;
	}
	
	private void SetAllToBodyLayer(GameObject bot)
	{
		Transform[] botChildren = bot.GetComponentsInChildren<Transform>();
		foreach(Transform child in botChildren)
		{
			// Every transform, including the root, goes onto layer 25. The guns are reset
			// afterwards, so the order of these two steps matters.
			child.gameObject.layer = 25;
		}
		GameObject LeftGun = bot.GetComponent<BodyType>().LeftGun;
		GameObject RightGun = bot.GetComponent<BodyType>().RightGun;
		
		if(LeftGun != null)
		{
			// The guns are the only parts returned to layer 0, so they fall outside the layer-25
			// handling.
			LeftGun.layer = 0;
		}
		if(RightGun != null)
		{
			RightGun.layer = 0;
		}
		
	}
	
	
	
	void OnDestroy()
	{
		//Set The Robot To Control it's shit
		
		if (SelectedRobot != null)
		{
			// Runs when this component goes away. The robot kept by DontDestroyOnLoad leaves
			// creation mode, and every other body is destroyed at once.
			SelectedRobot.GetComponent<CustomCharacterController>().BeingCreated = false;
			for (int i=0; i < RobotsList.Length; ++i)
			{
				if (RobotsList[i] != SelectedRobot)
				{
					DestroyImmediate (RobotsList[i]);
				}
			}
			// Gives the slots a final reference to the surviving robot before its inactive parts
			// are cleaned up.
			UpdateSelectedRobot();
			
			//send the debug for which bot is selected
			if (DebugCollector != null)
			{
				SendWhatBot();
			}
			
			SelectedRobot.GetComponent<PartsManager>().CleanUpInactiveParts();
			
			// Clearing all constraints and then setting FreezeRotation removes the creation-time X
			// and Z position locks. Only rotation stays frozen.
			SelectedRobot.rigidbody.constraints = RigidbodyConstraints.None;
			SelectedRobot.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			
		}
	}
	
	private void UpdateSelectedRobot()
	{
		// Skips slots that are unassigned and does nothing without a selection. It runs after each
		// selection change and on destroy.
		if (SelectedRobot != null)
		{
			if (One != null)
			{
		One.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Two != null)
			{
		Two.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Three != null)
			{
		Three.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Four != null)
			{
		Four.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Five != null)
			{
		Five.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Six != null)
			{
		Six.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
		}
	}
	private void SendWhatBot()
	{
		
		// Each BodyType flag that is set sends its own message with key 1 and value 1, 2 or 3, so
		// several flags send several messages.
		if (SelectedRobot.GetComponent<BodyType>().Medium)
		{
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int, int> (1,1));
		}
		if (SelectedRobot.GetComponent<BodyType>().Big)
		{
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int, int> (1,2));
		}
		if (SelectedRobot.GetComponent<BodyType>().Small)
		{
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int, int> (1,3));
		}
	}
	
	
	
	public void TurnOffSetupText()
	{
		// Cleared when the player readies. PressStartToDominate puts the prompt back if the player
		// backs out with B1.
		Setup.guiText.text = string.Empty;
	}
	public void PressStartToDominate()
	{
		Setup.guiText.text = "Press Start To Dominate!!!";
	}
}
