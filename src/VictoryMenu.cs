/*
 * Shows the end-of-match results for up to four players, with a Play/Exit menu and a Yes/No quit
 * confirmation. Start copies kills, deaths, rounds won and playing flags from a PersistentScript
 * on the object named EndOfGameObject. It then calls SetUpPoints, which writes the numbers into
 * twelve GUITexts, ranks the players and moves each player's sprite and texts to the row for its
 * place. Players are ranked by rounds won, then by more kills, then by fewer deaths. Update polls
 * input every frame to move the highlighted option, swap the button sprites and act on the A1
 * button, and it also resizes all texts to the screen height.
 */
using UnityEngine;
using System.Collections.Generic;

public class VictoryMenu : MonoBehaviour 
{
	/// <summary>
	/// The four place objects each need a SpriteRenderer, because Start and SetUpPoints read and
	/// toggle it. The four sprite fields are non-serialized and are filled in Start from those
	/// renderers.
	/// </summary>
	[System.Serializable]
	public class PlacesObj
	{
		// These are between 1 and 4. Give all four players a 
		// place as a gameObject. First/Second/Third/Fourth - Place

		public GameObject First;
		public GameObject Second;
		public GameObject Third;
		public GameObject Fourth;
		[System.NonSerializedAttribute]
		public Sprite FirstPlace;
		[System.NonSerializedAttribute]
		public Sprite SecondPlace;
		[System.NonSerializedAttribute]
		public Sprite ThirdPlace;
		[System.NonSerializedAttribute]
		public Sprite FourthPlace;
	}
	public PlacesObj Places = new PlacesObj();

	/// <summary>
	/// Text slots map by block: GText1-4 hold kills for players 1-4, GText5-8 hold deaths and
	/// GText9-12 hold rounds won. AssignNumbersToText, the PxPointsSetup/HideP methods and
	/// BackToMenu's index arithmetic all rely on this layout.
	/// </summary>
	[System.Serializable]
	public class GTexts
	{
		// This assigns the guitexts used to display
		// scores.

		public GUIText GText1;
		public GUIText GText2;
		public GUIText GText3;
		public GUIText GText4;
		public GUIText GText5;
		public GUIText GText6;
		public GUIText GText7;
		public GUIText GText8;
		public GUIText GText9;
		public GUIText GText10;
		public GUIText GText11;
		public GUIText GText12;
	}
	public GTexts GuiTexts = new GTexts();

	// these are the viable options for the buttons.
	private bool ButtonHasChanged;
	/// <summary>
	/// Holds one of the exact strings "Play", "Exit", "Yes" or "No", which Update compares against.
	/// ButtonHasChanged locks the selection after one move until the stick returns near the centre.
	/// </summary>
	private string CurrentSelectedOption = "Play";

	// This assigns the buttons to their gameobjects.
	public GameObject PlayButton;
	public GameObject ExitButton;

	// This assigns the two extra buttons used for quitting.
	public GameObject AreYouSure;
	public GameObject YesButton;
	public GameObject NoButton;
	public GameObject BackScreen;

	public Sprite PlaySprite;
	public Sprite PlaySelectedSprite;
	public Sprite ExitSprite;
	public Sprite ExitSelectedSprite;
	public Sprite YesSprite;
	public Sprite YesSelectedSprite;
	public Sprite NoSprite;
	public Sprite NoSelectedSprite;

	//Because you can only get 1 guitext for each line.
	private GUIText[] GTextArray;

	// Persistent script related stuff
	private int ActivePlayers;
	/// <summary>
	/// These counts start as the values copied in Start. AssignNumbersToText sets them to -1 for
	/// players who are not playing, so in the sort they rank below any real count of zero or more.
	/// </summary>
	public int player1TotalKills;
	public int player2TotalKills;
	public int player3TotalKills;
	public int player4TotalKills;
	public int player1TotalDeaths;
	public int player2TotalDeaths;
	public int player3TotalDeaths;
	public int player4TotalDeaths;
	public int player1RoundsWon;
	public int player2RoundsWon;
	public int player3RoundsWon;
	public int player4RoundsWon;
	public bool P1Playing;
	public bool P2Playing;
	public bool P3Playing;
	public bool P4Playing;
	/// <summary>
	/// These are overwritten by FinalScoreSort with ranks 1-4, so the place values read from
	/// PersistentScript only last until SetUpPoints runs.
	/// </summary>
	public int player1Pos;
	public int player2Pos;
	public int player3Pos;
	public int player4Pos;

	// These are for P1/2/3/4 spawns.
	public GameObject P1;
	public GameObject P2;
	public GameObject P3;
	public GameObject P4;

	#region Player Specific Points Coords.
	/// <summary>
	/// In each row class, Title is the world position for the player's sprite. Kills, Deaths and
	/// Points are GUIText positions, which Unity reads as viewport fractions, so x and y run from 0
	/// to 1. The rows step down by place: y is 0.78 for first, 0.66 for second, 0.54 for third and
	/// 0.425 for fourth.
	/// </summary>
	public class FirstPlacePoints
	{
		public Vector3 Title = new Vector3(-5.7f, 8.16f, 20.0f);
		public Vector3 Kills = new Vector3(0.576f, 0.78f, 20.0f);
		public Vector3 Deaths = new Vector3(0.66f, 0.78f, 20.0f);
		public Vector3 Points = new Vector3(0.74f, 0.78f, 20.0f);
	}
	public class SecondPlacePoints
	{
		public Vector3 Title = new Vector3(-5.7f, 4.97f, 20.0f);
		public Vector3 Kills = new Vector3(0.576f, 0.66f, 20.0f);
		public Vector3 Deaths = new Vector3(0.66f, 0.66f, 20.0f);
		public Vector3 Points = new Vector3(0.74f, 0.66f, 20.0f);
	}
	public class ThirdPlacePoints
	{
		public Vector3 Title = new Vector3(-5.7f, 1.69f, 20.0f);
		public Vector3 Kills = new Vector3(0.576f, 0.54f, 20.0f);
		public Vector3 Deaths = new Vector3(0.66f, 0.54f, 20.0f);
		public Vector3 Points = new Vector3(0.74f, 0.54f, 20.0f);
	}
	public class FourthPlacePoints
	{
		public Vector3 Title = new Vector3(-5.7f, -1.44f, 20.0f);
		public Vector3 Kills = new Vector3(0.576f, 0.425f, 20.0f);
		public Vector3 Deaths = new Vector3(0.66f, 0.425f, 20.0f);
		public Vector3 Points = new Vector3(0.74f, 0.425f, 20.0f);
	}

	// These are the vectors that get assigned to the characters.
	private FirstPlacePoints Points1 = new FirstPlacePoints();
	/// <summary>
	/// There is one instance per row. The PxPointsSetup methods choose among Points1-4 by the rank
	/// passed in.
	/// </summary>
	private SecondPlacePoints Points2 = new SecondPlacePoints();
	private ThirdPlacePoints Points3 = new ThirdPlacePoints();
	private FourthPlacePoints Points4 = new FourthPlacePoints();

	// Offscreen is where the player places are supposed to dissapear. 
	// The points realted to those will disable.
	private Vector3 OffScreen = new Vector3(100, 100, 1000);
	#endregion

	[System.NonSerializedAttribute]
	public GameObject EndGameScreen;

	void Start()
	{
		#region GText Set-up.
		// This is to populate the GTextArray with the
		// Correct guitexts.
		GTextArray = new GUIText[12];
		// Index i holds GText(i+1), so index 0-3 is kills, 4-7 is deaths and 8-11 is rounds won.
		// SetUpConfirmQuit and BackToMenu loop over this array without null checks, so all twelve
		// texts must be assigned in the Inspector.
		GTextArray[0] = GuiTexts.GText1;
		GTextArray[1] = GuiTexts.GText2;
		GTextArray[2] = GuiTexts.GText3;
		GTextArray[3] = GuiTexts.GText4;
		GTextArray[4] = GuiTexts.GText5;
		GTextArray[5] = GuiTexts.GText6;
		GTextArray[6] = GuiTexts.GText7;
		GTextArray[7] = GuiTexts.GText8;
		GTextArray[8] = GuiTexts.GText9;
		GTextArray[9] = GuiTexts.GText10;
		GTextArray[10] = GuiTexts.GText11;
		GTextArray[11] = GuiTexts.GText12;
		#endregion

		// Will Draw the required Numbers from the PersistentScript.
		if(GameObject.Find("EndOfGameObject") != null)
		{
		// When no EndOfGameObject exists, nothing is copied and no layout runs. The stats then
		// stay at their Inspector values, and the place sprites are never cached.
		GameObject EndOfGameObject = GameObject.Find("EndOfGameObject");
		PersistentScript cs = EndOfGameObject.GetComponent<PersistentScript>();

		player1TotalKills = cs.player1TotalKills;
		player2TotalKills = cs.player2TotalKills;
		player3TotalKills = cs.player3TotalKills;
		player4TotalKills = cs.player4TotalKills; 

		player1TotalDeaths = cs.player1TotalDeaths;
		player2TotalDeaths = cs.player2TotalDeaths;
		player3TotalDeaths = cs.player3TotalDeaths;
		player4TotalDeaths = cs.player4TotalDeaths;

		player1RoundsWon = cs.player1RoundsWon;
		player2RoundsWon = cs.player2RoundsWon;
		player3RoundsWon = cs.player3RoundsWon;
		player4RoundsWon = cs.player4RoundsWon;

		player1Pos = cs.player1Place;
		player2Pos = cs.player2Place;
		player3Pos = cs.player3Place;
		player4Pos = cs.player4Place;

		P1Playing = cs.P1Playing;
		P2Playing = cs.P2Playing;
		P3Playing = cs.P3Playing;
		P4Playing = cs.P4Playing;
		// This must follow the copying, because the ranking and text values are built from the
		// fields just filled.
		SetUpPoints();

		// We want to save the Place sprites as seperate places, as we cannot find them later on.
		Places.FirstPlace = Places.First.GetComponent<SpriteRenderer>().sprite;
		Places.SecondPlace = Places.Second.GetComponent<SpriteRenderer>().sprite;
		Places.ThirdPlace = Places.Third.GetComponent<SpriteRenderer>().sprite;
		Places.FourthPlace = Places.Fourth.GetComponent<SpriteRenderer>().sprite;
		}
	}

	/// <summary>
	/// Runs once per frame. Up and Down do the same thing: each toggles between Play and Exit, or
	/// between Yes and No, because there are only two options on each screen.
	/// </summary>
	void Update()
	{
		UpdateGUITextFontSize();

		// The stick counts as pushed only beyond 0.19, which is slightly wider than the 0.18 dead
		// zone used to release the lock further down.
		if(Input.GetAxis("Vertical1") > 0.19 || Input.GetButtonDown("Up"))
		{
			// The ButtonHasChanged check in each branch stops the next branch from undoing this
			// one in the same frame. Without it, "Play" would become "Exit" and then immediately
			// "Play" again.
			if(CurrentSelectedOption == "Play" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "Exit";
				ButtonHasChanged = true;
				PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySprite;
				ExitButton.GetComponent<SpriteRenderer>().sprite = ExitSelectedSprite;
			}
			if(CurrentSelectedOption == "Exit" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "Play";
				ButtonHasChanged = true;
				PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySelectedSprite;
				ExitButton.GetComponent<SpriteRenderer>().sprite = ExitSprite;
			}
			if(CurrentSelectedOption == "No" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "Yes";
				ButtonHasChanged = true;
				YesButton.GetComponent<SpriteRenderer>().sprite = YesSelectedSprite;
				NoButton.GetComponent<SpriteRenderer>().sprite = NoSprite;
			}
			if(CurrentSelectedOption == "Yes" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "No";
				ButtonHasChanged = true;
				YesButton.GetComponent<SpriteRenderer>().sprite = YesSprite;
				NoButton.GetComponent<SpriteRenderer>().sprite = NoSelectedSprite;
			}
		}
		if(Input.GetAxis("Vertical1") < -0.19 || Input.GetButtonDown("Down"))
		{
			if(CurrentSelectedOption == "Play" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "Exit";
				ButtonHasChanged = true;
				PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySprite;
				ExitButton.GetComponent<SpriteRenderer>().sprite = ExitSelectedSprite;
			}
			if(CurrentSelectedOption == "Exit" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "Play";
				ButtonHasChanged = true;
				PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySelectedSprite;
				ExitButton.GetComponent<SpriteRenderer>().sprite = ExitSprite;
			}
			if(CurrentSelectedOption == "No" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "Yes";
				ButtonHasChanged = true;
				YesButton.GetComponent<SpriteRenderer>().sprite = YesSelectedSprite;
				NoButton.GetComponent<SpriteRenderer>().sprite = NoSprite;
			}
			if(CurrentSelectedOption == "Yes" && !ButtonHasChanged)
			{
				CurrentSelectedOption = "No";
				ButtonHasChanged = true;
				YesButton.GetComponent<SpriteRenderer>().sprite = YesSprite;
				NoButton.GetComponent<SpriteRenderer>().sprite = NoSelectedSprite;
			}
		}
		// The lock is released only while the stick rests inside ±0.18. A held stick therefore
		// moves the selection once, not every frame. A press of Up or Down with the stick idle
		// sets the lock and releases it in the same frame, so each press moves the selection.
		if(Input.GetAxis("Vertical1") < 0.18 && Input.GetAxis("Vertical1") > -0.18)
		{
			ButtonHasChanged = false;
		}
		// If the A1 button is pressed in the same frame as a move, it acts on the option just
		// selected.
		if(Input.GetButtonDown("A1"))
		{
			if(CurrentSelectedOption == "Play")
			{
				// Play returns to the MainMenu scene. The results are not reset here, because they
				// live in PersistentScript.
				Application.LoadLevel("MainMenu");
			}
			else if (CurrentSelectedOption == "Exit")
			{
				// We load the yes/no screen
				SetUpConfirmQuit();
			}
			else if (CurrentSelectedOption == "Yes")
			{
				// Application.Quit has no effect in the editor, only in a built player.
				Application.Quit();
			}
			else if (CurrentSelectedOption == "No")
			{
				// We go back to the main menu
				BackToMenu();
			}
		}
		// Only using this because we omitted test level.
		if(Input.GetKeyDown(KeyCode.N))
		{
			// Runs the whole layout again from the current fields. Stats already set to -1 stay at
			// -1, and ranks are recomputed.
			SetUpPoints();
		}
	}

	/// <summary>
	/// Font size is an integer fraction of screen height: height*2/50, which truncates, so 1080
	/// gives 2160/50 = 43 and 720 gives 28. Each text is null-checked through Unity's
	/// object-to-bool conversion, so unassigned slots are skipped.
	/// </summary>
	void UpdateGUITextFontSize()
	{
		if(GuiTexts.GText1)
		{
			GuiTexts.GText1.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText2)
		{
			GuiTexts.GText2.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText3)
		{
			GuiTexts.GText3.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText4)
		{
			GuiTexts.GText4.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText5)
		{
			GuiTexts.GText5.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText6)
		{
			GuiTexts.GText6.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText7)
		{
			GuiTexts.GText7.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText8)
		{
			GuiTexts.GText8.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText9)
		{
			GuiTexts.GText9.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText10)
		{
			GuiTexts.GText10.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText11)
		{
			GuiTexts.GText11.fontSize = Screen.height*2/50;
		}
		if(GuiTexts.GText12)
		{
			GuiTexts.GText12.fontSize = Screen.height*2/50;
		}
	}

	/// <summary>
	/// Active players have their three numbers written into their kills, deaths and rounds texts.
	/// For an absent player the texts are left untouched and all three stats become -1. SetUpPoints
	/// calls this before FinalScoreSort so the sort sees those -1 values.
	/// </summary>
	void AssignNumbersToText()
	{
		//Number1
		if(P1Playing)
		{
			GuiTexts.GText1.text = player1TotalKills.ToString();
			GuiTexts.GText5.text = player1TotalDeaths.ToString();
			GuiTexts.GText9.text = player1RoundsWon.ToString();
		}
		else
		{
			player1TotalKills = -1;
			player1TotalDeaths = -1;
			player1RoundsWon = -1;
		}

		//Number2
		if(P2Playing)
		{
			GuiTexts.GText2.text = player2TotalKills.ToString();
			GuiTexts.GText6.text = player2TotalDeaths.ToString();
			GuiTexts.GText10.text = player2RoundsWon.ToString();
		}
		else
		{
			player2TotalKills = -1;
			player2TotalDeaths = -1;
			player2RoundsWon = -1;
		}

		//Number3
		if(P3Playing)
		{
			GuiTexts.GText3.text = player3TotalKills.ToString();
			GuiTexts.GText7.text = player3TotalDeaths.ToString();
			GuiTexts.GText11.text = player3RoundsWon.ToString();
		}
		else
		{
			player3TotalKills = -1;
			player3TotalDeaths = -1;
			player3RoundsWon = -1;
		}

		//Number4
		if(P4Playing)
		{
			GuiTexts.GText4.text = player4TotalKills.ToString();
			GuiTexts.GText8.text = player4TotalDeaths.ToString();
			GuiTexts.GText12.text = player4RoundsWon.ToString();
		}
		else
		{
			player4TotalKills = -1;
			player4TotalDeaths = -1;
			player4RoundsWon = -1;
		}
	}

	/// <summary>
	/// Switches to the quit prompt. It hides every score text, the four player sprites and the
	/// background, shows Yes and No, and hides Play and Exit. The Play sprite is set to selected so
	/// the menu looks right when BackToMenu shows it again. The place sprites in Places are not
	/// touched here.
	/// </summary>
	void SetUpConfirmQuit()
	{
		//To mass-apply
		for(int i = 0; i < GTextArray.Length; i++)
		{
			GTextArray[i].enabled = false;
		}
		P1.GetComponent<SpriteRenderer>().enabled = false;
		P2.GetComponent<SpriteRenderer>().enabled = false;
		P3.GetComponent<SpriteRenderer>().enabled = false;
		P4.GetComponent<SpriteRenderer>().enabled = false;
		BackScreen.GetComponent<SpriteRenderer>().enabled = false;

		//Specific Things
		YesButton.GetComponent<SpriteRenderer>().enabled = true;
		NoButton.GetComponent<SpriteRenderer>().enabled = true;

		PlayButton.GetComponent<SpriteRenderer>().enabled = false;
		PlayButton.GetComponent<SpriteRenderer>().sprite =  PlaySelectedSprite;
		ExitButton.GetComponent<SpriteRenderer>().enabled = false;
		ExitButton.GetComponent<SpriteRenderer>().sprite = ExitSprite;

		// This snaps the current selected control to No
		CurrentSelectedOption = "No";

	}

	/// <summary>
	/// Restores the results screen shown before SetUpConfirmQuit. Because of the slot layout, i % 4
	/// gives the player index: i = 9 gives 1, so GText10 (player 2's rounds) follows P2Playing. All
	/// four player sprites are re-enabled, but absent players were moved to OffScreen by their
	/// HideP method, so they are not seen.
	/// </summary>
	void BackToMenu()
	{
		// Back to normal
		// To mass-apply: texts 1-4, 5-8 and 9-12 each run players 1 to 4, and absent players'
		// texts, hidden by HideP1-4, stay hidden
		bool[] playing = { P1Playing, P2Playing, P3Playing, P4Playing };
		for(int i = 0; i < GTextArray.Length; i++)
		{
			GTextArray[i].enabled = playing[i % 4];
		}
		P1.GetComponent<SpriteRenderer>().enabled = true;
		P2.GetComponent<SpriteRenderer>().enabled = true;
		P3.GetComponent<SpriteRenderer>().enabled = true;
		P4.GetComponent<SpriteRenderer>().enabled = true;
		BackScreen.GetComponent<SpriteRenderer>().enabled = true;

		//Specific Things
		YesButton.GetComponent<SpriteRenderer>().enabled = false;
		NoButton.GetComponent<SpriteRenderer>().enabled = false;

		PlayButton.GetComponent<SpriteRenderer>().enabled = true;
		ExitButton.GetComponent<SpriteRenderer>().enabled = true;

		// This snaps the current selected control to Play
		CurrentSelectedOption = "Play";
	}

	/// <summary>
	/// Order matters here. AssignNumbersToText marks absent players with -1, FinalScoreSort ranks
	/// on those values, and then each player is placed at its rank or hidden. Absent players always
	/// get ranks after the active ones, so the active players fill rows 1 to N.
	/// </summary>
	void SetUpPoints()
	{
		AssignNumbersToText();
		FinalScoreSort();

		#region Player1
		if(P1Playing)
		{
			P1PointsSetup(player1Pos);
		}
		else
		{
			HideP1();
		}
		#endregion

		#region Player2
		if(P2Playing)
		{
			P2PointsSetup(player2Pos);
		}
		else
		{
			HideP2();
		}
		#endregion
		
		#region Player3
		if(P3Playing)
		{
			P3PointsSetup(player3Pos);
		}
		else
		{
			HideP3();
		}
		#endregion

		#region Player4
		if(P4Playing)
		{
			P4PointsSetup(player4Pos);
		}
		else
		{
			HideP4();
		}
		#endregion

		// This local count is used only to hide place sprites here. With 2 players, third and
		// fourth are hidden; with 3, fourth is hidden; with 1 or 4, nothing is hidden. The field
		// of the same name is not written.
		int ActivePlayers = 0;
		if(P1Playing)
		{
			ActivePlayers += 1;
		}
		if(P2Playing)
		{
			ActivePlayers += 1;
		}
		if(P3Playing)
		{
			ActivePlayers += 1;
		}
		if(P4Playing)
		{
			ActivePlayers += 1;
		}

		if(ActivePlayers == 2)
		{
			Places.Third.GetComponent<SpriteRenderer>().enabled = false;
			Places.Fourth.GetComponent<SpriteRenderer>().enabled = false;
		}
		else if(ActivePlayers == 3)
		{
			Places.Fourth.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	#region Points Setup
	/// <summary>
	/// Moves player 1's sprite and its three texts (GText1, 5 and 9) into the row for the given
	/// rank. A rank outside 1-4 matches no case and leaves everything where it was.
	/// P2-P4PointsSetup do the same with their own sprite and texts.
	/// </summary>
	void P1PointsSetup(int place)
	{
		switch(place)
		{
			case 1:
			P1.transform.position = Points1.Title;
			GuiTexts.GText1.transform.position = Points1.Kills;
			GuiTexts.GText5.transform.position = Points1.Deaths;
			GuiTexts.GText9.transform.position = Points1.Points;
			break;
			
			case 2:
			P1.transform.position = Points2.Title;
			GuiTexts.GText1.transform.position = Points2.Kills;
			GuiTexts.GText5.transform.position = Points2.Deaths;
			GuiTexts.GText9.transform.position = Points2.Points;
			break;
			
			case 3:
			P1.transform.position = Points3.Title;
			GuiTexts.GText1.transform.position = Points3.Kills;
			GuiTexts.GText5.transform.position = Points3.Deaths;
			GuiTexts.GText9.transform.position = Points3.Points;
			break;
			
			case 4:
			P1.transform.position = Points4.Title;
			GuiTexts.GText1.transform.position = Points4.Kills;
			GuiTexts.GText5.transform.position = Points4.Deaths;
			GuiTexts.GText9.transform.position = Points4.Points;
			break;
		}
	}
	/// <summary>
	/// An absent player's sprite is moved to OffScreen rather than disabled, so BackToMenu can
	/// re-enable every renderer freely. Its three texts are disabled, and BackToMenu keeps them off
	/// through the playing flags.
	/// </summary>
	void HideP1()
	{
		P1.transform.position = OffScreen;
		GuiTexts.GText1.guiText.enabled = false;
		GuiTexts.GText5.guiText.enabled = false;
		GuiTexts.GText9.guiText.enabled = false;
	}
	void P2PointsSetup(int place)
	{
		switch(place)
		{
			case 1:
			P2.transform.position = Points1.Title;
			GuiTexts.GText2.transform.position = Points1.Kills;
			GuiTexts.GText6.transform.position = Points1.Deaths;
			GuiTexts.GText10.transform.position = Points1.Points;
			break;
			
			case 2:
			P2.transform.position = Points2.Title;
			GuiTexts.GText2.transform.position = Points2.Kills;
			GuiTexts.GText6.transform.position = Points2.Deaths;
			GuiTexts.GText10.transform.position = Points2.Points;
			break;
			
			case 3:
			P2.transform.position = Points3.Title;
			GuiTexts.GText2.transform.position = Points3.Kills;
			GuiTexts.GText6.transform.position = Points3.Deaths;
			GuiTexts.GText10.transform.position = Points3.Points;
			break;
			
			case 4:
			P2.transform.position = Points4.Title;
			GuiTexts.GText2.transform.position = Points4.Kills;
			GuiTexts.GText6.transform.position = Points4.Deaths;
			GuiTexts.GText10.transform.position = Points4.Points;
			break;
		}
	}
	void HideP2()
	{
		P2.transform.position = OffScreen;
		GuiTexts.GText2.guiText.enabled = false;
		GuiTexts.GText6.guiText.enabled = false;
		GuiTexts.GText10.guiText.enabled = false;
	}
	void P3PointsSetup(int place)
	{
		switch(place)
		{
			case 1:
			P3.transform.position = Points1.Title;
			GuiTexts.GText3.transform.position = Points1.Kills;
			GuiTexts.GText7.transform.position = Points1.Deaths;
			GuiTexts.GText11.transform.position = Points1.Points;
			break;
			
			case 2:
			P3.transform.position = Points2.Title;
			GuiTexts.GText3.transform.position = Points2.Kills;
			GuiTexts.GText7.transform.position = Points2.Deaths;
			GuiTexts.GText11.transform.position = Points2.Points;
			break;
			
			case 3:
			P3.transform.position = Points3.Title;
			GuiTexts.GText3.transform.position = Points3.Kills;
			GuiTexts.GText7.transform.position = Points3.Deaths;
			GuiTexts.GText11.transform.position = Points3.Points;
			break;
			
			case 4:
			P3.transform.position = Points4.Title;
			GuiTexts.GText3.transform.position = Points4.Kills;
			GuiTexts.GText7.transform.position = Points4.Deaths;
			GuiTexts.GText11.transform.position = Points4.Points;
			break;
		}
	}
	void HideP3()
	{
		P3.transform.position = OffScreen;
		GuiTexts.GText3.guiText.enabled = false;
		GuiTexts.GText7.guiText.enabled = false;
		GuiTexts.GText11.guiText.enabled = false;
	}
	void P4PointsSetup(int place)
	{
		switch(place)
		{
			case 1:
			P4.transform.position = Points1.Title;
			GuiTexts.GText4.transform.position = Points1.Kills;
			GuiTexts.GText8.transform.position = Points1.Deaths;
			GuiTexts.GText12.transform.position = Points1.Points;
			break;
			
			case 2:
			P4.transform.position = Points2.Title;
			GuiTexts.GText4.transform.position = Points2.Kills;
			GuiTexts.GText8.transform.position = Points2.Deaths;
			GuiTexts.GText12.transform.position = Points2.Points;
			break;
			
			case 3:
			P4.transform.position = Points3.Title;
			GuiTexts.GText4.transform.position = Points3.Kills;
			GuiTexts.GText8.transform.position = Points3.Deaths;
			GuiTexts.GText12.transform.position = Points3.Points;
			break;
			
			case 4:
			P4.transform.position = Points4.Title;
			GuiTexts.GText4.transform.position = Points4.Kills;
			GuiTexts.GText8.transform.position = Points4.Deaths;
			GuiTexts.GText12.transform.position = Points4.Points;
			break;
		}
	}
	void HideP4()
	{
		P4.transform.position = OffScreen;
		GuiTexts.GText4.guiText.enabled = false;
		GuiTexts.GText8.guiText.enabled = false;
		GuiTexts.GText12.guiText.enabled = false;
	}
	#endregion

	/// <summary>
	/// Ranks the four players and writes ranks 1-4 into player1Pos to player4Pos. SortPoints first
	/// orders them by rounds won. Then bubble passes over adjacent pairs reorder only pairs with
	/// equal rounds: more kills goes first, and on equal kills fewer deaths goes first. For
	/// example, with rounds P1=2, P2=3, P3=2 and P4=-1, SortPoints gives P2, P1, P3, P4. If P3 has
	/// 5 kills and P1 has 4, the pair swaps to P2, P3, P1, P4, so P2 gets 1, P3 gets 2, P1 gets 3
	/// and P4 gets 4.
	/// </summary>
	void FinalScoreSort()
	{
		List<KeyValuePair<int,string>> Places = new List<KeyValuePair<int,string>>();
		Places.Add(new KeyValuePair<int, string>(player1RoundsWon, "Player1"));
		Places.Add(new KeyValuePair<int, string>(player2RoundsWon, "Player2"));
		Places.Add(new KeyValuePair<int, string>(player3RoundsWon, "Player3"));
		Places.Add(new KeyValuePair<int, string>(player4RoundsWon, "Player4"));

		Places = SortPoints(Places);

		int a = 0;
		int b = 1;
		// Four passes over the three adjacent pairs are enough to settle four entries. The loop
		// stops early after any pass with no swap. Two absent players tie on -1 everywhere, so
		// they never swap.
		for(int i = 0; i < 4; i++)
		{
			bool WasSwapped = false;
			for(int j = 0; j < 3; j ++)
			{
				if(Places[a].Key == Places [b].Key)
				{
					int kills1 = GetKills(Places[a].Value);
					int kills2 = GetKills(Places[b].Value);
					if(kills1 < kills2)
					{
						Places = SwapPlaces(Places, a, b);
						WasSwapped = true;
					}
					else if (kills1 == kills2)
					{
						int deaths1 = GetDeaths(Places[a].Value);
						int deaths2 = GetDeaths(Places[b].Value);
						if(deaths1 > deaths2)
						{	
							Places = SwapPlaces(Places, a, b);
							WasSwapped = true;
						}
					}
				}
				// This will check all of the Places in the List to make
				// sure they are traiding. Keep in mind the one up top doesn't have to check.
				a += 1;
				b += 1;
			}
			a = 0;
			b = 1;
			if(!WasSwapped) 
			{
				break;
			}
		}
		// i runs from 1 to 4, so list index i-1 maps to rank i: the first entry gets 1st place.
		for(int i = 1; i < 5; i++)
		{
			if(Places[i-1].Value == "Player1")
			{
				player1Pos = i;
			}
			if(Places[i-1].Value == "Player2")
			{
				player2Pos = i;
			}
			if(Places[i-1].Value == "Player3")
			{
				player3Pos = i;
			}
			if(Places[i-1].Value == "Player4")
			{
				player4Pos = i;
			}
		}
	}
	/// <summary>
	/// Maps the name tags used in the sort lists back to the kill fields. Any other string returns
	/// -1. GetDeaths works the same way for deaths.
	/// </summary>
	int GetKills(string name)
	{
		if(name == "Player1")
		{
			return player1TotalKills;
		}
		if(name == "Player2")
		{
			return player2TotalKills;
		}
		if(name == "Player3")
		{
			return player3TotalKills;
		}
		if(name == "Player4")
		{
			return player4TotalKills;
		}
		return -1;
	}
	int GetDeaths(string name)
	{
		if(name == "Player1")
		{
			return player1TotalDeaths;
		}
		if(name == "Player2")
		{
			return player2TotalDeaths;
		}
		if(name == "Player3")
		{
			return player3TotalDeaths;
		}
		if(name == "Player4")
		{
			return player4TotalDeaths;
		}
		return -1;
	}
	/// <summary>
	/// Swaps the two entries in place and returns the same list. The caller's reassignment
	/// therefore changes nothing but keeps the call shape used elsewhere.
	/// </summary>
	List<KeyValuePair<int,string>> SwapPlaces(List<KeyValuePair<int,string>> Places, int a, int b)
	{
		KeyValuePair<int,string> AOne = Places[a];
		Places[a] = Places[b];
		Places[b] = AOne;
		return Places;
	}
	/// <summary>
	/// A selection sort, from highest key to lowest, into a new list. Each of the four rounds scans
	/// for the largest key among players not yet taken. Because the comparison is a strict &gt;, a
	/// tie goes to the player that appears first in the list; FinalScoreSort builds that list as
	/// Player1 to Player4, so on equal rounds Player1 comes before Player2. The start value -10
	/// lets the -1 keys of absent players still be picked.
	/// </summary>
	public List<KeyValuePair<int,string>> SortPoints (List<KeyValuePair<int,string>> Places) 
	{
		int currentMaxValue = -10;
		int currentMaxPlayer = 0;
		bool WasP1 = false;
		bool WasP2 = false;
		bool WasP3 = false;
		bool WasP4 = false;
		List<KeyValuePair<int,string>> NewKeyList = new List<KeyValuePair<int,string>>();
		
		KeyValuePair<int, string> c = new KeyValuePair<int, string>();
		
		for(int i = 0; i < 4; i++) 
		{
			foreach (KeyValuePair<int, string> player in Places)
			{
				if (player.Value == "Player1" && !WasP1 && player.Key > currentMaxValue)
				{
					currentMaxValue  = player.Key;
					currentMaxPlayer = 1;
					c = player;
				}
				if (player.Value == "Player2" && !WasP2 && player.Key > currentMaxValue) 
				{
					currentMaxValue = player.Key;
					currentMaxPlayer = 2;
					c = player;
				}
				if (player.Value == "Player3" && !WasP3 && player.Key > currentMaxValue) 
				{
					currentMaxValue = player.Key;
					currentMaxPlayer = 3;
					c = player;
				}
				if (player.Value == "Player4" && !WasP4 && player.Key > currentMaxValue) 
				{
					currentMaxValue  = player.Key;
					currentMaxPlayer = 4;
					c = player;
				}
			}
			
			// The chosen player is marked as taken so later rounds skip it. The running maximum is
			// reset to -10 for the next round.
			if (currentMaxPlayer == 1)
			{
				NewKeyList.Add(c);
				WasP1 = true;
			}
			else if (currentMaxPlayer == 2)
			{
				NewKeyList.Add(c);
				WasP2 = true;
			}
			else if (currentMaxPlayer == 3)
			{
				NewKeyList.Add(c);
				WasP3 = true;
			}
			else if (currentMaxPlayer == 4)
			{
				NewKeyList.Add(c);
				WasP4 = true;
			}
			currentMaxValue = -10;
		}
		
		return NewKeyList;
	}
}
