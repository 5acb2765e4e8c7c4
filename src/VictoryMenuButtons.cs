/*
 * Drives a two-screen menu from four players' controllers: a main screen with MainMenu and
 * QuitGame, and a quit confirmation with Yes and No. Update ignores input until something outside
 * calls SetUpMenu. After that, each frame JoystickInput turns each player's horizontal axes into
 * one-shot Left or Right flags. Update then moves the highlight by changing CurrentButton and acts
 * on an A press. Every change to CurrentButton is bracketed by UnSelectButton and SelectButton, so
 * the old button's sprite is reset before the new one is highlighted.
 */
using UnityEngine;

public class VictoryMenuButtons : MonoBehaviour 
{
	/// <summary>
	/// One-shot direction requests per player, set by JoystickInput and cleared in Update once
	/// consumed.
	/// </summary>
	private bool P1Left;
	private bool P1Right;
	private bool P2Left;
	private bool P2Right;
	private bool P3Left;
	private bool P3Right;
	private bool P4Left;
	private bool P4Right;

	/// <summary>
	/// Per-player gate: true while that player may fire a new direction, false after one fires
	/// until every axis they read is back inside ±0.18.
	/// </summary>
	private bool P1AcptInput = true;
	private bool P2AcptInput = true;
	private bool P3AcptInput = true;
	private bool P4AcptInput = true;

	/// <summary>
	/// Highlighted button: 1 MainMenu and 2 QuitGame on the main screen, 3 No and 4 Yes on the
	/// confirmation screen; navigation never crosses between the two pairs.
	/// </summary>
	private int CurrentButton = 1;

	/// <summary>
	/// False until SetUpMenu runs, so Update does nothing before then.
	/// </summary>
	private bool MenuSetUp;

	[System.Serializable]
	public class Objects
	{
		public GameObject AreYouSure;
		public GameObject Yes;
		public GameObject No;
		public GameObject MainMenu;
		public GameObject QuitGame;
	}
	public Objects Objs = new Objects();

	[System.Serializable]
	public class Sprites
	{
		public Sprite YesSelected;
		public Sprite YesNotSelected;
		public Sprite NoSelected;
		public Sprite NoNotSelected;
		public Sprite MainMenuSelected;
		public Sprite MainMenuNotSelected;
		public Sprite QuitGameSelected;
		public Sprite QuitGameNotSelected;
	}
	public Sprites Images = new Sprites();

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!MenuSetUp)
		{
			return;
		}

		JoystickInput();

		// Right wins if both directions are pending; Left flags set in the same frame are left set
		// and handled on a later frame.
		if(P1Right || P2Right || P3Right || P4Right)
		{
			P1Right = P2Right = P3Right = P4Right = false;

			// Right moves 1 to 2 and 4 to 3; at 2 or 3 it does nothing, so the highlight does not
			// wrap.
			if(CurrentButton == 1)
			{
				UnSelectButton();
				CurrentButton = 2;
				SelectButton();
			}
			else if(CurrentButton == 2)
			{

			}
			else if(CurrentButton == 3)
			{
				
			}
			else if(CurrentButton == 4)
			{
				UnSelectButton();
				CurrentButton = 3;
				SelectButton();
			}
			
		}
		
		else if(P1Left || P2Left || P3Left || P4Left)
		{
			P1Left = P2Left = P3Left = P4Left = false;
			
			// Left mirrors Right: 2 goes to 1 and 3 goes to 4.
			if(CurrentButton == 1)
			{

			}
			else if(CurrentButton == 2)
			{
				UnSelectButton();
				CurrentButton = 1;
				SelectButton();
			}
			else if(CurrentButton == 3)
			{
				UnSelectButton();
				CurrentButton = 4;
				SelectButton();
			}
			else if(CurrentButton == 4)
			{
				
			}
			
		}
		
		// Runs after navigation in the same frame, so an A press acts on the button just moved to.
		if(Input.GetButtonDown("A1") || Input.GetButtonDown("A2") || Input.GetButtonDown("A3") || Input.GetButtonDown("A4"))
		{
			if(CurrentButton == 1)
			{
				Application.LoadLevel("MainMenu");
			}
			else if(CurrentButton == 2)
			{
				// Opens the confirmation with No highlighted.
				SetUpConfirmationQuit();
			}
			else if(CurrentButton == 3)
			{
				SetUpMenu();
			}
			else if(CurrentButton == 4)
			{
				Application.Quit();
			}
		}
	}
	/// <summary>
	/// Restores the not-selected sprite of the button CurrentButton names, so call it before
	/// changing CurrentButton; values outside 1 to 4 change nothing.
	/// </summary>
	void UnSelectButton()
	{
		if(CurrentButton == 1)
		{
			Objs.MainMenu.GetComponent<SpriteRenderer>().sprite = Images.MainMenuNotSelected;
		}

		if(CurrentButton == 2)
		{
			Objs.QuitGame.GetComponent<SpriteRenderer>().sprite = Images.QuitGameNotSelected;
		}

		if(CurrentButton == 3)
		{
			Objs.No.GetComponent<SpriteRenderer>().sprite = Images.NoNotSelected;
		}
		
		if(CurrentButton == 4)
		{
			Objs.Yes.GetComponent<SpriteRenderer>().sprite = Images.YesNotSelected;
		}
	}
	void SelectButton()
	{
		if(CurrentButton == 1)
		{
			Objs.MainMenu.GetComponent<SpriteRenderer>().sprite = Images.MainMenuSelected;
		}
		
		if(CurrentButton == 2)
		{
			Objs.QuitGame.GetComponent<SpriteRenderer>().sprite = Images.QuitGameSelected;
		}
		
		if(CurrentButton == 3)
		{
			Objs.No.GetComponent<SpriteRenderer>().sprite = Images.NoSelected;
		}
		
		if(CurrentButton == 4)
		{
			Objs.Yes.GetComponent<SpriteRenderer>().sprite = Images.YesSelected;
		}
	}
	/// <summary>
	/// Enables input and shows the main screen; it unselects whatever was current, possibly a
	/// now-hidden Yes or No, then highlights MainMenu.
	/// </summary>
	public void SetUpMenu()
	{
		MenuSetUp = true;

		Objs.MainMenu.SetActive(true);
		Objs.QuitGame.SetActive(true);
		Objs.AreYouSure.SetActive(false);
		Objs.Yes.SetActive(false);
		Objs.No.SetActive(false);

		UnSelectButton();
		CurrentButton = 1;
		SelectButton();
	}
	void SetUpConfirmationQuit()
	{
		Objs.MainMenu.SetActive(false);
		Objs.QuitGame.SetActive(false);
		Objs.AreYouSure.SetActive(true);
		Objs.Yes.SetActive(true);
		Objs.No.SetActive(true);
		
		UnSelectButton();
		CurrentButton = 3;
		SelectButton();
	}
	/// <summary>
	/// A direction fires when an axis goes beyond 0.19, and the gate reopens only once the axis is
	/// inside 0.18, so a stick resting near the threshold does not repeat. HorizontalS is read for
	/// all four players, so moving it sets every open player's flag at once.
	/// </summary>
	void JoystickInput()
	{
		//Joystick Input
		if(P1AcptInput)
		{
			// Player 1 uses separate ifs, so one frame can set both Left and Right; the Right and
			// Left buttons also count.
			if(Input.GetAxis ("Horizontal1") > .19 || Input.GetButtonDown("Right"))
			{
				P1Right = true;
				P1AcptInput = false;
			}
			if(Input.GetAxis ("Horizontal1") < -.19 || Input.GetButtonDown("Left"))
			{
				P1Left = true;
				P1AcptInput = false;
			}
			if(Input.GetAxis ("HorizontalS") < -.19)
			{
				P1Left = true;
				P1AcptInput = false;
			}
			if(Input.GetAxis ("HorizontalS") >  .19)
			{
				P1Right = true;
				P1AcptInput = false;
			}
			if(Input.GetAxis ("Horizontal2.1") < -.19)
			{
				P1Left = true;
				P1AcptInput = false;
			}
			if(Input.GetAxis ("Horizontal2.1") >  .19)
			{
				P1Right = true;
				P1AcptInput = false;
			}
		}
		else if(Input.GetAxis("Horizontal1") < .18 && Input.GetAxis("Horizontal1") > -.18 && Input.GetAxis("HorizontalS") < .18 && Input.GetAxis("HorizontalS") > -.18 && Input.GetAxis ("Horizontal2.1") < .18 && Input.GetAxis ("Horizontal2.1") >  -.18)
		{	
			// Reopens only when all three of player 1's axes are near centre.
			P1AcptInput = true;
		}
		
		if(P2AcptInput)
		{
			// Players 2 to 4 use else-if chains, so at most one direction fires per frame, and the
			// player's own axis is checked first.
			if(Input.GetAxis("Horizontal2") > .19)
			{
				P2Right = true;
				P2AcptInput = false;
			}
			else if(Input.GetAxis("Horizontal2") < -.19)
			{
				P2Left = true;
				P2AcptInput = false;
			}
			//Solo Joystick splits input between players
			else if(Input.GetAxis ("HorizontalS") < -.19)
			{
				P2Left = true;
				P2AcptInput = false;
			}
			else if(Input.GetAxis ("HorizontalS") >  .19)
			{
				P2Right = true;
				P2AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal2.2") < -.19)
			{
				P2Left = true;
				P2AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal2.2") >  .19)
			{
				P2Right = true;
				P2AcptInput = false;
			}
		}
		else if(Input.GetAxis("Horizontal2") < .18 && Input.GetAxis("Horizontal2") > -.18 && Input.GetAxis("HorizontalS") < .18 && Input.GetAxis("HorizontalS") > -.18 && Input.GetAxis ("Horizontal2.2") < .18 && Input.GetAxis ("Horizontal2.2") >  -.18)
		{
			P2AcptInput = true;
		}
		
		if(P3AcptInput)
		{
			if(Input.GetAxis ("Horizontal3") > .19)
			{
				P3Right = true;
				P3AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal3") < -.19)
			{
				P3Left = true;
				P3AcptInput = false;
			}
			else if(Input.GetAxis ("HorizontalS") < -.19)
			{
				P3Left = true;
				P3AcptInput = false;
			}
			else if(Input.GetAxis ("HorizontalS") >  .19)
			{
				P3Right = true;
				P3AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal2.3") < -.19)
			{
				P3Left = true;
				P3AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal2.3") >  .19)
			{
				P3Right = true;
				P3AcptInput = false;
			}
		}
		else if(Input.GetAxis("Horizontal3") < .18 && Input.GetAxis("Horizontal3") > -.18 && Input.GetAxis("HorizontalS") < .18 && Input.GetAxis("HorizontalS") > -.18 && Input.GetAxis ("Horizontal2.3") < .18 && Input.GetAxis ("Horizontal2.3") >  -.18)
		{
			P3AcptInput = true;
		}
		
		if(P4AcptInput)
		{
			if(Input.GetAxis ("Horizontal4") > .19)
			{
				P4Right = true;
				P4AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal4") < -.19)
			{
				P4Left = true;
				P4AcptInput = false;
			}
			else if(Input.GetAxis ("HorizontalS") < -.19)
			{
				P4Left = true;
				P4AcptInput = false;
			}
			else if(Input.GetAxis ("HorizontalS") >  .19)
			{
				P4Right = true;
				P4AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal2.4") < -.19)
			{
				P4Left = true;
				P4AcptInput = false;
			}
			else if(Input.GetAxis ("Horizontal2.4") >  .19)
			{
				P4Right = true;
				P4AcptInput = false;
			}
		}
		else if(Input.GetAxis("Horizontal4") < .18 && Input.GetAxis("Horizontal4") > -.18 && Input.GetAxis("HorizontalS") < .18 && Input.GetAxis("HorizontalS") > -.18 && Input.GetAxis ("Horizontal2.4") < .18 && Input.GetAxis ("Horizontal2.4") >  -.18)
		{
			P4AcptInput = true;
		}
	}
}
