/*
 * Runs a round-based match loop. A 200-second round timer counts down in OnGUI, and when it ends a
 * 10-second buy phase opens in which each active player picks one of four upgrades from their own
 * Menu. Update runs first each frame: it lowers the wall groups armed after rounds 3 and 6 and
 * records each menu's selection into per-player slot arrays. OnGUI builds the menus from the names
 * AssignPowerups produces, draws labels, countdowns and icons, and when the buy phase ends grants
 * the picks through AddPowerUpsToPlayer. Both callbacks share the Show flag, the smoothed
 * deltaTime and many one-shot booleans, which are re-armed when a buy phase ends or the player
 * count changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Objects named Player1 to Player4, InnerWalls, MiddleWalls and SplitscreenManager are looked up
/// by name at run time, so the scene must contain them under those exact names.
/// </summary>
public class BuyMenus : MonoBehaviour
{
	//Random variables for menu
	Sprite[,] TexturesToDraw = new Sprite[4, 4];
	/// <summary>
	/// Option grid from Menu.GetAllOptions, indexed [player, option]; each entry's rect places an
	/// icon and its name picks the sprite. It is assigned only in player one's icon lookup in
	/// OnGUI.
	/// </summary>
	private Menu.MenuOption[,] allOptions = new Menu.MenuOption[4, 4];
	/// <summary>
	/// Countdown shown during the buy phase. It falls by the smoothed deltaTime while resetTimer
	/// rises by the same amount, so the two always add up to 10 until both are reset when the phase
	/// closes.
	/// </summary>
	float resetTimerOnScreen = 10.0f;
	/// <summary>
	/// Seconds left in the fighting round. OnGUI sets it to 200 at each new round and lowers it
	/// only on Repaint events.
	/// </summary>
	float roundTimer = 200.0f;
	/// <summary>
	/// Input button name that opens or closes the buy phase by hand in Update.
	/// </summary>
	public string ToggleButton;
	public string ToggleButton2;
	/// <summary>
	/// Lowercase upgrade keys. Recorded picks are the display names lowercased, so
	/// AddPowerUpsToPlayer and MenuIconChecks both switch on these seventeen values.
	/// </summary>
	private const string HoverString = "hover";
	private const string FlightString = "flight";
	private const string BouncyString = "bouncy";
	private const string AreaBlastString = "areablast";
	private const string PiercingString = "piercing";
	private const string CollidingString = "colliding";
	private const string GrowPlayerString = "growplayer";
	private const string InvisibilityString = "invisibility";
	private const string ExplodeString = "explode";
	private const string TrailString = "trail";
	private const string BlackHoleString = "blackhole";
	private const string FireString = "fire";
	private const string MeteorString = "meteor";
	private const string GiantBulletsString = "giantbullets";
	private const string WallJumpString = "walljump";
	private const string DoubleJumpString = "doublejump";
	private const string ShotgunString = "shotgun";
	/// <summary>
	/// Round being played. A timeout in round 10 loads the main menu, and timeouts in rounds 3 and
	/// 6 arm the wall drops.
	/// </summary>
	int roundNum = 1;
	/// <summary>
	/// True while the buy phase is open. It is flipped by the round-timer timeout in OnGUI or by
	/// ToggleButton in Update.
	/// </summary>
	bool Show = false;
	/// <summary>
	/// Player count Update last acted on. Comparing it with ActivePlayers2 tells Update whether
	/// players joined or left during a buy phase.
	/// </summary>
	private int ActivePlayersTemp = 5;
	/// <summary>
	/// Copy of ActivePlayersTemp taken in Update. OnGUI compares the SplitscreenManager count
	/// against it to detect a change and re-arm the erase flags.
	/// </summary>
	private int ActivePlayersTemp2 = 5;
	/// <summary>
	/// Gates the one-time caching of start positions and player indices. OnGUI only moves players
	/// back to start once this is false.
	/// </summary>
	private bool firstTime = true;
	/// <summary>
	/// Re-armed at each buy phase end so that OnGUI resyncs the player count once when the next buy
	/// phase starts.
	/// </summary>
	private bool firstTime2 = true;
	/// <summary>
	/// One flag per player so that each player's four icon sprites are resolved once per buy phase.
	/// </summary>
	private bool firstLookUp = true;
	private bool secondLookUp = true;
	private bool thirdLookUp = true;
	private bool fourthLookUp = true;
	/// <summary>
	/// Requests one move of the players back to their start positions. It is set whenever the buy
	/// phase is opened or toggled and cleared after the move.
	/// </summary>
	private bool resettingBool = false;
	/// <summary>
	/// One-shot guards for Update's three menu-rebuild cases: a rising count, a fall to two and a
	/// fall to three. OnGUI re-arms them whenever the manager's count changes.
	/// </summary>
	private bool firstErase = true;
	private bool secondErase = true;
	private bool thirdErase = true;

	//Our actual menu class variables
	private Menu p1Menu = null;
	private Menu p2Menu = null;
	private Menu p3Menu = null;
	private Menu p4Menu = null;

	/// <summary>
	/// Player objects moved to their start positions when a buy phase opens. p3 and p4 are moved
	/// only when three or four players are active.
	/// </summary>
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	/// <summary>
	/// Filled from SplitscreenManager on the first buy phase and indexed by the p1Index to p4Index
	/// values cached with it.
	/// </summary>
	public Vector3[] StartingPositions;
	public Quaternion[] StartingPositionsRot;
	private int p1Index;
	private int p2Index;
	private int p3Index;
	private int p4Index;

	/// <summary>
	/// Count read from SplitscreenManager on every OnGUI call.
	/// </summary>
	private int ActivePlayersUpdated = 0;
	/// <summary>
	/// Player count the buy phase works with: it sets how many menus are built and drawn and which
	/// players may receive a random pick.
	/// </summary>
	private int ActivePlayers2 = 0;
	/// <summary>
	/// Smoothed frame time used by every timer here in place of Time.deltaTime; the averaging step
	/// is in Update.
	/// </summary>
	private float deltaTime = 0f;
	private float endTimer = 0f;
	/// <summary>
	/// Seconds elapsed in the buy phase. OnGUI closes the phase once it passes 10.
	/// </summary>
	private float resetTimer = 0f;
	/// <summary>
	/// Row indices into TexturesToDraw and allOptions for the per-player icon lookup.
	/// </summary>
	private int playerOne = 0;
	private int playerTwo = 1;
	private int playerThree = 2;
	private int playerFour = 3;
	/// <summary>
	/// Set when the buy phase is toggled by hand and cleared when it closes. OnGUI reads it
	/// together with endTimer.
	/// </summary>
	private bool switchButton = false;
	public SplitscreenManager SSM;

	/// <summary>
	/// Makes the next OnGUI call restart the round timer. It is set after every buy phase.
	/// </summary>
	private bool startOfNewRound = true;

	/// <summary>
	/// Icon sprites loaded in Start; MenuIconChecks returns one of them for each upgrade key.
	/// </summary>
	private Sprite BlackHole;
	private Sprite BouncyBullet;
	private Sprite Bulletsplosion;
	private Sprite BulletTrail;
	private Sprite CollidingBullet;
	private Sprite DoubleJump;
	private Sprite ExplodingBullet;
	private Sprite FireBullets;
	private Sprite GiantBullets;
	private Sprite GrowthBullet;
	private Sprite Hover;
	private Sprite InvisibilityOnHit;
	private Sprite Jetpack;
	private Sprite MeteorStrike;
	private Sprite PiercingBullet;
	private Sprite Shotgun;
	private Sprite WallJump;



	/// <summary>
	/// Each player's upgrade id list, rebuilt by AssignPowerups in player order 1 to 4.
	/// </summary>
	public List<List<UpgradesEnums.UpgradeIds>> AllPlayersUnlockedPowerups;
	/// <summary>
	/// Display names indexed [slot][player]: one outer list for each option slot 0 to 3, and within
	/// it one entry per player in player order.
	/// </summary>
	private List<List<string>> playerPowerUpNames = new List<List<string>>();
	/// <summary>
	/// Descriptions laid out the same way as playerPowerUpNames.
	/// </summary>
	private List<List<string>> playerPowerUpDescriptions = new List<List<string>>();
	/// <summary>
	/// Makes AssignPowerups run once per buy phase. It is re-armed when the phase ends.
	/// </summary>
	private bool AssignForRoundBool = true;
	/// <summary>
	/// Flag for each [player, slot] pick. ResetPowerUpBools keeps at most one flag true per player
	/// row, and all flags are cleared after the grants.
	/// </summary>
	private bool[,] playerPowerUpBools = new bool[4, 4];
	/// <summary>
	/// Lowercase name chosen for each [player, slot]. It holds "NULL" until a pick is made, and
	/// grants read it only where the matching flag is true.
	/// </summary>
	private string[,] playerPowerUpStrings = new string[4, 4];

	/// <summary>
	/// Wall groups lowered by Update. Start overwrites any inspector value with a scene lookup by
	/// name.
	/// </summary>
	public GameObject InnerWalls;
	public GameObject MiddleWalls;

	/// <summary>
	/// Wall-lowering stages. OnGUI sets the inner stage on round 3's timeout and the middle stage
	/// on round 6's.
	/// </summary>
	private bool lowerInnerWalls = false;
	private bool lowerMiddleWalls = false;
	private bool lowerOuterWalls = false;
	/// <summary>
	/// Smoothed seconds spent lowering the current wall stage. Each stage moves for up to 10.
	/// </summary>
	private float lowerWallTime = 0f;



	/// <summary>
	/// Loads the icon sprites, finds the wall objects and prepares the per-slot name lists and the
	/// 4x4 choice arrays before the first Update. Resources.Load returns null for a missing asset,
	/// and that null would then reach the icon drawing.
	/// </summary>
	void Start ()
	{
		//Textures setup
		BlackHole = Resources.Load<Sprite>("Sprites/Icons/BlackHole");
		BouncyBullet = Resources.Load<Sprite>("Sprites/Icons/BouncyBullet");
		Bulletsplosion = Resources.Load<Sprite>("Sprites/Icons/Bulletsplosion");
		BulletTrail = Resources.Load<Sprite>("Sprites/Icons/BulletTrail");
		CollidingBullet = Resources.Load<Sprite>("Sprites/Icons/CollidingBullet");
		DoubleJump = Resources.Load<Sprite>("Sprites/Icons/DoubleJump");
		ExplodingBullet = Resources.Load<Sprite>("Sprites/Icons/ExplodingBullet");
		FireBullets = Resources.Load<Sprite>("Sprites/Icons/FireBullets");
		GiantBullets = Resources.Load<Sprite>("Sprites/Icons/GiantBullets");
		GrowthBullet = Resources.Load<Sprite>("Sprites/Icons/GrowthBullet");
		Hover = Resources.Load<Sprite>("Sprites/Icons/Hover");
		InvisibilityOnHit = Resources.Load<Sprite>("Sprites/Icons/InvisibilityOnHit");
		Jetpack = Resources.Load<Sprite>("Sprites/Icons/Jetpack");
		MeteorStrike = Resources.Load<Sprite>("Sprites/Icons/MeteorStrike");
		PiercingBullet = Resources.Load<Sprite>("Sprites/Icons/PiercingBullet");
		Shotgun = Resources.Load<Sprite>("Sprites/Icons/Shotgun");
		WallJump = Resources.Load<Sprite>("Sprites/Icons/WallJump");



		// Objects named InnerWalls and MiddleWalls must exist by the time a wall stage starts,
		// because Update moves them with no null check.
		InnerWalls = GameObject.Find ("InnerWalls");
		MiddleWalls = GameObject.Find ("MiddleWalls");
		for (int i = 0; i < 4; i++)
		{
			// Four outer lists, one per option slot. AssignPowerups clears and refills them at
			// each buy phase.
			playerPowerUpNames.Add(new List<string>());
			playerPowerUpDescriptions.Add(new List<string>());
		}

		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				playerPowerUpBools[i, j] = false;
			}
		}

		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				// Placeholder until a player picks. Grants read an entry only when its flag is
				// true.
				playerPowerUpStrings[i, j] = "NULL";
			}
		}


	}

	/// <summary>
	/// Runs before OnGUI each frame. It advances the wall stages, updates the smoothed deltaTime,
	/// handles the manual toggle, nulls the menus when the player count changed during a buy phase,
	/// ticks the buy-phase timers and records each menu's selection.
	/// </summary>
	void Update ()
	{
		// A later wall stage takes priority. When the middle or outer flag is set, the inner flag
		// is cleared and the wall timer restarts once, as the inner stage hands over.
		if (lowerMiddleWalls || lowerOuterWalls)
		{
			if (lowerInnerWalls)
			{
				lowerWallTime = 0.0f;
			}
			lowerInnerWalls = false;

			if (lowerMiddleWalls)
			{
				lowerInnerWalls = false;
			}

			if (lowerOuterWalls)
			{
				lowerMiddleWalls = false;
			}
		}


		// Each frame drops the active wall group a fixed 0.15 units, whatever the frame time,
		// until lowerWallTime reaches 10 smoothed seconds. At 60 frames per second that is roughly
		// 600 frames, or about 90 units, so the total drop depends on frame rate. The else-if
		// moves only one stage at a time.
		if (lowerInnerWalls && lowerWallTime < 10)
		{
			InnerWalls.transform.position -= new Vector3 (0f, 0.15f, 0f);
			lowerWallTime += deltaTime;
		}
		else if (lowerMiddleWalls && lowerWallTime < 10)
		{
			MiddleWalls.transform.position -= new Vector3 (0f, 0.15f, 0f);
			lowerWallTime += deltaTime;
		}

		// Exponential moving average with weight 0.1. Starting from 0 with steady 0.016 s frames,
		// it reads 0.0016 and then 0.00304, nearing 0.016 over a few dozen frames. It is reset to
		// 0 after each buy phase, so timers run slowly for the first frames of a round. The wall
		// step above uses the previous frame's value.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

		// A press flips Show, asks for the players to be moved back to start, and marks the change
		// as manual through switchButton.
		if (Input.GetButtonDown (ToggleButton))
		{
			Show = !Show;
			resettingBool = true;
			switchButton = true;
		}
		if (Show)
		{
			// Snapshot taken before ActivePlayersTemp is overwritten below. OnGUI compares the
			// manager's count against it.
			ActivePlayersTemp2 = ActivePlayersTemp;

			// ActivePlayers2 holds the new count that OnGUI stored. A rise in count (for example 2
			// to 3), or a fall to two or three, nulls all four menus so OnGUI rebuilds them for
			// the new count. Each case fires once until its erase flag is re-armed.
			if (ActivePlayersTemp < ActivePlayers2)
			{
				if (firstErase)
				{
					firstErase = false;
					p1Menu = null;
					p2Menu = null;
					p3Menu = null;
					p4Menu = null;
				}
			}

			else if (ActivePlayersTemp > ActivePlayers2 && ActivePlayers2 == 2)
			{
				if (secondErase)
				{
					secondErase = false;
					p1Menu = null;
					p2Menu = null;
					p3Menu = null;
					p4Menu = null;
				}
			}

			else if (ActivePlayersTemp > ActivePlayers2 && ActivePlayers2 == 3 && thirdErase)
			{
				{
					thirdErase = false;
					p1Menu = null;
					p2Menu = null;
					p3Menu = null;
					p4Menu = null;
				}
			}

			// Records the count just handled so the same change does not trigger again on the next
			// frame.
			ActivePlayersTemp = ActivePlayers2;

			// Cached once, on the first frame the buy phase is open. Every later buy phase reuses
			// these positions and indices.
			if (firstTime)
			{
				firstTime = false;
				StartingPositions = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>().GetStartingPositions();
				StartingPositionsRot = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>().GetStartingPositionsRots();
				p1Index = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>().Player1Index;
				p2Index = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>().Player2Index;
				p3Index = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>().Player3Index;
				p4Index = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>().Player4Index;
			}
		}

		//Handling resetting the bool after 10 seconds
		if (resetTimer < 10 && Show)
		{
			// Both timers move by the same amount. For example, 3.2 seconds into the phase the
			// countdown holds 6.8, and the {0:0} format in OnGUI shows it as 7.
			resetTimer += deltaTime;
			resetTimerOnScreen -= deltaTime;
		}

		//Saving player powerup strings
		int player1 = 0;
		int player2 = 1;
		int player3 = 2;
		int player4 = 3;

		int first = 0;
		int second = 1;
		int third = 2;
		int forth = 3;

		// Player one's choices are entry 0 of each slot list. The block runs only while the menu
		// reports a selection and doubleCzech is true; clearing doubleCzech on a match stops the
		// same choice being recorded on later frames while it stays false. Names are lowercased,
		// so a match needs Selection() to return the lowercase form, which also matches the switch
		// keys in AddPowerUpsToPlayer: "AreaBlast" becomes "areablast".
		if (p1Menu != null && p1Menu.CheckForSelection(1) && p1Menu.doubleCzech)
		{
			string option1 = playerPowerUpNames[0][0];
			string option2 = playerPowerUpNames[1][0];
			string option3 = playerPowerUpNames[2][0];
			string option4 = playerPowerUpNames[3][0];
			option1 = option1.ToLower();
			option2 = option2.ToLower();
			option3 = option3.ToLower();
			option4 = option4.ToLower();
			// Matched by name, not by position, so the 0, 1, 3, 2 order the menu was built with
			// does not matter here.
			string powerName = p1Menu.Selection();
			if (powerName == option1)
			{
				p1Menu.doubleCzech = false;
				// Records the pick and then clears the player's other three slot flags, so a
				// changed choice replaces the earlier pick.
				playerPowerUpStrings[player1, first] = option1;
				playerPowerUpBools[player1, first] = true;
				ResetPowerUpBools (player1, first);
			}
			else if (powerName == option2)
			{
				p1Menu.doubleCzech = false;
				playerPowerUpStrings[player1, second] = option2;
				playerPowerUpBools[player1, second] = true;
				ResetPowerUpBools (player1, second);
			}
			else if (powerName == option3)
			{
				p1Menu.doubleCzech = false;
				playerPowerUpStrings[player1, third] = option3;
				playerPowerUpBools[player1, third] = true;
				ResetPowerUpBools (player1, third);
			}
			else if (powerName == option4)
			{
				p1Menu.doubleCzech = false;
				playerPowerUpStrings[player1, forth] = option4;
				playerPowerUpBools[player1, forth] = true;
				ResetPowerUpBools (player1, forth);
			}
		}

		// Same steps as player one, using entry 1 of each slot list and menu id 2.
		if (p2Menu != null && p2Menu.CheckForSelection(2) && p2Menu.doubleCzech)
		{
			string option1 = playerPowerUpNames[0][1];
			string option2 = playerPowerUpNames[1][1];
			string option3 = playerPowerUpNames[2][1];
			string option4 = playerPowerUpNames[3][1];
			option1 = option1.ToLower();
			option2 = option2.ToLower();
			option3 = option3.ToLower();
			option4 = option4.ToLower();
			string powerName = p2Menu.Selection();
			if (powerName == option1)
			{
				p2Menu.doubleCzech = false;
				playerPowerUpStrings[player2, first] = option1;
				playerPowerUpBools[player2, first] = true;
				ResetPowerUpBools (player2, first);
			}
			else if (powerName == option2)
			{
				p2Menu.doubleCzech = false;
				playerPowerUpStrings[player2, second] = option2;
				playerPowerUpBools[player2, second] = true;
				ResetPowerUpBools (player2, second);
			}
			else if (powerName == option3)
			{
				p2Menu.doubleCzech = false;
				playerPowerUpStrings[player2, third] = option3;
				playerPowerUpBools[player2, third] = true;
				ResetPowerUpBools (player2, third);
			}
			else if (powerName == option4)
			{
				// Here doubleCzech is cleared after the record rather than before. Nothing in
				// between reads it, so the result is the same as in the other branches.
				playerPowerUpStrings[player2, forth] = option4;
				playerPowerUpBools[player2, forth] = true;
				ResetPowerUpBools (player2, forth);
				p2Menu.doubleCzech = false;
			}
		}

		// Same steps, using entry 2 of each slot list and menu id 3.
		if (p3Menu != null && p3Menu.CheckForSelection(3) && p3Menu.doubleCzech)
		{
			string option1 = playerPowerUpNames[0][2];
			string option2 = playerPowerUpNames[1][2];
			string option3 = playerPowerUpNames[2][2];
			string option4 = playerPowerUpNames[3][2];
			option1 = option1.ToLower();
			option2 = option2.ToLower();
			option3 = option3.ToLower();
			option4 = option4.ToLower();
			string powerName = p3Menu.Selection();
			if (powerName == option1)
			{
				p3Menu.doubleCzech = false;
				playerPowerUpStrings[player3, first] = option1;
				playerPowerUpBools[player3, first] = true;
				ResetPowerUpBools (player3, first);
			}
			else if (powerName == option2)
			{
				p3Menu.doubleCzech = false;
				playerPowerUpStrings[player3, second] = option2;
				playerPowerUpBools[player3, second] = true;
				ResetPowerUpBools (player3, second);
			}
			else if (powerName == option3)
			{
				p3Menu.doubleCzech = false;
				playerPowerUpStrings[player3, third] = option3;
				playerPowerUpBools[player3, third] = true;
				ResetPowerUpBools (player3, third);
			}
			else if (powerName == option4)
			{
				p3Menu.doubleCzech = false;
				playerPowerUpStrings[player3, forth] = option4;
				playerPowerUpBools[player3, forth] = true;
				ResetPowerUpBools (player3, forth);
			}
		}

		// Same steps, using entry 3 of each slot list and menu id 4. Every slot list must hold
		// four entries for this indexing to succeed.
		if (p4Menu != null && p4Menu.CheckForSelection(4) && p4Menu.doubleCzech)
		{
			string option1 = playerPowerUpNames[0][3];
			string option2 = playerPowerUpNames[1][3];
			string option3 = playerPowerUpNames[2][3];
			string option4 = playerPowerUpNames[3][3];
			option1 = option1.ToLower();
			option2 = option2.ToLower();
			option3 = option3.ToLower();
			option4 = option4.ToLower();
			string powerName = p4Menu.Selection();
			if (powerName == option1)
			{
				p4Menu.doubleCzech = false;
				playerPowerUpStrings[player4, first] = option1;
				playerPowerUpBools[player4, first] = true;
				ResetPowerUpBools (player4, first);
			}
			else if (powerName == option2)
			{
				p4Menu.doubleCzech = false;
				playerPowerUpStrings[player4, second] = option2;
				playerPowerUpBools[player4, second] = true;
				ResetPowerUpBools (player4, second);
			}
			else if (powerName == option3)
			{
				p4Menu.doubleCzech = false;
				playerPowerUpStrings[player4, third] = option3;
				playerPowerUpBools[player4, third] = true;
				ResetPowerUpBools (player4, third);
			}
			else if (powerName == option4)
			{
				p4Menu.doubleCzech = false;
				playerPowerUpStrings[player4, forth] = option4;
				playerPowerUpBools[player4, forth] = true;
				ResetPowerUpBools (player4, forth);
			}
		}
	}

	

	/// <summary>
	/// Draws the round timer and round number, ends a round when time runs out, and runs the whole
	/// buy phase: repositioning, menus, icons, countdown, and the upgrade grants at the end. OnGUI
	/// can run more than once per frame, once per GUI event, so the round timer falls only on the
	/// repaint.
	/// </summary>
	void OnGUI ()
	{
		//Store screen dimensions for determining rect sizes
		int wi = Screen.width;
		int he = Screen.height;

		// This check comes first. On the call after a buy phase closes it sets the timer to 200
		// before the expiry test below, which would otherwise see the old near-zero timer with
		// Show false and reopen the buy phase.
		if (startOfNewRound)
		{
			startOfNewRound = false;
			roundTimer = 200.0f;
		}

		else
		{
			// Decremented only on Repaint because OnGUI receives several events per frame. At 60
			// frames per second the 200 seconds last about 12,000 repaints.
			if (roundTimer > 0 && Event.current.type == EventType.Repaint)
			{
				roundTimer -= deltaTime;
			}
			// Above 5 seconds the time is drawn in one colour and below 5 in another. {0:0}
			// rounds, so 4.6 is drawn as 5 in the below-5 colour.
			if (roundTimer > 5)
			{
				GUIStyle Text = new GUIStyle();
				Rect Rect = new Rect(25, 300, (wi - 50), ((he * 2 / 10) - 20));
				Text.alignment = (TextAnchor.LowerCenter);
				Text.fontSize = he * 2 / 80;
				Text.normal.textColor = new Color(0, 5, 0, 1.0f);
				string DisplayText = string.Format("{0:0} ", roundTimer);

				GUI.Label(Rect, DisplayText, Text);
			}
		}
		if (roundTimer < 5)
		{
			GUIStyle Text = new GUIStyle();
			Rect Rect = new Rect(25, 300, (wi - 50), ((he * 2 / 10) - 20));
			Text.alignment = (TextAnchor.LowerCenter);
			Text.fontSize = he * 2 / 80;
			Text.normal.textColor = new Color(5, 0, 0, 1.0f);
			string DisplayText = string.Format("{0:0} ", roundTimer);

			GUI.Label(Rect, DisplayText, Text);
		}
		// The round ends when less than 0.1 seconds remain and no buy phase is open. In round 10
		// the scene switches to the main menu at once; otherwise the wall stage for round 3 or 6
		// is armed and the buy phase opens.
		if (roundTimer < 0.1 && !Show)
		{
			if (roundNum == 10)
			{
				Application.LoadLevel("MainMenu");
				return;
			}
			if (roundNum == 3)
			{
				lowerInnerWalls = true;
			}
			else if (roundNum == 6)
			{
				lowerMiddleWalls = true;
			}
			Show = !Show;
			resettingBool = true;
		}

		// During the buy phase the label shows the round about to start: Round 4 while roundNum is
		// still 3.
		if (roundNum != 11)
		{
			int ChangeRoundNum = roundNum + 1;
			if (Show)
			{
				GUIStyle Text = new GUIStyle();
				Rect Rect = new Rect(25, 300, (wi - 50), ((he * 2 / 10) - 50));
				Text.alignment = (TextAnchor.LowerCenter);
				Text.fontSize = he * 2 / 80;
				Text.normal.textColor = new Color(0, 0, 1.0f, 1.0f);
				string DisplayText = string.Format("Round {0:0}", ChangeRoundNum);

				GUI.Label(Rect, DisplayText, Text);
			}
			else
			{
				GUIStyle Text = new GUIStyle();
				Rect Rect = new Rect(25, 300, (wi - 50), ((he * 2 / 10) - 50));
				Text.alignment = (TextAnchor.LowerCenter);
				Text.fontSize = he * 2 / 80;
				Text.normal.textColor = new Color(0, 0, 1.0f, 1.0f);
				string DisplayText = string.Format("Round {0:0}", roundNum);

				GUI.Label(Rect, DisplayText, Text);
			}
		}

		// Read on every call. A change against Update's snapshot stores the new count in
		// ActivePlayers2 and re-arms the erase flags, so Update can null the menus once for that
		// change.
		ActivePlayersUpdated = GameObject.Find ("SplitscreenManager").GetComponent<SplitscreenManager>().ActivePlayers;	
		if (ActivePlayersUpdated != ActivePlayersTemp2)
		{
			ActivePlayers2 = ActivePlayersUpdated;
			ActivePlayersTemp2 = ActivePlayersUpdated;
			firstErase = true;
			secondErase = true;
			thirdErase = true;
		}

		// First call of each buy phase. It takes the current count and syncs ActivePlayersTemp, so
		// Update sees no change and keeps any menus that exist.
		if (firstTime2 && Show)
		{
			ActivePlayers2 = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>().ActivePlayers;
			ActivePlayersTemp = ActivePlayers2;
			firstTime2 = false;
		}





		// Players are moved only after Update has cached the positions (firstTime false). When the
		// timer opens the first buy phase here, Update has already run that frame with Show false,
		// so resettingBool stays set and the move happens on the next call.
		if (Show || (endTimer > 5 && switchButton))
		{
			if (resettingBool && firstTime == false)
			{
				// StartingPositions is indexed by the indices from SplitscreenManager, not by
				// player order. Players one and two are always moved; three and four only when
				// that many are active.
				p1.transform.position = StartingPositions[p1Index];
				p2.transform.position = StartingPositions[p2Index];
				if (ActivePlayers2 == 3)
				{
					p3.transform.position = StartingPositions[p3Index];
				}
				else if (ActivePlayers2 == 4)
				{
					p3.transform.position = StartingPositions[p3Index];
					p4.transform.position = StartingPositions[p4Index];
				}



				resettingBool = false;
			}
			//Checking to see which players are active and initing menus per player
			if (AssignForRoundBool)
			{
				// Names and descriptions must be filled before the menu construction below indexes
				// into them.
				AssignForRoundBool = false;
				AssignPowerups();
			}

			// Creates any missing menu for an active player. Each menu receives that player's
			// entries from slots 0, 1, 3, 2 in that order, with the matching descriptions, and an
			// id one above the player index. Menus nulled by Update or at phase end are rebuilt
			// here on the next call.
			for (int i = 0; i < ActivePlayers2; i++)
			{
				
				if (p1Menu == null && i == 0)
				{
					///////////////////////////////////////////
					//Player1 give these options to select from
					p1Menu = new Menu (new string[] { playerPowerUpNames[0][i], playerPowerUpNames[1][i], playerPowerUpNames[3][i], playerPowerUpNames[2][i] }, new string[] { playerPowerUpDescriptions[0][i], playerPowerUpDescriptions[1][i], playerPowerUpDescriptions[3][i], playerPowerUpDescriptions[2][i] }, 1);
				}
				
				
				if (p2Menu == null && i == 1)
				{
					///////////////////////////////////////////
					//Player2 give these options to select from
					p2Menu = new Menu(new string[] { playerPowerUpNames[0][i], playerPowerUpNames[1][i], playerPowerUpNames[3][i], playerPowerUpNames[2][i] }, new string[] { playerPowerUpDescriptions[0][i], playerPowerUpDescriptions[1][i], playerPowerUpDescriptions[3][i], playerPowerUpDescriptions[2][i] }, 2);
				}

				
				if (p3Menu == null && i == 2)
				{
					///////////////////////////////////////////
					//Player3 give these options to select from
					p3Menu = new Menu(new string[] { playerPowerUpNames[0][i], playerPowerUpNames[1][i], playerPowerUpNames[3][i], playerPowerUpNames[2][i] }, new string[] { playerPowerUpDescriptions[0][i], playerPowerUpDescriptions[1][i], playerPowerUpDescriptions[3][i], playerPowerUpDescriptions[2][i] }, 3);
				}
				
				if (p4Menu == null && i == 3)
				{
					///////////////////////////////////////////
					//Player4 give these options to select from
					p4Menu = new Menu(new string[] { playerPowerUpNames[0][i], playerPowerUpNames[1][i], playerPowerUpNames[3][i], playerPowerUpNames[2][i] }, new string[] { playerPowerUpDescriptions[0][i], playerPowerUpDescriptions[1][i], playerPowerUpDescriptions[3][i], playerPowerUpDescriptions[2][i] }, 4);
				}
				
			}

			//Basically calls the class' Display function where everything gets handled
			if (p1Menu != null)
			{
				p1Menu.Display ();
				
			}
			if (p2Menu != null)
			{
				p2Menu.Display();
				
			}
			if (p3Menu != null)
			{
				p3Menu.Display();
				
			}
			if (p4Menu != null)
			{
				p4Menu.Display();
				
			}

			// Countdown labels are drawn only during the first 10 seconds of the phase. The branch
			// matches the active count: two labels for two players, three for three and four for
			// four. All rects start at (25, 300) with LowerCenter alignment, so each rect's width
			// and height decide where its number lands.
			if (Show && resetTimer < 10)
			{
				if (ActivePlayers2 == 2)
				{
					GUIStyle Text = new GUIStyle();
					Rect Rect = new Rect(25, 300, (wi / 2) + 700, ((he * 2 / 250) - 10));
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					string DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);

					//Secondary text
					Rect = new Rect(25, 300, (wi / 2) + 700, (he * 2 / 10) + 300);
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
				}

				else if (ActivePlayers2 == 3)
				{
					GUIStyle Text = new GUIStyle();
					Rect Rect = new Rect(25, 300, wi + 650, ((he * 2 / 100)));
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					string DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
					
					//Secondary text
					Rect = new Rect(25, 300, (wi / 2), ((he * 2 / 100)));
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
					
					//Text for player 3 in the beginning middle bottom
					Rect = new Rect(25, 300, (wi / 2), (he * 2 / 10) + 300);
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
				}

				else if (ActivePlayers2 == 4)
				{
					GUIStyle Text = new GUIStyle();
					Rect Rect = new Rect(25, 300, wi + 650, ((he * 2 / 100)));
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					string DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
					
					//Secondary text
					Rect = new Rect(25, 300, (wi / 2), ((he * 2 / 100)));
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
					
					//Text for player 3 in the beginning middle bottom
					Rect = new Rect(25, 300, (wi / 2), (he * 2 / 10) + 300);
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
					
					//Text for player 4 in the furthest bottom right
					Rect = new Rect(25, 300, wi + 650, (he * 2 / 10) + 300);
					Text.alignment = (TextAnchor.LowerCenter);
					Text.fontSize = he * 2 / 40;
					Text.normal.textColor = new Color(5, 0, 0, 1.0f);
					DisplayText = string.Format("{0:0} ", resetTimerOnScreen);
					
					GUI.Label(Rect, DisplayText, Text);
				}
			}

			
			if (Show)
			{
				//get the locations of the buttons from this call
				if (p1Menu != null && firstLookUp)
				{
					firstLookUp = false;
					for (int j = 0; j < 4; j++)
					{		
						allOptions = Menu.GetAllOptions();
						TexturesToDraw[playerOne, j] = MenuIconChecks(playerOne, allOptions[playerOne, j].name.ToLower());
					}
				}
				if (p2Menu != null && secondLookUp)
				{
					secondLookUp = false;
					for (int j = 0; j < 4; j++)
					{
						TexturesToDraw[playerTwo, j] = MenuIconChecks(playerTwo, allOptions[playerTwo, j].name.ToLower());
					}
				}
				if (p3Menu != null && thirdLookUp)
				{
					thirdLookUp = false;
					for (int j = 0; j < 4; j++)
					{
						TexturesToDraw[playerThree, j] = MenuIconChecks(playerThree, allOptions[playerThree, j].name.ToLower());
					}
				}
				if (p4Menu != null && fourthLookUp)
				{
					fourthLookUp = false;
					for (int j = 0; j < 4; j++)
					{
						TexturesToDraw[playerFour, j] = MenuIconChecks(playerFour, allOptions[playerFour, j].name.ToLower());
					}
				}
				//Now for each player draw their buttons
				for (int i = 0; i < ActivePlayers2; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						GUI.DrawTexture(allOptions[i, j].rect, TexturesToDraw[i, j].texture, ScaleMode.ScaleToFit, false, wi / he);
					}
				}
			}


			// Closes the buy phase once resetTimer passes 10. It advances the round, re-arms every
			// one-shot flag, zeroes the timers and deltaTime, drops the menus, and then grants the
			// picks in this same call.
			if (Show && resetTimer > 10)
			{
				roundNum += 1;
				switchButton = false;
				Show = false;
				startOfNewRound = true;
				firstTime2 = true;
				firstErase = true;
				secondErase = true;
				thirdErase = true;
				AssignForRoundBool = true;
				deltaTime = 0;
				endTimer = 0;
				resetTimer = 0;
				resetTimerOnScreen = 10;
				p1Menu = null;
				p2Menu = null;
				p3Menu = null;
				p4Menu = null;
				firstLookUp = true;
				secondLookUp = true;
				thirdLookUp = true;
				fourthLookUp = true;

				//Players who selected nothing get a random one of their options
				for (int i = 0; i < 4; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						// A recorded pick is granted. A player with no flag set in any slot gets a
						// single random grant when j reaches 3, and only players below
						// ActivePlayers2 qualify, so inactive players receive nothing.
						if (playerPowerUpBools[i, j])
						{
							AddPowerUpsToPlayer (i + 1, playerPowerUpStrings[i, j]);
						}
						else if (playerPowerUpBools[i, j] == false && j == 3 && i < ActivePlayers2 && !playerPowerUpBools[i, 0] && !playerPowerUpBools[i, 1] && !playerPowerUpBools[i, 2])
						{
							// Random.Range with int arguments excludes the upper bound, so outcome
							// is 0, 1 or 2 and the fourth slot is never the random pick. The name
							// at [outcome][i] is lowercased the same way as the recorded picks.
							int outcome = UnityEngine.Random.Range(0, 3);
							string temp = playerPowerUpNames [outcome][i];
							temp = temp.ToLower ();
							AddPowerUpsToPlayer (i + 1, temp);
						}
					}
				}
				//Power ups get added, bools get reset, next round starts off again...
				for (int i = 0; i < 4; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						playerPowerUpBools[i, j] = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// For each slot i, the last buy phase's names are cleared, then each player's i-th unlocked id
	/// is mapped to a display name and description and appended to playerPowerUpNames[i]. Every player's upgrade list must hold at least four
	/// entries. Ids with no case, such as None, add nothing to that slot.
	/// </summary>
	void AssignPowerups()
	{
		List<UpgradesEnums.UpgradeIds> p1Upgrades = new List<UpgradesEnums.UpgradeIds> ();
		List<UpgradesEnums.UpgradeIds> p2Upgrades = new List<UpgradesEnums.UpgradeIds>();
		List<UpgradesEnums.UpgradeIds> p3Upgrades = new List<UpgradesEnums.UpgradeIds> ();
		List<UpgradesEnums.UpgradeIds> p4Upgrades = new List<UpgradesEnums.UpgradeIds> ();
		AllPlayersUnlockedPowerups = new List<List<UpgradesEnums.UpgradeIds>> ();
		for(int i = 0; i < 4; i++)
		{
			p1Upgrades.Add(UpgradesEnums.UpgradeIds.None);
			p2Upgrades.Add(UpgradesEnums.UpgradeIds.None);
			p3Upgrades.Add(UpgradesEnums.UpgradeIds.None);
			p4Upgrades.Add(UpgradesEnums.UpgradeIds.None);
			// Clearing here stops the slot lists from growing across buy phases; each refill
			// appends one entry per matched player.
			playerPowerUpNames[i].Clear();
			playerPowerUpDescriptions[i].Clear();
		}
		// All four named player objects must exist with a ProgressTracker, even when fewer players
		// are active, because each one is looked up here.
		p1Upgrades = GameObject.Find ("Player1").GetComponent<ProgressTracker> ().GetUpgrades();
		p2Upgrades = GameObject.Find("Player2").GetComponent<ProgressTracker>().GetUpgrades();
		p3Upgrades = GameObject.Find("Player3").GetComponent<ProgressTracker>().GetUpgrades();
		p4Upgrades = GameObject.Find("Player4").GetComponent<ProgressTracker>().GetUpgrades();

		AllPlayersUnlockedPowerups.Add (p1Upgrades);
		AllPlayersUnlockedPowerups.Add (p2Upgrades);
		AllPlayersUnlockedPowerups.Add (p3Upgrades);
		AllPlayersUnlockedPowerups.Add (p4Upgrades);

		for (int i = 0; i < 4; i++)
		{
			// Players are visited in order 1 to 4, so entry k of a slot list is player k+1's name
			// only when every earlier player's id in that slot had a case. An unmatched id shifts
			// later players down one: Player1 with None and Player2 with Fire puts "Fire" at entry
			// 0 of that slot.
			foreach (List<UpgradesEnums.UpgradeIds> p in AllPlayersUnlockedPowerups)
			{
				switch(p[i])
				{		
					case UpgradesEnums.UpgradeIds.Bouncy:
						playerPowerUpNames[i].Add("Bouncy");
						playerPowerUpDescriptions[i].Add("You can now shoot Bouncy bullets with this Upgrade!");
						break;
	
					case UpgradesEnums.UpgradeIds.AreaBlast:
						playerPowerUpNames[i].Add ("AreaBlast");
						playerPowerUpDescriptions[i].Add("You can now land with an AreaBlast with this Upgrade!");
						break;
	
					case UpgradesEnums.UpgradeIds.Piercing:
						playerPowerUpNames[i].Add("Piercing");
						playerPowerUpDescriptions[i].Add("You can now shoot Piercing bullets with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.GrowPlayer:
						playerPowerUpNames[i].Add("GrowPlayer");
						playerPowerUpDescriptions[i].Add("You can now Grow players when you shoot them with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Explode:
						playerPowerUpNames[i].Add("Explode");
						playerPowerUpDescriptions[i].Add("You can now shoot Exploding bullets with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Trail:
						playerPowerUpNames[i].Add("Trail");
						playerPowerUpDescriptions[i].Add("You can now shoot Trailing bullets with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.BlackHole:
						playerPowerUpNames[i].Add("BlackHole");
						playerPowerUpDescriptions[i].Add("You can now shoot BlackHole bullets with this Upgrade!");
						break;
	
					case UpgradesEnums.UpgradeIds.Fire:
						playerPowerUpNames[i].Add("Fire");
						playerPowerUpDescriptions[i].Add("You can now light your enemies on Fire with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Meteor:
						playerPowerUpNames[i].Add("Meteor");
						playerPowerUpDescriptions[i].Add("You can now shoot and have Meteors fall from the sky with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Shotgun:
						playerPowerUpNames[i].Add("Shotgun");
						playerPowerUpDescriptions[i].Add("You can now shoot with a Shotgun with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Colliding:
						playerPowerUpNames[i].Add("Colliding");
						playerPowerUpDescriptions[i].Add("You can now have bullets Collide with other bullets with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Invisibility:
						playerPowerUpNames[i].Add("Invisibility");
						playerPowerUpDescriptions[i].Add("You can now go Invisible with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Hover:
						playerPowerUpNames[i].Add("Hover");
						playerPowerUpDescriptions[i].Add("You can now Hover with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.Flight:
						playerPowerUpNames[i].Add("Flight");
						playerPowerUpDescriptions[i].Add("You can now Fly with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.WallJump:
						playerPowerUpNames[i].Add("WallJump");
						playerPowerUpDescriptions[i].Add("You can now WallJump with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.DoubleJump:
						playerPowerUpNames[i].Add("DoubleJump");
						playerPowerUpDescriptions[i].Add("You can now DoubleJump with this Upgrade!");
						break;

					case UpgradesEnums.UpgradeIds.GiantBullets:
						playerPowerUpNames[i].Add("GiantBullets");
						playerPowerUpDescriptions[i].Add("You can now shoot GiantBullets with this Upgrade!");
						break;
	
					default:
						Debug.Log ("Default Hit!!!");
						break;
				}
			}
		}
	}

	/// <summary>
	/// Applies one upgrade, given by its lowercase name, to the object named Player1 to Player4. It
	/// sets a flag on that object's BulletPowerList or CustomCharacterController, or adds a
	/// component. A playerNum outside 1 to 4 changes nothing, and an unknown name only logs.
	/// </summary>
	void AddPowerUpsToPlayer(int playerNum, string powerUpString)
	{
		switch (powerUpString)
		{
		case BouncyString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().Bouncy = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().Bouncy = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().Bouncy = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().Bouncy = true;
			}
			break;

		case AreaBlastString:
			if (playerNum == 1)
			{
				// AddComponent attaches a new AreaBlast each time, so a second grant gives the
				// player a second component. InvisibleWhenHit below behaves the same way.
				GameObject.Find("Player1").AddComponent<AreaBlast>();
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").AddComponent<AreaBlast>();
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").AddComponent<AreaBlast>();
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").AddComponent<AreaBlast>();
			}
			break;

		case PiercingString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().Pierce = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().Pierce = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().Pierce = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().Pierce = true;
			}
			break;

		case GrowPlayerString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().GrowBullets = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().GrowBullets = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().GrowBullets = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().GrowBullets = true;
			}
			break;

		case ExplodeString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().Exploding = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().Exploding = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().Exploding = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().Exploding = true;
			}
			break;
		
		case TrailString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().BulletTrail = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().BulletTrail = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().BulletTrail = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().BulletTrail = true;
			}
			break;

		case BlackHoleString:
			if (playerNum == 1) 
			{
				GameObject.Find ("Player1").GetComponent<BulletPowerList>().BlackHoleBullet = true;
			}
			else if (playerNum == 2) 
			{
				GameObject.Find ("Player2").GetComponent<BulletPowerList>().BlackHoleBullet = true;
			}
			else if (playerNum == 3) 
			{
				GameObject.Find ("Player3").GetComponent<BulletPowerList>().BlackHoleBullet = true;
			}
			else if (playerNum == 4) 
			{
				GameObject.Find ("Player4").GetComponent<BulletPowerList>().BlackHoleBullet = true;
			}
			break;

		case FireString:
			break;

		case MeteorString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().MeteorRain = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().MeteorRain = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().MeteorRain = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().MeteorRain = true;
			}
			break;

		case ShotgunString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().Shotgun = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().Shotgun = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().Shotgun = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().Shotgun = true;
			}
			break;

		case CollidingString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().CollidewBullet = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().CollidewBullet = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().CollidewBullet = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().CollidewBullet = true;
			}
			break;

		case InvisibilityString:
			if (playerNum == 1)
			{
				GameObject.Find ("Player1").AddComponent<InvisibleWhenHit> ();
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").AddComponent<InvisibleWhenHit>();
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").AddComponent<InvisibleWhenHit>();
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").AddComponent<InvisibleWhenHit>();
			}
			break;

		// Hover switches jump to jetpack mode with the hover option and turns ImmediateJump off;
		// all three settings are written together.
		case HoverString:
			if (playerNum == 1)
			{
				GameObject.Find ("Player1").GetComponent<CustomCharacterController>().Jump.JetpackJump = true;
				GameObject.Find ("Player1").GetComponent<CustomCharacterController>().Jump.JetpackData.HoverJetpack = true;
				GameObject.Find ("Player1").GetComponent<CustomCharacterController>().Jump.ImmediateJump = false;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<CustomCharacterController>().Jump.JetpackJump = true;
				GameObject.Find("Player2").GetComponent<CustomCharacterController>().Jump.JetpackData.HoverJetpack = true;
				GameObject.Find("Player2").GetComponent<CustomCharacterController>().Jump.ImmediateJump = false;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<CustomCharacterController>().Jump.JetpackJump = true;
				GameObject.Find("Player3").GetComponent<CustomCharacterController>().Jump.JetpackData.HoverJetpack = true;
				GameObject.Find("Player3").GetComponent<CustomCharacterController>().Jump.ImmediateJump = false;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<CustomCharacterController>().Jump.JetpackJump = true;
				GameObject.Find("Player4").GetComponent<CustomCharacterController>().Jump.JetpackData.HoverJetpack = true;
				GameObject.Find("Player4").GetComponent<CustomCharacterController>().Jump.ImmediateJump = false;
			}
			break;
	
		case FlightString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<CustomCharacterController>().Move.ZeroGravMovement = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<CustomCharacterController>().Move.ZeroGravMovement = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<CustomCharacterController>().Move.ZeroGravMovement = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<CustomCharacterController>().Move.ZeroGravMovement = true;
			}
			break;

		case WallJumpString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<CustomCharacterController>().Jump.WallJump = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<CustomCharacterController>().Jump.WallJump = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<CustomCharacterController>().Jump.WallJump = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<CustomCharacterController>().Jump.WallJump = true;
			}
			break;

		// Both jump counts are set to a fixed 2, so a repeat grant changes nothing.
		case DoubleJumpString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<CustomCharacterController>().Jump.NumberOfJumps = 2;
				GameObject.Find("Player1").GetComponent<CustomCharacterController>().Jump.StoredJumpNumber = 2;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<CustomCharacterController>().Jump.NumberOfJumps = 2;
				GameObject.Find("Player2").GetComponent<CustomCharacterController>().Jump.StoredJumpNumber = 2;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<CustomCharacterController>().Jump.NumberOfJumps = 2;
				GameObject.Find("Player3").GetComponent<CustomCharacterController>().Jump.StoredJumpNumber = 2;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<CustomCharacterController>().Jump.NumberOfJumps = 2;
				GameObject.Find("Player4").GetComponent<CustomCharacterController>().Jump.StoredJumpNumber = 2;
			}
			break;

		case GiantBulletsString:
			if (playerNum == 1)
			{
				GameObject.Find("Player1").GetComponent<BulletPowerList>().GiantBullets = true;
			}
			else if (playerNum == 2)
			{
				GameObject.Find("Player2").GetComponent<BulletPowerList>().GiantBullets = true;
			}
			else if (playerNum == 3)
			{
				GameObject.Find("Player3").GetComponent<BulletPowerList>().GiantBullets = true;
			}
			else if (playerNum == 4)
			{
				GameObject.Find("Player4").GetComponent<BulletPowerList>().GiantBullets = true;
			}
			break;
		
		default:
			Debug.Log ("Default Hit!!!");
			break;
		}
	}

	/// <summary>
	/// Clears every slot flag of the player except powerUp, leaving that flag as it is; powerUp 2,
	/// for example, clears slots 0, 1 and 3. A powerUp outside 0 to 3 changes nothing. Update calls
	/// it right after setting the chosen flag, so at most one flag per player stays true.
	/// </summary>
	public void ResetPowerUpBools(int playerNum, int powerUp)
	{
		if (powerUp == 0)
		{
			for (int i = powerUp + 1; i < 4; i++)
			{
				playerPowerUpBools[playerNum, i] = false;
			}
		}

		else if (powerUp == 1)
		{
			playerPowerUpBools[playerNum, 0] = false;
			playerPowerUpBools[playerNum, 2] = false;
			playerPowerUpBools[playerNum, 3] = false;
		}

		else if (powerUp == 2)
		{
			playerPowerUpBools[playerNum, 0] = false;
			playerPowerUpBools[playerNum, 1] = false;
			playerPowerUpBools[playerNum, 3] = false;
		}

		else if (powerUp == 3)
		{
			for (int i = 0; i < 3; i++)
			{
				playerPowerUpBools[playerNum, i] = false;
			}
		}
	}

	/// <summary>
	/// Maps a lowercase upgrade name to the icon sprite loaded in Start. Some keys use differently
	/// named art: areablast uses Bulletsplosion, flight uses Jetpack and invisibility uses
	/// InvisibilityOnHit. An unmatched name logs twice and returns null.
	/// </summary>
	Sprite MenuIconChecks(int playerNum, string powerUpString)
	{
		Sprite ReturnTexture = null;
		switch (powerUpString)
		{
		case BouncyString:
			ReturnTexture = this.BouncyBullet;
			break;

		case AreaBlastString:
			ReturnTexture = this.Bulletsplosion;
			break;

		case PiercingString:
			ReturnTexture = this.PiercingBullet;
			break;
			
		case GrowPlayerString:
			ReturnTexture = this.GrowthBullet;
			break;
			
		case ExplodeString:
			ReturnTexture = this.ExplodingBullet;
			break;
			
		case TrailString:
			ReturnTexture = this.BulletTrail;
			break;
			
		case BlackHoleString:
			ReturnTexture = this.BlackHole;
			break;
			
		case FireString:
			ReturnTexture = this.FireBullets;
			break;
			
		case MeteorString:
			ReturnTexture = this.MeteorStrike;
			break;
			
		case ShotgunString:
			ReturnTexture = this.Shotgun;
			break;
			
		case CollidingString:
			ReturnTexture = this.CollidingBullet;
			break;
			
		case InvisibilityString:
			ReturnTexture = this.InvisibilityOnHit;
			break;
			
		case HoverString:
			ReturnTexture = this.Hover;
			break;
			
		case FlightString:
			ReturnTexture = this.Jetpack;
			break;
			
		case WallJumpString:
			ReturnTexture = this.WallJump;
			break;
			
		case DoubleJumpString:
			ReturnTexture = this.DoubleJump;
			break;
			
		case GiantBulletsString:
			ReturnTexture = this.GiantBullets;
			break;
			
		default:
			Debug.Log("Default Hit!!!");
			Debug.Log("Drawing NULL!!!");
			ReturnTexture = null;
			break;
		}

		return ReturnTexture;
	}
}
