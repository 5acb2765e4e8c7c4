/*
 * Runs an in-game pause menu drawn with GUI textures. A Start press, or Escape for player 1,
 * freezes time, halves the overall volume and shows the first menu; from then on the player whose
 * Start paused the game drives it. Screens are swapped by moving elements between positions cached
 * in Start and a shared off-screen point, and FirstMenu, OptionsScreen, ConfirmationMenu,
 * HTPScreen and OnCreditsScreen record which screen is up. SelectedButton and NumberOfButtons are
 * reset by each screen setup and read by NavigatePauseMenu, UpdateButtonSelection and
 * ActivateButton with meanings that depend on those flags.
 */
using UnityEngine;
using System;

public class PauseManager : MonoBehaviour 
{
    /// <summary>
    /// Index of the highlighted button, counted from 1, whose meaning depends on the screen: 1 to 6
    /// on the first menu (Resume, How To Play, Options, Build A Bot, Credits, Quit), 1 to 3 on
    /// options, and 1 or 2 for Yes or No.
    /// </summary>
    private int SelectedButton = 1; 
    /// <summary>
    /// Upper bound for wrapping SelectedButton; each screen setup sets it to 6, 3 or 2 to match its
    /// buttons.
    /// </summary>
    private int NumberOfButtons = 6; 
	private bool FirstMenu = true;

	/// <summary>
	/// Records which player's Start opened the menu. Update hands navigation to the lowest-numbered
	/// flag that is set, so only that player's A, B, bumpers and Start are read.
	/// </summary>
	private bool Player1Paused;
	private bool Player2Paused;
	private bool Player3Paused;
	private bool Player4Paused;

	public GameObject PauseCamera;
	public AudioSource BackgroundMusicSource;
	/// <summary>
	/// Static, so other scripts can read the pause state without a reference; Start resets it to
	/// false so a new scene begins unpaused.
	/// </summary>
	public static bool GamePaused = false;
	/// <summary>
	/// Seconds during which Update ignores all input after this component starts; counts down by
	/// Time.deltaTime.
	/// </summary>
	private float TimeDelay = 1;
	/// <summary>
	/// True until the first menu is shown in a pause session, so the volume is halved once per
	/// pause and not again when returning from the Yes/No screen; DisablePauseCamera sets it back.
	/// </summary>
	private bool FirstPauseSetup = true;

	public GameObject Paused;
	public GameObject Resume;
	public GameObject HowToPlay;
	public GameObject BuildABot;
	public GameObject Quit;
	public GameObject AreYouSure;
	public GameObject Yes;
	public GameObject No;
	public GameObject HTP;
	public GameObject ControllerMap;
	public GameObject RBumper;
	public GameObject LBumper;
	public GameObject Background;
	public GameObject Options;
	public GameObject Fullscreen;
	public GameObject FullscreenCheck;
	public GameObject MuteAllSound;
	public GameObject MuteAllSoundCheck;
	public GameObject MuteMusic;
	public GameObject MuteMusicCheck;
	public GameObject PressBToReturn;
	public GameObject CreditsButton;
	public GameObject CreditsScreen;
	public GameObject Copyright;

	public GameObject SFXSource;
	public AudioClip SelectionNoise;
	public AudioClip SelectionConfirm;

	private PauseButtonTextures ResumeImages;
	private PauseButtonTextures HowToPlayImages;
	private PauseButtonTextures BuildABotImages;
	private PauseButtonTextures QuitImages;
	private PauseButtonTextures YesImages;
	private PauseButtonTextures NoImages;
	private PauseButtonTextures OptionsImages;
	private PauseButtonTextures FullscreenImages;
	private PauseButtonTextures MuteAllSoundImages;
	private PauseButtonTextures MuteMusicImages;
	private PauseButtonTextures CreditsImages;

	/// <summary>
	/// Shared parking point for hidden elements: screens are hidden by moving their elements here
	/// rather than deactivating them, and shown by moving them back to their cached positions.
	/// </summary>
	private Vector3 OffScreen = new Vector3(-100,-100,100);

	private Vector3 PausedPos;
	private Vector3 ResumePos;
	private Vector3 HowToPlayPos;
	private Vector3 BuildABotPos;
	private Vector3 QuitPos;
	private Vector3 AreYouSurePos;
	private Vector3 YesPos;
	private Vector3 NoPos;
	private Vector3 HTPPos;
	private Vector3 CMapPos;
	private Vector3 RBumperPos;
	private Vector3 LBumperPos;
	private Vector3 OptionsPos;
	private Vector3 FullscreenPos;
	private Vector3 FullscreenCheckPos;
	private Vector3 MuteAllSoundPos;
	private Vector3 MuteAllSoundCheckPos;
	private Vector3 MuteMusicPos;
	private Vector3 MuteMusicCheckPos;
	private Vector3 PressBToReturnPos;
	private Vector3 CreditsPos;
	private Vector3 CreditsScreenPos;
	private Vector3 CopyrightPos;

	/// <summary>
	/// Edge-trigger latches, one per input source. Each is set when its source moves the cursor and
	/// cleared only once its axis returns within ±0.18, so holding a stick moves one step rather
	/// than one per frame.
	/// </summary>
	private bool ButtonHasChanged;
	private bool DPadButtonChange;
	private bool RThumbButtonChange;

	private bool ConfirmationMenu = false;
	private bool HTPScreen = false;
	private bool CMapScreen = false;
	private bool OptionsScreen = false;
	private bool OnCreditsScreen = false;

	/// <summary>
	/// Which question the Yes/No screen is answering; SetUpConfirmationMenu sets one from the
	/// chosen button and SetUpFirstMenu clears both.
	/// </summary>
	private bool QuitGamebool;
	private bool GoToBuildABotbool;

	/// <summary>
	/// Set by ReenableTime just before the character setup scene loads, for other code to read.
	/// </summary>
	[NonSerialized]
	public static bool ReturningToBuildABot;

	private float SavedSpecialPauseAudioLevel;
    void Start()
    {
        // These fields are public but overwritten here, so inspector values for the sound object
        // and clips have no effect.
        SFXSource = GameObject.Find("SoundEffectObj");
        SelectionNoise = Resources.Load("SELECTIONMOVE") as AudioClip;
        SelectionConfirm = Resources.Load("SELECTIONCONFIRM") as AudioClip;

		GamePaused = false;
		PauseCamera.camera.enabled = false;
		// Menu-sized viewport of 75% of the screen, starting 15% in from the lower-left corner;
		// RemoveHTP and RemoveCredits restore this same rectangle.
		PauseCamera.camera.rect = new Rect(0.15f,0.15f,0.75f,0.75f);

		// Positions must be cached before the hiding block below moves the same objects to
		// OffScreen, because every later show step restores from these copies.
		PausedPos = Paused.transform.position;
		ResumePos = Resume.transform.position;
		HowToPlayPos = HowToPlay.transform.position;
		OptionsPos = Options.transform.position;
		BuildABotPos = BuildABot.transform.position;
		QuitPos = Quit.transform.position;
		AreYouSurePos = AreYouSure.transform.position;
		YesPos = Yes.transform.position;
		NoPos = No.transform.position;
		HTPPos = HTP.transform.position;
		CMapPos = ControllerMap.transform.position;
		RBumperPos = RBumper.transform.position;
		LBumperPos = LBumper.transform.position;
		CreditsPos = CreditsButton.transform.position;
		CreditsScreenPos = CreditsScreen.transform.position;
		CopyrightPos = Copyright.transform.position;

		FullscreenPos = Fullscreen.transform.position;
		FullscreenCheckPos = FullscreenCheck.transform.position;
		MuteAllSoundPos = MuteAllSound.transform.position;
		MuteAllSoundCheckPos = MuteAllSoundCheck.transform.position;
		MuteMusicPos = MuteMusic.transform.position;
		MuteMusicCheckPos = MuteMusicCheck.transform.position;
		PressBToReturnPos = PressBToReturn.transform.position;


		// Each button's selected and unselected sprites come from its PauseButtonTextures
		// component; UpdateButtonSelection copies one of the two into the button's guiTexture.
		ResumeImages = Resume.GetComponent<PauseButtonTextures>();
		HowToPlayImages = HowToPlay.GetComponent<PauseButtonTextures>();	
		BuildABotImages = BuildABot.GetComponent<PauseButtonTextures>();
		QuitImages = Quit.GetComponent<PauseButtonTextures>();
		YesImages = Yes.GetComponent<PauseButtonTextures>();
		NoImages = No.GetComponent<PauseButtonTextures>();
		OptionsImages = Options.GetComponent<PauseButtonTextures>();
		FullscreenImages = Fullscreen.GetComponent<PauseButtonTextures>();
		MuteAllSoundImages = MuteAllSound.GetComponent<PauseButtonTextures>();
		MuteMusicImages = MuteMusic.GetComponent<PauseButtonTextures>();
		CreditsImages = CreditsButton.GetComponent<PauseButtonTextures>();

		// Everything except the first-menu buttons and the Paused title starts hidden.
		AreYouSure.transform.position = OffScreen;
		Yes.transform.position = OffScreen;
		No.transform.position = OffScreen;
		HTP.transform.position = OffScreen;
		Fullscreen.transform.position = OffScreen;
		FullscreenCheck.transform.position = OffScreen;
		MuteAllSound.transform.position = OffScreen;
		MuteAllSoundCheck.transform.position = OffScreen;
		MuteMusic.transform.position = OffScreen;
		MuteMusicCheck.transform.position = OffScreen;
		PressBToReturn.transform.position = OffScreen;
		CreditsButton.transform.position = OffScreen;
		CreditsScreen.transform.position = OffScreen;
		Copyright.transform.position = OffScreen;
		ControllerMap.transform.position = OffScreen;
		RBumper.transform.position = OffScreen;
		LBumper.transform.position = OffScreen;

		// Captures the starting fullscreen state and listener volume only once, guarded by the
		// static DataInitialized flag, so reloading a scene with this component does not overwrite
		// the saved values.
		if (!OptionToggles.DataInitialized)
		{
			OptionToggles.FullscreenActivated = Screen.fullScreen;
			OptionToggles.SavedSoundLevel = AudioListener.volume;
			OptionToggles.DataInitialized = true;
		}
	}

	void Update()
	{
		if (TimeDelay > 0)
		{
			TimeDelay -= Time.deltaTime;
			return;
		}

		//first press the game pauses
		if (GamePaused == false)
		{
			// Escape pauses on behalf of player 1. Each check sets the time scale to 0, which
			// stops scaled-time gameplay, and SetUpFirstMenu shows the menu and halves the volume.
			if (Input.GetButtonDown("Start1") || Input.GetButtonDown("Escape"))
			{
				Time.timeScale = 0;
				GamePaused = true;
				Player1Paused = true;
				SetUpFirstMenu();
			}
			// If several Start buttons go down in the same frame, several PlayerNPaused flags are
			// set, and the lowest-numbered player gets control.
			if (Input.GetButtonDown("Start2"))
			{
				Time.timeScale = 0;
				GamePaused = true;
				Player2Paused = true;
				SetUpFirstMenu();
			}
			if (Input.GetButtonDown("Start3"))
			{
				Time.timeScale = 0;
				GamePaused = true;
				Player3Paused = true;
				SetUpFirstMenu();
			}
			if (Input.GetButtonDown("Start4"))
			{
				Time.timeScale = 0;
				GamePaused = true;
				Player4Paused = true;
				SetUpFirstMenu();
			}
		
			// Runs every frame while unpaused. It pins the music at 0.2, or 0 while music is muted,
			// and overrides any volume set elsewhere on this source.
			BackgroundMusicSource.volume = OptionToggles.MuteMusicActivated ? 0 : .2f;
		}
		//second, transitions to the pause screen.
		else if (GamePaused == true)
		{
			// Because of the else-if above, the Start press that paused is not read again by
			// NavigatePauseMenu in the same frame, so it cannot close the menu at once.
			if (Player1Paused)
			{
				NavigatePauseMenu(1);
			}
			else if (Player2Paused)
			{
				NavigatePauseMenu(2);
			}
			else if (Player3Paused)
			{
				NavigatePauseMenu(3);
			}
			else if (Player4Paused)
			{
				NavigatePauseMenu(4);
			}
			
			// While paused, the music sits at half its unpaused level (0.1 against 0.2) unless it
			// is muted.
			BackgroundMusicSource.volume = OptionToggles.MuteMusicActivated ? 0 : .1f;
		}
	}

	/// <summary>
	/// Public entry point that pauses as if player 1 had pressed Start, without waiting for the
	/// start delay.
	/// </summary>
	public void SpecialP1Pause()
	{
		Time.timeScale = 0;
		GamePaused = true;
		Player1Paused = true;
		SetUpFirstMenu();
	}

	/// <summary>
	/// A move needs more than 0.19, while NavigatePauseMenu releases below 0.18, so a stick resting
	/// between the two neither moves nor re-arms. The keyboard Up and Down buttons also count here.
	/// </summary>
	private bool LThumbUp(string JoystickUp)
	{
		return Input.GetAxis(JoystickUp) > .19 || Input.GetButtonDown("Up");
	}
	/// <summary>
	/// The D-pad axis reports up as negative, the reverse of the left stick, so its signs are
	/// flipped relative to LThumbUp.
	/// </summary>
	private bool DUp(string DPadUp)
	{
		return Input.GetAxis(DPadUp) < -.19;
	}
	private bool RThumbUp(string RThumbU)
	{
		return Input.GetAxis(RThumbU) > .19;
	}
	private bool LThumbDown(string JoystickDown)
	{
		return Input.GetAxis(JoystickDown) < -.19 || Input.GetButtonDown("Down");
	}
	private bool DDown(string DPadDown)
	{
		return Input.GetAxis(DPadDown) > .19;
	}
	private bool RThumbDown(string RThumbD)
	{
		return Input.GetAxis(RThumbD) < -.19;
	}
	private void NavigatePauseMenu(int playerNumber)
	{
		// Axis and button names are built by appending the player number; for example, player 3
		// reads "Vertical3", "A3", "B3" and "Start3".
		string Vertical = "Vertical" + playerNumber;
		string APress = "A" + playerNumber;
		string BPress = "B" + playerNumber;
		string StartP = "Start" + playerNumber;


		//Right Thumbstick and DPad
		string DPadAxisVertical = "VerticalS";
		// The right-stick axis name has a dot before the number, such as "Vertical2.3" for player
		// 3, while the D-pad axis "VerticalS" is shared by all players.
		string DVertical = "Vertical2." + playerNumber;
		string DHorizontal = "Vertical2." + playerNumber;

		// Start or Escape closes the menu only from the first menu and is ignored on sub-screens.
		// The Remove calls return the sub-screen layouts to their hidden state before the camera
		// is turned off.
		if (Input.GetButtonDown(StartP) || Input.GetButtonDown("Escape"))
		{
			if (FirstMenu)
			{
				RemoveHTP();
				RemoveOptions();
				RemoveCredits();
				DisablePauseCamera();
			}

		}

		// Cursor movement applies only on screens with buttons; the How To Play and credits
		// screens ignore it.
		if (FirstMenu == true || OptionsScreen == true || ConfirmationMenu == true)
		{
			//if the left thumbstick is up
			if ((LThumbUp(Vertical) && !ButtonHasChanged) || 
			    (RThumbUp(DVertical) && !RThumbButtonChange || DUp(DPadAxisVertical) && !DPadButtonChange))
			{
				//cursor moves to the button above it
				//the button sprite is changed to the pressed version
				//the button text will read in big caps
				if (LThumbUp(Vertical)) 
				{
					// Every source that is currently pushed gets latched, not only the one that
					// triggered, so a push read by two sources still moves the cursor once.
					ButtonHasChanged = true;
				}
				if (RThumbUp(DVertical))
				{
					RThumbButtonChange = true;
				}
				if (DUp(DPadAxisVertical))
				{
					DPadButtonChange = true;
				}
				// Wraps from the top to the bottom; on the first menu, 1 becomes 0 and then 6
				// (Quit).
				SelectedButton--;
				if (SelectedButton <= 0)
				{
					SelectedButton = NumberOfButtons;
				}
				UpdateButtonSelection();
			}

			if ((LThumbDown(Vertical) && !ButtonHasChanged) || 
			    (RThumbDown(DVertical) && !RThumbButtonChange || DDown(DPadAxisVertical) && !DPadButtonChange))
			{
				//cursor moves to the button below it
				//the button sprite is changed to the pressed version
				//the button text will read in big caps
				if (LThumbDown(Vertical))
				{
					ButtonHasChanged = true;
				}
				if (RThumbDown(DVertical))
				{
					RThumbButtonChange = true;
				}
				if (DDown(DPadAxisVertical))
				{
					DPadButtonChange = true;
				}
				// Wraps from the bottom to the top; on the Yes/No screen, 2 becomes 3 and then 1
				// (Yes).
				SelectedButton++;
				if (SelectedButton > NumberOfButtons)
				{
					SelectedButton = 1;
				}
				UpdateButtonSelection();
			}
		}

		//Left Thumbstick
		//if the left thumbstick is back near the center
		if (Input.GetAxis(Vertical) < .18 && Input.GetAxis(Vertical) > -.18)
		{
			// Returning the left stick to the centre re-arms it; the ±0.18 band sits just inside
			// the 0.19 trigger threshold.
			ButtonHasChanged = false;
		}

		if (Input.GetAxis(DVertical) < .18 && Input.GetAxis(DHorizontal) > -.18)
		{
			RThumbButtonChange = false;
		}

		if (Input.GetAxis(DPadAxisVertical) < .18 && Input.GetAxis(DPadAxisVertical) > -.18)
		{
			DPadButtonChange = false;
		}

		//A button pressed
		if (Input.GetButtonDown(APress))
		{
			// A is read after movement, so a move and a confirm in the same frame act on the newly
			// selected button.
			ActivateButton();
		}

		//B button pressed
		if (HTPScreen)
		{
			// B from either How To Play page returns to the first menu with the cursor on Resume.
			if (Input.GetButtonDown(BPress))
			{
				//return to menu
				RemoveHTP();
			}

			// Bumpers flip between the How To Play page and the controller map; the H key also
			// works for going back from the map.
			string LBumper_ = "LBumper" + playerNumber;
			string RBumper_ = "RBumper" + playerNumber;

			if (CMapScreen)
			{
				//if LB is pressed
				if (Input.GetButtonDown(LBumper_) || Input.GetKeyDown(KeyCode.H))
				{
					//change screen back to HTPScreen
					CMapScreen = false;
					HTP.transform.position = HTPPos;
					RBumper.transform.position = RBumperPos;
					ControllerMap.transform.position = OffScreen;
					LBumper.transform.position = OffScreen;
					PressBToReturn.transform.position = OffScreen;
				}
			}
			else 
			{
				//if RB is pressed
				if (Input.GetButtonDown(RBumper_))
				{
					//change screen to CMapScreen
					CMapScreen = true;
					HTP.transform.position = OffScreen;
					RBumper.transform.position = OffScreen;
					
					ControllerMap.transform.position = CMapPos;
					LBumper.transform.position = LBumperPos;
					PressBToReturn.transform.position = PressBToReturnPos;
				}
			}


		}

		else if (OnCreditsScreen)
		{
			// GetButton counts B while it is held, not only on the frame it goes down as on How To
			// Play; once RemoveCredits clears OnCreditsScreen, this branch stops running.
			if (Input.GetButton(BPress))
			{
				//return to menu
				RemoveCredits();
			}
		}

		else if (OptionsScreen)
		{
			if (Input.GetButton(BPress))
			{
				//return to menu
				RemoveOptions();
			}
		}
	}

	void UpdateButtonSelection()
	{
        // The move sound plays on every call, including the calls made when screens are set up or
        // left.
        SFXSource.audio.PlayOneShot(SelectionNoise);
		// Every button of the active screen is redrawn, so only the one matching SelectedButton
		// shows its selected sprite, whichever direction the cursor came from.
		if (FirstMenu == true)
		{
			//Resume might not be selected
			if (SelectedButton == 1)
			{
				Resume.guiTexture.texture =  ResumeImages.SelectedSprite.texture;
			}
			else
			{
				Resume.guiTexture.texture =  ResumeImages.UnselectedSprite.texture;	
			}
			
			//How to Play might not be selected
			if (SelectedButton == 2)
			{
				HowToPlay.guiTexture.texture = HowToPlayImages.SelectedSprite.texture;
			}
			else
			{
				HowToPlay.guiTexture.texture = HowToPlayImages.UnselectedSprite.texture;	
			}
			
			//Options might not be selected
			if (SelectedButton == 3)
			{
				Options.guiTexture.texture = OptionsImages.SelectedSprite.texture;
			}						   
			else
			{						   
				Options.guiTexture.texture = OptionsImages.UnselectedSprite.texture;
			}
			
			//Build A Robot might not be selected
			if (SelectedButton == 4)
			{
				BuildABot.guiTexture.texture = BuildABotImages.SelectedSprite.texture;
			}						   
			else
			{						   
				BuildABot.guiTexture.texture = BuildABotImages.UnselectedSprite.texture;	
			}

			// 5 is the Credits button.
			if (SelectedButton == 5)
			{
				CreditsButton.guiTexture.texture = CreditsImages.SelectedSprite.texture;
			}						   
			else
			{						   
				CreditsButton.guiTexture.texture = CreditsImages.UnselectedSprite.texture;	
			}
			
			//Quit might not be selected
			if (SelectedButton == 6)
			{
				Quit.guiTexture.texture = QuitImages.SelectedSprite.texture;
			}						
			else
			{						
				Quit.guiTexture.texture = QuitImages.UnselectedSprite.texture;
			}
		}
		else if (OptionsScreen == true)
		{
			//Fullscreen might not be selected
			if (SelectedButton == 1)
			{
				Fullscreen.guiTexture.texture = FullscreenImages.SelectedSprite.texture;
			}
			else
			{
				Fullscreen.guiTexture.texture = FullscreenImages.UnselectedSprite.texture;	
			}
			
			//MuteAllSound might not be selected
			if (SelectedButton == 2)
			{
				MuteAllSound.guiTexture.texture = MuteAllSoundImages.SelectedSprite.texture;
			}
			else
			{
				MuteAllSound.guiTexture.texture = MuteAllSoundImages.UnselectedSprite.texture;	
			}
			
			//MuteMusic might not be selected
			if (SelectedButton == 3)
			{
				MuteMusic.guiTexture.texture = MuteMusicImages.SelectedSprite.texture;
			}						   
			else
			{						   
				MuteMusic.guiTexture.texture = MuteMusicImages.UnselectedSprite.texture;
			}
		}

		else if (ConfirmationMenu == true)
		{
			//Yes might not be selected
			if (SelectedButton == 1)
			{
				Yes.guiTexture.texture = YesImages.SelectedSprite.texture;
			}
			else
			{
				Yes.guiTexture.texture = YesImages.UnselectedSprite.texture;
			}
			
			//No might not be selected
			if (SelectedButton == 2)
			{
				No.guiTexture.texture = NoImages.SelectedSprite.texture;
			}
			else
			{
				No.guiTexture.texture = NoImages.UnselectedSprite.texture;
			}
		}
	}

	void ActivateButton()
	{
        // On the How To Play and credits screens no branch below matches, so pressing A only plays
        // this sound.
        SFXSource.audio.PlayOneShot(SelectionConfirm);
		if (FirstMenu == true)
		{
			if (SelectedButton == 1)
			{
				//for Resume Button
				DisablePauseCamera();
			}
			else if (SelectedButton == 2)
			{
				//for How To PLay
				SetUpHTP();
			}

			else if (SelectedButton == 3)
			{
				//for Options
				SetUpOptions();
			}

			else if (SelectedButton == 4)
			{
				//for Build A Bot
				SetUpConfirmationMenu();
			}
			
			else if (SelectedButton == 5)
			{
				//for Credits
				SetUpCredits();
			}
			else if (SelectedButton == 6)
			{
				//for Quit
				SetUpConfirmationMenu();
			}
		}
		else if (OptionsScreen == true)
		{
			if (SelectedButton == 1)
			{
				//for Fullscreen
				ToggleFullscreen();
			}
			else if (SelectedButton == 2)
			{
				//for Mute All Sound
				ToggleMuteAllSound();
			}
			else if (SelectedButton == 3)
			{
				//for Mute Music
				ToggleMuteMusic();
			}
		}
		
		else if (ConfirmationMenu == true)
		{
			//Yes was selected from a question
			if (SelectedButton == 1)
			{
				// QuitFunc reads GoToBuildABotbool and QuitGamebool, which were set when this
				// screen opened, to choose between loading character setup and quitting.
				QuitFunc();

			}
			//No was selected from a question
			else if (SelectedButton == 2)
			{
				//take user back to first menu
				SetUpFirstMenu();
			}
		}
	}

	/// <summary>
	/// Shared by Build A Bot and Quit. It must run while SelectedButton still holds 4 or 6, because
	/// it reads that value before resetting it to 2.
	/// </summary>
	void SetUpConfirmationMenu()
	{
		//switch from First Menu to conf. menu
		FirstMenu = false;
		ConfirmationMenu = true;

		//change what the question will be.
		//if pressed build a bot button
		if (SelectedButton == 4)
		{
			GoToBuildABotbool = true;
		}
		//if Quit button was pressed
		if (SelectedButton == 6)
		{
			QuitGamebool = true;
		}

		//start button selection at no
		SelectedButton = 2;
		
		//bring the yes and no buttons + asking
		Yes.transform.position = YesPos;
		No.transform.position = NoPos;
		AreYouSure.transform.position = AreYouSurePos;
		
		//remove other sprites
		Paused.transform.position = OffScreen;
		
		Resume.transform.position = OffScreen;
		HowToPlay.transform.position = OffScreen;
		Options.transform.position = OffScreen;
		BuildABot.transform.position = OffScreen;
		CreditsButton.transform.position = OffScreen;
		Quit.transform.position = OffScreen;

		// With two buttons, the cursor wraps between Yes (1) and No (2).
		NumberOfButtons = 2;

		UpdateButtonSelection();
	}
	
	/// <summary>
	/// Called both when pausing and when answering No. It clears the confirmation state and
	/// restores every first-menu button, with the cursor on Resume.
	/// </summary>
	void SetUpFirstMenu()
	{

		if (FirstPauseSetup)
		{
			FirstPauseSetup = false;

			// A muted listener at 0 is left alone. For example, 0.8 becomes 0.4 while paused, and
			// DisablePauseCamera doubles it back to 0.8.
			if (AudioListener.volume > 0)
			{
				AudioListener.volume /= 2;
			}
		}

		PauseCamera.camera.enabled = true;

		//switch to the First Menu
		FirstMenu = true;
		ConfirmationMenu = false;
		
		//take the yes and no buttons + asking away
		Yes.transform.position = OffScreen;
		No.transform.position = OffScreen;
		AreYouSure.transform.position = OffScreen;
		GoToBuildABotbool = false;
		QuitGamebool = false;

		//back to orig. position
		Paused.transform.position = PausedPos;
		Resume.transform.position = ResumePos;
		HowToPlay.transform.position = HowToPlayPos;
		Options.transform.position = OptionsPos;
		BuildABot.transform.position = BuildABotPos;
		Quit.transform.position = QuitPos;
		CreditsButton.transform.position = CreditsPos;
		
		//back to orig. posiiton
		SelectedButton = 1;
		NumberOfButtons = 6;
		
		//make sure the buttons stay with their default textures.
		UpdateButtonSelection();
	}
	
	/// <summary>
	/// Setting FirstMenu to false stops cursor movement and makes A do nothing until RemoveHTP
	/// runs.
	/// </summary>
	void SetUpHTP()
	{
		//bring HTP Sprites Into view
		HTP.transform.position = HTPPos;
		RBumper.transform.position = RBumperPos;
		
		//a black background is put up
		Background.transform.localPosition = new Vector3(.5f,.5f,.9f);
		
		//pause camera fills the whole screen
		PauseCamera.camera.rect = new Rect(0,0,1,1);

		FirstMenu = false;
		HTPScreen = true;
	}
	
	/// <summary>
	/// Also hides the controller map and bumper prompts, since B can be pressed from either page,
	/// and clears CMapScreen so the next visit starts on the How To Play page.
	/// </summary>
	void RemoveHTP()
	{
		//Take HTP Sprites off of view
		HTP.transform.position = OffScreen;
		ControllerMap.transform.position = OffScreen;
		RBumper.transform.position = OffScreen;
		LBumper.transform.position = OffScreen;
		PressBToReturn.transform.position = OffScreen;

		//Take away black background
		Background.transform.localPosition = new Vector3(.5f,.5f,-.1f);
		
		//pause camera back to the menu size
		PauseCamera.camera.rect = new Rect(0.15f,0.15f,0.75f,0.75f);
		
		FirstMenu = true;
		HTPScreen = false;
		CMapScreen = false;
		SelectedButton = 1;
		
		//make sure the buttons stay with their default textures.
		UpdateButtonSelection();
	}

	/// <summary>
	/// Only the credits button is moved off; the other first-menu buttons keep their positions.
	/// </summary>
	void SetUpCredits()
	{
		CreditsScreen.transform.position = CreditsScreenPos;
		Copyright.transform.position = CopyrightPos;
		CreditsButton.transform.position = OffScreen;
		//a black background is put up
		Background.transform.localPosition = new Vector3(.5f,.5f,.9f);
		
		//pause camera fills the whole screen
		PauseCamera.camera.rect = new Rect(0,0,1,1);

		FirstMenu = false;
		OnCreditsScreen = true;
	}

	void RemoveCredits()
	{
		//Take Credits Sprites off of view
		CreditsScreen.transform.position = OffScreen;
		Copyright.transform.position = OffScreen;
		CreditsButton.transform.position = CreditsPos;
 
		//Take away black background
		Background.transform.localPosition = new Vector3(.5f,.5f,-.1f);
		
		//pause camera back to the menu size
		PauseCamera.camera.rect = new Rect(0.15f,0.15f,0.75f,0.75f);
		
		FirstMenu = true;
		OnCreditsScreen = false;
		// The cursor returns to Resume, and UpdateButtonSelection redraws the textures to match.
		SelectedButton = 1;
		
		//make sure the buttons stay with their default textures.
		UpdateButtonSelection();
	}
	
	/// <summary>
	/// Before hiding, Resume gets its selected sprite and Options its unselected one. When
	/// RemoveOptions brings the first menu back with SelectedButton at 1, the highlight already
	/// matches without a redraw.
	/// </summary>
	void SetUpOptions()
	{
		//take resume off, but change the image
		Resume.guiTexture.texture = ResumeImages.SelectedSprite.texture;
		Resume.transform.position = OffScreen;
		HowToPlay.transform.position = OffScreen;

		//take options off.
		Options.guiTexture.texture = OptionsImages.UnselectedSprite.texture;
		Options.transform.position = OffScreen;
		BuildABot.transform.position = OffScreen;
		CreditsButton.transform.position = OffScreen;
		Quit.transform.position = OffScreen;
		
		//enable options
		Fullscreen.transform.position = FullscreenPos;
		MuteAllSound.transform.position = MuteAllSoundPos;
		MuteMusic.transform.position = MuteMusicPos;
		PressBToReturn.transform.position = PressBToReturnPos;

		NumberOfButtons = 3;
		SelectedButton = 1;
		OptionsScreen = true;
		FirstMenu = false;	
		
		// Check marks are drawn from the stored OptionToggles flags, so they show settings made on
		// earlier visits.
		if (OptionToggles.FullscreenActivated)
		{
			FullscreenCheck.transform.position = FullscreenCheckPos;
		}
		else
		{
			FullscreenCheck.transform.position = OffScreen;
		}
		
		if (OptionToggles.MuteAllSoundActivated)
		{
			MuteAllSoundCheck.transform.position = MuteAllSoundCheckPos;
		}
		else
		{
			MuteAllSoundCheck.transform.position = OffScreen;
		}
		
		if (OptionToggles.MuteMusicActivated)
		{
			MuteMusicCheck.transform.position = MuteMusicCheckPos;
		}
		else
		{
			MuteMusicCheck.transform.position = OffScreen;
		}
	}
	
	/// <summary>
	/// Returns to the first menu without calling UpdateButtonSelection. The sprites pre-set in
	/// SetUpOptions and here keep the highlights right: Resume is selected now, and Fullscreen is
	/// selected for the next visit, which starts at 1.
	/// </summary>
	void RemoveOptions()
	{
		//back to orig. position
		Paused.transform.position = PausedPos;
		Resume.transform.position = ResumePos;
		HowToPlay.transform.position = HowToPlayPos;
		Options.transform.position = OptionsPos;
		BuildABot.transform.position = BuildABotPos;
		CreditsButton.transform.position = CreditsPos;
		Quit.transform.position = QuitPos;

		//reset previous selection
		Fullscreen.guiTexture.texture = FullscreenImages.SelectedSprite.texture;
		
		//take options off
		Fullscreen.transform.position = OffScreen;
		FullscreenCheck.transform.position = OffScreen;
		
		MuteAllSound.guiTexture.texture = MuteAllSoundImages.UnselectedSprite.texture;
		MuteAllSound.transform.position = OffScreen;
		MuteAllSoundCheck.transform.position = OffScreen;
		
		MuteMusic.guiTexture.texture = MuteMusicImages.UnselectedSprite.texture;
		MuteMusic.transform.position = OffScreen;
		MuteMusicCheck.transform.position = OffScreen;

		PressBToReturn.transform.position = OffScreen;

		//back to orig. posiiton
		NumberOfButtons = 6;
		SelectedButton = 1;
		OptionsScreen = false;
		FirstMenu = true;
	}

	void ToggleFullscreen()
	{
		// The check mark follows the stored flag rather than Screen.fullScreen.
		Screen.fullScreen = !Screen.fullScreen;
		
		OptionToggles.FullscreenActivated = !OptionToggles.FullscreenActivated;

		if (OptionToggles.FullscreenActivated)
		{
			FullscreenCheck.transform.position = FullscreenCheckPos;
		}
		else
		{
			FullscreenCheck.transform.position = OffScreen;
		}
	}

	/// <summary>
	/// Unmuting restores half the saved level, because the menu is open and pausing has halved the
	/// volume; leaving the menu doubles it. For example, a SavedSoundLevel of 1 gives 0.5 here and
	/// 1 after Resume. Muting sets 0, which the pause and resume steps leave unchanged.
	/// </summary>
	void ToggleMuteAllSound()
	{
		if (OptionToggles.MuteAllSoundActivated)
		{
			AudioListener.volume = OptionToggles.SavedSoundLevel/2;
		}
		else
		{
			AudioListener.volume = 0;
		}
		OptionToggles.MuteAllSoundActivated = !OptionToggles.MuteAllSoundActivated;

		if (OptionToggles.MuteAllSoundActivated)
		{
			MuteAllSoundCheck.transform.position = MuteAllSoundCheckPos;
		}
		else
		{
			MuteAllSoundCheck.transform.position = OffScreen;
		}
	}

	void ToggleMuteMusic()
	{
		// Only the flag and checkmark change here; Update's volume pin reads the flag.
		OptionToggles.MuteMusicActivated = !OptionToggles.MuteMusicActivated;
		
		if (OptionToggles.MuteMusicActivated)
		{
			MuteMusicCheck.transform.position = MuteMusicCheckPos;
		}
		else
		{
			MuteMusicCheck.transform.position = OffScreen;
		}
	}

	/// <summary>
	/// Runs only from Yes on the confirmation screen; when neither flag is set, it does nothing.
	/// </summary>
	void QuitFunc()
	{
		// For Build A Bot, any objects named Player1 to Player4 are destroyed before the character
		// setup scene loads; a missing one is skipped.
		if (GoToBuildABotbool)
		{
			//Player 1
			GameObject Player = GameObject.Find("Player1");
			if (Player != null)
			{
				Destroy(Player);
			}
			
			//Player 2
			Player = GameObject.Find("Player2");
			if (Player != null)
			{
				Destroy(Player);
			}
			
			//Player 3
			Player = GameObject.Find("Player3");
			if (Player != null)
			{
				Destroy(Player);
			}
			
			//Player 4
			Player = GameObject.Find("Player4");
			if (Player != null) 
			{
				Destroy(Player);
			}

			// Time and volume are restored before the load, since Time.timeScale and
			// AudioListener.volume are global and would otherwise stay paused and halved in the
			// next scene.
			ReenableTime();
			Application.LoadLevel("CharacterSetup");
		}
		
		//if Quit game was pressed
		else if (QuitGamebool)
		{
			// Application.Quit has no effect in the editor.
			Application.Quit();
		}
	}

	/// <summary>
	/// Unlike DisablePauseCamera, it leaves the camera and FirstPauseSetup untouched; the scene
	/// load that follows in QuitFunc replaces this component.
	/// </summary>
	void ReenableTime()
	{
		Time.timeScale = 1;
		GamePaused = false;
		Player1Paused = false;
		Player2Paused = false;
		Player3Paused = false;
		Player4Paused = false;

		if (AudioListener.volume > 0)
		{
			AudioListener.volume *= 2;
		}

		ReturningToBuildABot = true;
	}

	/// <summary>
	/// Closes the pause menu by undoing what pausing did: it restores the time scale, clears every
	/// player's pause flag, re-arms the one-time volume halving and doubles a non-zero volume back.
	/// </summary>
	void DisablePauseCamera()
	{
		PauseCamera.camera.enabled = false;
		
		Time.timeScale = 1;
		GamePaused = false;
		Player1Paused = false;
		Player2Paused = false;
		Player3Paused = false;
		Player4Paused = false;
		FirstPauseSetup = true;

		if (AudioListener.volume > 0)
		{
			AudioListener.volume *= 2;
		}
	}
}
