/*
 * Runs the third player's robot-creation screen as a three-step state machine polled in Update:
 * waiting to join, choosing a body and upgrades, and ready. Joining instantiates up to three body
 * prefabs for player 3, shows one at the highlighted spot, parks the rest off screen and
 * initializes six UpgradeSpot objects. The six spots all share whichever robot is currently
 * selected. Bumper presses cycle through the bodies that exist, moving them between positions and
 * retargeting the spots and their background sprites. PlayerReady, called from outside, locks the
 * choice and plays a shrinking stamp animation, and B3 undoes it. On destroy the unchosen bodies
 * are removed and the chosen one has its creation flag cleared and its X/Z movement unfrozen.
 */
using System.Collections.Generic;
using UnityEngine;

public class P3Creation : MonoBehaviour {
	public GameObject BackGround;
	public GameObject Text;
	public GameObject Setup;
	
	[System.Serializable]
	public class BGSprites {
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
	
	[System.Serializable]
	public class RobotPrefabs {
		public GameObject Basic;
		public GameObject FourArms;
		public GameObject FourLegs;
	}
	public BGSprites Backgrounds = new BGSprites();
	public RobotPrefabs Robots = new RobotPrefabs();
	public Sprite PressA;
	public Sprite Ready;
	
	/// <summary>
	/// Slot in RobotsList (0 Basic, 1 FourArms, 2 FourLegs). It also chooses the case in
	/// ChangeThePowerUps and ChangeWordCategories.
	/// </summary>
	int SelectedIndex = 0;
	[System.NonSerialized]
	public GameObject SelectedRobot;
	/// <summary>
	/// 0 waits for a join, 1 is choosing, 2 is ready. Update runs only the check for the current
	/// value.
	/// </summary>
	int State = 0;
	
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
	/// <summary>
	/// Filled at fixed slots by DisplayBots; the shuffle methods step over null slots.
	/// </summary>
	GameObject[] RobotsList = new GameObject[3];
	public GameObject DebugCollector;
    public P1Creation P1Manager;
    public P2Creation P2Manager;
    public P3Creation P3Manager;
    public P4Creation P4Manager;
	Vector3 StartStampScale;
	Vector3 FinalScale;
	bool PerformStampScale = false;
    public GameObject LBumper;
    public GameObject RBumper;
    public GameObject BotsText;
	
	// Use this for initialization
	void Start () {
		// The Text object's authored scale is the stamp's resting size, and 2.5 times that is
		// where the stamp animation starts.
		FinalScale = Text.transform.localScale;
		StartStampScale = Text.transform.localScale * 2.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if (State == 0) {
			CheckForPlayerJoin();
		} else if (State == 1) {
			CheckForRobotSwitch();
		} else if (State == 2) {
			CheckForBack();
		}
		
		if (PerformStampScale) {
			ScaleStamp();
		}
		// Integer division, so a 1080-pixel-high screen gives font sizes of 30 here and 36 below.
		Setup.guiText.fontSize = Screen.height/35;
        BotsText.guiText.fontSize = Screen.height/30;
	}
	
	void CheckForPlayerJoin() {
		// Alpha3 is also the forward key in state 1. DisplayBots moves State to 1 during this
		// frame, but Update runs only one branch per frame, so the same press does not also
		// shuffle.
		if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetButtonDown("A3")) {
			Vector3 TempPos = BackGround.transform.position;
			TempPos.z = -.5f;
			BackGround.transform.position = TempPos;
			Text.GetComponent<SpriteRenderer>().enabled = false;
			// Presets the stamp at its large size so PlayerReady's shrink animation starts from
			// there.
			Text.transform.localScale = StartStampScale;
			DisplayBots();
			PlayerBeingMade = true;
			ChangeWordCategories();
			Setup.guiText.enabled = true;
            LBumper.GetComponent<SpriteRenderer>().enabled = true;
            RBumper.GetComponent<SpriteRenderer>().enabled = true;
            BotsText.guiText.enabled = true;
		}
	}
	
	void CheckForRobotSwitch() {
		if (Input.GetButtonDown("RBumper3") || Input.GetKeyDown(KeyCode.Alpha3)) {
			ShuffleForward();
		} else if (Input.GetButtonDown("LBumper3")) {
			ShuffleBackward();
		}
	}
	
	void ShuffleForward() {
		GameObject newRobot = null;
		// Steps the index with wraparound (2 goes to 0) until it reaches a filled slot. For
		// example, starting at 0 with FourArms unassigned, it tries 1, finds null, and lands on 2.
		while (newRobot == null) {
			SelectedIndex++;
			if (SelectedIndex > 2) {
				SelectedIndex = 0;
			}
			newRobot = RobotsList[SelectedIndex];
		}
		
		//Just checks if the index is what was already selected..
		if (newRobot == SelectedRobot) {
			// With only one body present, the loop comes back around to it and this exits with no
			// change.
			return;
		}
		
		// Nothing is selected yet when the Basic body is unassigned.
		if (SelectedRobot != null) {
			if (SelectedIndex == 0) {
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			} else if (SelectedIndex == 1) {
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			} else if (SelectedIndex == 2) {
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		
		newRobot.transform.position = HiglightedPos.transform.position;
		SelectedRobot = newRobot;
		// SelectedIndex already names the new body here, so the spots receive that body's slot
		// numbers. UpdateSelectedRobot then hands them the new robot.
		ChangeThePowerUps(1);
		UpdateSelectedRobot();
	}
	
	void ShuffleBackward() {
		GameObject newRobot = null;
		// Same search as ShuffleForward but downward, wrapping 0 to 2.
		while (newRobot == null) {
			SelectedIndex--;
			if (SelectedIndex < 0) {
				SelectedIndex = 2;
			}
			newRobot = RobotsList[SelectedIndex];
		}
		
		//Just checks if the index is what was already selected..
		if (newRobot == SelectedRobot) {
			return;
		}
		
		// Nothing is selected yet when the Basic body is unassigned.
		if (SelectedRobot != null) {
			if (SelectedIndex == 0) {
				SelectedRobot.transform.position = OffScreenPos1.transform.position;
			} else if (SelectedIndex == 1) {
				SelectedRobot.transform.position = OffScreenPos2.transform.position;
			} else if (SelectedIndex == 2) {
				SelectedRobot.transform.position = OffScreenPos3.transform.position;
			}
		}
		
		newRobot.transform.position = HiglightedPos.transform.position;
		SelectedRobot = newRobot;
		ChangeThePowerUps(-1);
		UpdateSelectedRobot();
	}
	
	void CheckForBack() {
		// Only checked in state 2. Undoes PlayerReady: returns to choosing, reactivates the spots,
		// resets the stamp to its large size with particles stopped, and restores the prompt.
		if (Input.GetButtonDown("B3")) {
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
	/// Passes the direction i and a per-spot slot number to each UpgradeSpot, chosen by the current
	/// body. Bodies 0 and 2 differ only in Six, and body 1 differs from body 0 in Three and Four.
	/// Ends by refreshing the labels to match.
	/// </summary>
	void ChangeThePowerUps(int i) {
		switch (SelectedIndex) {
			case 0:
				One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 1);//Head
				Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 3);//LeftA
				Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 8);//LeftL
				Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 7);//RightL
				Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 6);//RightA
				Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 2);//Chest
				break;
			
			case 1:
				One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 1);//Head
				Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 3);//LeftA
				Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 4);//LeftL
				Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 5);//RightL
				Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 6);//RightA
				Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 2);//Chest
				break;
			
			case 2:
				One.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 1);//Head
				Two.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 3);//LeftA
				Three.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 8);//LeftL
				Four.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 7);//RightL
				Five.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 6);//RightA
				Six.GetComponent<UpgradeSpot>().ChangeWhatBotIndex(i, 9);//Chest
				break;
		}
		ChangeWordCategories();
	}
	
	/// <summary>
	/// Sets each spot's background from the current SelectedIndex; called at join and after every
	/// switch.
	/// </summary>
	void ChangeWordCategories() {
		switch (SelectedIndex) {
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
	/// Creates every assigned body at once, so switching only moves existing objects instead of
	/// instantiating new ones.
	/// </summary>
	void DisplayBots() {
		if (Robots.Basic != null) {
			// Each copy is tagged as player 3 on two components and given the player's color.
			GameObject tempBot = Instantiate(Robots.Basic) as GameObject;
			tempBot.name = "Player3";
			tempBot.GetComponent<CustomCharacterController>().PlayerNumber = 3;
			tempBot.GetComponent<PlayerNumber>().PlayerNum = 3;
			tempBot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;
			
			//No Scaling cause the prefabs are already set to it, so when they are instantiated they are also scaled.
			tempBot.transform.position = HiglightedPos.transform.position;
			Quaternion TempRot = tempBot.transform.rotation;
			// Turns the bot 180 degrees about Y, relative to the prefab's own rotation.
			TempRot *= Quaternion.Euler(0f, 180f, 0f);
			tempBot.transform.rotation = TempRot;
			tempBot.layer = 9;
			// The camera is found at child 2, then its child 0. Every prefab needs that hierarchy,
			// or GetChild throws.
			TurnOffLayers(tempBot.transform.GetChild(2).GetChild(0).camera);
			RobotsList[0] = tempBot;
			// Only Basic starts selected. If Basic is unassigned, SelectedRobot stays null until
			// the first shuffle.
			SelectedRobot = tempBot;
			UpdateSelectedRobot();
			
			tempBot.layer = 27;
			SetAllToBodyLayer(tempBot);
			// Leaves only Y position free, so the bot can settle vertically but cannot drift or
			// spin on the menu. OnDestroy relaxes this.
			tempBot.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		}
		
		if (Robots.FourArms != null) {
			GameObject tempBot = Instantiate(Robots.FourArms) as GameObject;
			tempBot.name = "Player3";
			tempBot.GetComponent<CustomCharacterController>().PlayerNumber = 3;
			tempBot.GetComponent<PlayerNumber>().PlayerNum = 3;
			tempBot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;
			
			//No Scaling cause the prefabs are already set to it, so when they are instantiated they are also scaled.
			tempBot.transform.position = OffScreenPos2.transform.position;
			Quaternion TempRot = tempBot.transform.rotation;
			TempRot *= Quaternion.Euler(0f, 180f, 0f);
			tempBot.transform.rotation = TempRot;
			tempBot.layer = 9;
			TurnOffLayers(tempBot.transform.GetChild(2).GetChild(0).camera);
			RobotsList[1] = tempBot;
			
			tempBot.layer = 27;
			SetAllToBodyLayer(tempBot);
			tempBot.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		}
		
		if (Robots.FourLegs != null) {
			GameObject tempBot = Instantiate(Robots.FourLegs) as GameObject;
			tempBot.name = "Player3";
			tempBot.GetComponent<CustomCharacterController>().PlayerNumber = 3;
			tempBot.GetComponent<PlayerNumber>().PlayerNum = 3;
			tempBot.GetComponent<NameAppearance>().PlayerColor = PlayerColor;
			
			//No Scaling cause the prefabs are already set to it, so when they are instantiated they are also scaled.
			tempBot.transform.position = OffScreenPos3.transform.position;
			Quaternion TempRot = tempBot.transform.rotation;
			TempRot *= Quaternion.Euler(0f, 180f, 0f);
			tempBot.transform.rotation = TempRot;
			tempBot.layer = 9;
			TurnOffLayers(tempBot.transform.GetChild(2).GetChild(0).camera);
			RobotsList[2] = tempBot;
			
			tempBot.layer = 27;
			SetAllToBodyLayer(tempBot);
			tempBot.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		}
		
		// Reached even when no prefab was assigned, so State becomes 1 regardless.
		State = 1;
		ActivatePowerUpSelection();
	}
	
	/// <summary>
	/// Called once at join; after a B3 press the spots get Reactivate instead.
	/// </summary>
	void ActivatePowerUpSelection() {
		One.GetComponent<UpgradeSpot>().InitializeData();
		Two.GetComponent<UpgradeSpot>().InitializeData();
		Three.GetComponent<UpgradeSpot>().InitializeData();
		Four.GetComponent<UpgradeSpot>().InitializeData();
		Five.GetComponent<UpgradeSpot>().InitializeData();
		Six.GetComponent<UpgradeSpot>().InitializeData();
	}
	
	/// <summary>
	/// Besides reactivating the spots, this hides the stamp and flips the ready flags back to
	/// "being made".
	/// </summary>
	void ReActivatePowerUpSelection() {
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
	/// Refreshes head slots on all four players' managers, including this class's own
	/// UpdateHeadSlots, which has an empty body.
	/// </summary>
	void HeadWasSelected() {
        P1Manager.UpdateHeadSlots();
        P2Manager.UpdateHeadSlots();
        P3Manager.UpdateHeadSlots();
        P4Manager.UpdateHeadSlots();
	}
	
	public void UpdateHeadSlots() {
	}
	
	/// <summary>
	/// Moves to state 2, where only B3 is polled. It also shows the Ready stamp and triggers the
	/// manager's banner check.
	/// </summary>
	public void PlayerReady() {
		State = 2;
		PlayerBeingMade = false;
		PlayerIsReady = true;
		Text.GetComponent<SpriteRenderer>().enabled = true;
		Text.GetComponent<SpriteRenderer>().sprite = Ready;
		// Keeps the chosen robot alive through the next scene load. The other bodies are destroyed
		// in OnDestroy.
		DontDestroyOnLoad(SelectedRobot);
		Manager.GetComponent<CreationManager>().FrameDelay = 0.2f;
		TurnOffSetupText();
		Manager.GetComponent<CreationManager>().CheckForActivateBanner();
		PerformStampScale = true;
        BotsText.guiText.enabled = false;
	}
	
	/// <summary>
	/// Shrinks by 10% per frame until x reaches FinalScale.x, then snaps exactly to it and bursts
	/// particles. From 2.5x: 2.25, 2.025, … reaching about 0.968x on the ninth frame; the tenth
	/// call snaps and emits.
	/// </summary>
	void ScaleStamp() {
		if (Text.transform.localScale.x > FinalScale.x) {
			Text.transform.localScale *= 0.9f;
		} else {
			Text.transform.localScale = FinalScale;
			PerformStampScale = false;
			Text.particleSystem.Emit(3500);
		}
	}
	
	/// <summary>
	/// Disables the camera and XOR-flips the listed layer bits. A bit that was on turns off, but
	/// one that was off turns on, so calling this twice restores the mask.
	/// </summary>
	void TurnOffLayers(Camera cam) {
		cam.enabled = false;
		cam.cullingMask ^= 1 << 16;
		cam.cullingMask ^= 1 << 17;
		cam.cullingMask ^= 1 << 19;
		cam.cullingMask ^= 1 << 20;
		cam.cullingMask ^= 1 << 22;
		cam.cullingMask ^= 1 << 23;
		cam.cullingMask ^= 1 << 24;
		cam.cullingMask ^= 1 << 27;
	}
	
	void SetAllToBodyLayer(GameObject bot) {
		// GetComponentsInChildren includes the root itself, so the whole hierarchy ends up on
		// layer 27.
		Transform[] childs = bot.GetComponentsInChildren<Transform>();
		
		foreach (Transform child in childs) {
			child.gameObject.layer = 27; //body
		}
		
		GameObject LeftGun = bot.GetComponent<BodyType>().LeftGun;
		GameObject RightGun = bot.GetComponent<BodyType>().RightGun;
		
		// Guns are put back on layer 0 after the blanket assignment; doing it earlier would be
		// overwritten.
		if (LeftGun != null) {
			LeftGun.layer = 0; //default rendering for cameras
		}
		
		if (RightGun != null) {
			RightGun.layer = 0; //default rendering for cameras
		}
	}
	
	/// <summary>
	/// Finalizes the choice when this screen goes away. It does nothing if no robot was ever
	/// selected.
	/// </summary>
	void OnDestroy() {
		if (SelectedRobot != null) {
			SelectedRobot.GetComponent<CustomCharacterController>().BeingCreated = false;
			for (int i = 0; i < RobotsList.Length; i++) {
				if (RobotsList[i] != SelectedRobot) {
					// DestroyImmediate removes the other bodies at once rather than at end of
					// frame, before the rest of this teardown runs.
					DestroyImmediate(RobotsList[i]);
				}
			}
			UpdateSelectedRobot();
			
			if (DebugCollector != null) {
				SendWhatBot();
			}
			
			SelectedRobot.GetComponent<PartsManager>().CleanUpInactiveParts();
			
			SelectedRobot.rigidbody.constraints = RigidbodyConstraints.None;
			// Ends with rotation still frozen but X and Z position free for gameplay.
			SelectedRobot.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}
	}
	
	/// <summary>
	/// Points every existing spot at the current robot; does nothing while SelectedRobot is null.
	/// </summary>
	void UpdateSelectedRobot() {
		if (SelectedRobot != null) {
			if (One != null) {
				One.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Two != null) {
				Two.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Three != null) {
				Three.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Four != null) {
				Four.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Five != null) {
				Five.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
			if (Six != null) {
				Six.GetComponent<UpgradeSpot>().SelectedRobot = SelectedRobot;
			}
		}
	}
	
	/// <summary>
	/// Reports the body type as a (3, code) pair, where 3 is the player number and the code is 1
	/// Medium, 2 Big or 3 Small. Each flag is checked separately, so more than one message can be
	/// sent.
	/// </summary>
	void SendWhatBot() {
		if (SelectedRobot.GetComponent<BodyType>().Medium) {
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int, int>(3, 1));
		}
		if (SelectedRobot.GetComponent<BodyType>().Big) {
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int, int>(3, 2));
		}
		if (SelectedRobot.GetComponent<BodyType>().Small) {
			DebugCollector.SendMessage("WhatType", new KeyValuePair<int, int>(3, 3));
		}
	}
	
	/// <summary>
	/// Clears the setup prompt once the player is ready.
	/// </summary>
	public void TurnOffSetupText() {
		Setup.guiText.text = string.Empty;
	}
	
	/// <summary>
	/// Restores the prompt after B3 cancels the ready state.
	/// </summary>
	public void PressStartToDominate() {
		Setup.guiText.text = "Press Start To Dominate!!!";
	}
}
