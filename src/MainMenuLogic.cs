/*
 * Runs a title menu that is driven by gamepad sticks and the A, B and bumper buttons. Start hides
 * the overlay screens, records the starting state of the camera, TV, dials and static, and
 * captures the shared options once. Each frame, CheckJoystickInput turns stick movement into
 * one-shot Up/Down flags, and Update consumes them to move CurrentSelectedOption through the main
 * list, the options list or the Yes/No quit prompt. A acts on the current selection and B closes
 * whichever screen is open. Objects are shown and hidden by shifting them along z by ShiftVec, so
 * every hide must be matched by exactly one show. Once Play is confirmed, input stops and every
 * animation is interpolated from one stored start time until the delay runs out and the Intro
 * scene loads.
 */
using UnityEngine;

public class MainMenuLogic : MonoBehaviour {

	//sound variables
	public GameObject SFXSource;
	/// <summary>
	/// Whatever is assigned to the two clips in the inspector is replaced in Start by clips loaded
	/// from Resources.
	/// </summary>
	public AudioClip SelectionNoise;
	public AudioClip SelectionConfirm;

	//controller input variables
	private bool P1buttonChange = false;
	/// <summary>
	/// The unsuffixed latches belong to the Vertical1 to Vertical4 axes. Each is set when its axis
	/// passes 0.19 in either direction and cleared only once the axis is back inside plus or minus
	/// 0.18, so a held stick gives a single move.
	/// </summary>
	private bool P2buttonChange = false;
	private bool P3buttonChange = false;
	private bool P4buttonChange = false;
	/// <summary>
	/// Suffix-2 latches follow the Vertical2.1 to Vertical2.4 axes and suffix-3 latches all read
	/// the single VerticalS axis.
	/// </summary>
	private bool P1buttonChange2 = false;
	private bool P2buttonChange2 = false;
	private bool P3buttonChange2 = false;
	private bool P4buttonChange2 = false;
	private bool P1buttonChange3 = false;
	private bool P2buttonChange3 = false;
	private bool P3buttonChange3 = false;
	private bool P4buttonChange3 = false;
	/// <summary>
	/// Pending one-step moves raised by CheckJoystickInput and cleared by Update. Any one of the
	/// twelve Up flags, or the twelve Down flags, moves the cursor by exactly one row.
	/// </summary>
	private bool P1Up = false;
	private bool P1Down = false;
	private bool P2Up = false;
	private bool P2Down = false;
	private bool P3Up = false;
	private bool P3Down = false;
	private bool P4Up = false;
	private bool P4Down = false;
	private bool P1Up2 = false;
	private bool P1Down2 = false;
	private bool P2Up2 = false;
	private bool P2Down2 = false;
	private bool P3Up2 = false;
	private bool P3Down2 = false;
	private bool P4Up2 = false;
	private bool P4Down2 = false;
	private bool P1Up3 = false;
	private bool P1Down3 = false;
	private bool P2Up3 = false;
	private bool P2Down3 = false;
	private bool P3Up3 = false;
	private bool P3Down3 = false;
	private bool P4Up3 = false;
	private bool P4Down3 = false;

	//main screen buttons and images
	public GameObject PlayButton;
	public GameObject HTPButton;
	public GameObject OptionsButton;
	public GameObject CreditsButton;
	public GameObject ExitButton;
	/// <summary>
	/// Yes, No and AreYouSure make up the quit prompt, which Start hides and ConfirmQuit shows.
	/// </summary>
	public GameObject YesButton;
	public GameObject NoButton;
	public GameObject AreYouSure;
	/// <summary>
	/// Dominate, TVBox, the gloves and Logo are hidden together with the five main buttons whenever
	/// a text or options screen opens, and they are faded out by FadeButtons.
	/// </summary>
	public GameObject Dominate;
	public GameObject TVBox;
	public GameObject LGlove;
	public GameObject RGlove;
	public GameObject HTPText;
	public GameObject ControllerMap;
	public GameObject RBumper;
	public GameObject LBumper;
	public GameObject CreditsText;
	public GameObject OptionsTitle;
	public GameObject FullscreenButton;
	public GameObject FullscreenCheck;
	public GameObject MuteAllSoundButton;
	public GameObject MuteAllSoundCheck;
	public GameObject MuteMusicButton;
	public GameObject MuteMusicCheck;
	public GameObject PressBToReturn;
	public GameObject Logo;

	//button sprites
	public Sprite PlaySprite;
	/// <summary>
	/// Each button swaps between its plain sprite and its Selected sprite as the cursor enters or
	/// leaves it. The Selected sprite must always sit on the entry named by CurrentSelectedOption.
	/// </summary>
	public Sprite PlaySelectedSprite;
	public Sprite HTPSprite;
	public Sprite HTPSelectedSprite;
	public Sprite OptionsSprite;
	public Sprite OptionsSelectedSprite;
	public Sprite CreditsSprite;
	public Sprite CreditsSelectedSprite;
	public Sprite ExitSprite;
	public Sprite ExitSelectedSprite;

	public Sprite FullscreenSprite;
	public Sprite FullscreenSelectedSprite;
	public Sprite MuteAllSoundSprite;
	public Sprite MuteAllSoundSelectedSprite;
	public Sprite MuteMusicSprite;
	public Sprite MuteMusicSelectedSprite;

	public Sprite Yes;
	public Sprite YesSelected;
	public Sprite No;
	public Sprite NoSelected;

	//private flags
	private bool ConfirmDestruciveAction = false;
	/// <summary>
	/// OnOptionsMenu routes the B button, and OnHTPScreen and OnCMap decide what NavigateHTP does.
	/// At most one of the last two is true at a time.
	/// </summary>
	private bool OnOptionsMenu = false;
	private bool OnHTPScreen = false;
	private bool OnCMap = false;

	//main menu control variables
	public string CurrentSelectedOption = "Play";
	/// <summary>
	/// OnMainMenu stays true on the options, how-to-play and credits screens and is cleared only by
	/// ConfirmQuit. Exactly one of OnMainMenu and ConfirmDestruciveAction is therefore true, which
	/// guarantees the move flags are consumed every frame. CurrentSelectedOption above also takes
	/// the screen markers "HTPText" and "CreditsText", which no Up, Down or A case matches.
	/// </summary>
	private bool OnMainMenu = true;
	/// <summary>
	/// Subtracting this offset hides an object and adding it back shows it again. The offset is
	/// relative, so an object hidden twice needs two shows to return.
	/// </summary>
	private Vector3 ShiftVec = new Vector3(0f, 0f, 100f);


	//copyright on credits
	public GameObject Copyright;
	public Vector3 CopyrightOnCreditsPos;
	private Vector3 CopyrightStartPos;

	//camera zoom in variables
	public GameObject Cam;
	/// <summary>
	/// The camera rect is kept as a Vector4 of x, y, width and height so that Vector4.Distance and
	/// Vector4.Lerp can work on it.
	/// </summary>
	private Vector3 CamPosStart;
	private Vector4 CamRectStart;
	private float CamStartSize;
	/// <summary>
	/// These are the fixed end state of the zoom: the position, viewport rect and orthographic size
	/// the camera reaches when Play is chosen.
	/// </summary>
	private Vector3 CamPosEnd = new Vector3(-3.7f, 1f, -18.96f);
	private Vector4 CamRectEnd = new Vector4(0.15f, 0f, 0.75f, 1f);
	private float CamEndSize = 13.5f;
	/// <summary>
	/// These speeds are in units per second along each path. Raising one shortens only that part of
	/// the animation.
	/// </summary>
	public float ZoomInSpeed = 2f;
	public float RectShapeSpeed = 2f;
	public float SizeChangeSpeed = 2f;

	//zoom in checkout
	private bool ZoomingIn = false;
	/// <summary>
	/// StartTime is the Time.time at which Play was confirmed. The journey lengths are computed
	/// once in Start, and each one divides its elapsed distance to give a 0-to-1 fraction.
	/// </summary>
	private float StartTime;
	private float JourneyLength;
	private float RectJourney;
	private float SizeJourney;

	//large screen variables
	public GameObject TV;
	private Vector3 TVStartPos;
	private Vector3 TVStartScale;
	/// <summary>
	/// The TV grows from its scene position and scale to these fixed values during the start
	/// animation.
	/// </summary>
	private Vector3 TVEndPos = new Vector3(1.42f, 0.96f, 0f);
	private Vector3 TVEndScale = new Vector3(2.585f, 2.03f, 1f);
	/// <summary>
	/// PosSpeed and ScaleSpeed are in world units per second, measured against PosJourney and
	/// ScaleJourney.
	/// </summary>
	public float PosSpeed = 1f;
	public float ScaleSpeed = 1f;

	//screen checkout
	private float PosJourney;
	private float ScaleJourney;

	//dial variables
	public GameObject Dial1;
	public GameObject Dial2;
	private Vector3 Dial1StartPos;
	private Vector3 Dial2StartPos;
	/// <summary>
	/// The end positions are derived in Start as the start positions with x replaced by 27.5.
	/// </summary>
	private Vector3 Dial1EndPos;
	private Vector3 Dial2EndPos;
	/// <summary>
	/// The same speed drives both dials, so the dial farther from x = 27.5 takes longer to arrive.
	/// </summary>
	public float DialMoveSpeed = 1f;

	//dial checkout
	private float Dial1Journey;
	private float Dial2Journey;

	//static variables
	public GameObject Static;
	/// <summary>
	/// Start sets StEndScale to 1.5 times the static's starting scale.
	/// </summary>
	private Vector3 StStartScale;
	private Vector3 StEndScale;
	/// <summary>
	/// StScaleSpeed is in scale units per second along StJourney.
	/// </summary>
	public float StScaleSpeed = 1f;

	//static checkoutV
	private float StJourney;
	//button shading variables
	public float ButtonFadeSpeed = 1f;

	//level load variables
	public float LoadLevelDelay = 5f;

	// Use this for initialization
	void Start () {
		//hide menu items
		YesButton.transform.position = YesButton.transform.position - ShiftVec;
		// Every overlay begins hidden by one ShiftVec. The Show methods add it back and the Hide
		// methods subtract it again, so the counts must stay balanced.
		NoButton.transform.position = NoButton.transform.position - ShiftVec;
		AreYouSure.transform.position = AreYouSure.transform.position - ShiftVec;
		CreditsText.transform.position = CreditsText.transform.position - ShiftVec;
		HTPText.transform.position = HTPText.transform.position - ShiftVec;
		OptionsTitle.transform.position = OptionsTitle.transform.position - ShiftVec;
		FullscreenButton.transform.position = FullscreenButton.transform.position - ShiftVec;
		MuteAllSoundButton.transform.position = MuteAllSoundButton.transform.position - ShiftVec;
		MuteMusicButton.transform.position = MuteMusicButton.transform.position - ShiftVec;
		PressBToReturn.transform.position = PressBToReturn.transform.position - ShiftVec;
		ControllerMap.transform.position = ControllerMap.transform.position - ShiftVec;
		RBumper.transform.position = RBumper.transform.position - ShiftVec;
		LBumper.transform.position = LBumper.transform.position - ShiftVec;

		//hide checkmarks
		FullscreenCheck.GetComponent<SpriteRenderer>().enabled = false;
		MuteAllSoundCheck.GetComponent<SpriteRenderer>().enabled = false;
		MuteMusicCheck.GetComponent<SpriteRenderer>().enabled = false;

		//copyright position checkout
		CopyrightStartPos = Copyright.transform.position;

		//get audio sources
		SFXSource = GameObject.Find("Main Camera");
		
		//get sounds
		SelectionNoise = Resources.Load("SELECTIONMOVE") as AudioClip;
		// These calls replace the inspector values. The as-cast yields null if the asset is
		// missing or is not an AudioClip.
		SelectionConfirm = Resources.Load("SELECTIONCONFIRM") as AudioClip;

		// Copies the current viewport rect into the Vector4 form used for interpolation.
		Rect CamTmpRect = Cam.camera.rect;
		CamRectStart.x = CamTmpRect.x;
		CamRectStart.y = CamTmpRect.y;
		CamRectStart.z = CamTmpRect.width;
		CamRectStart.w = CamTmpRect.height;
		CamPosStart = Cam.transform.position;
		CamStartSize = Cam.camera.orthographicSize;

		//screen position checkout
		TVStartPos = TV.transform.position;
		TVStartScale = TV.transform.localScale;

		//dials position checkout
		Dial1StartPos = Dial1.transform.position;
		Dial2StartPos = Dial2.transform.position;

		//set dial positions to final
		Dial1EndPos = Dial1StartPos;
		Dial2EndPos = Dial2StartPos;
		// Only x changes, so each dial slides horizontally and keeps its own y and z.
		Dial1EndPos.x = 27.5f;
		Dial2EndPos.x = 27.5f;

		//static scale checkout
		StStartScale = Static.transform.localScale;
		StEndScale = StStartScale * 1.5f;

		//camera lerp values setup
		JourneyLength = Vector3.Distance(CamPosStart, CamPosEnd);
		// RectJourney is a distance across all four rect components together. For example, a full
		// viewport (0, 0, 1, 1) against the end (0.15, 0, 0.75, 1) gives sqrt(0.15² + 0.25²),
		// about 0.29.
		RectJourney = Vector4.Distance(CamRectStart, CamRectEnd);
		// This is a signed difference, not a distance. A start size of 18 gives 4.5, so with
		// SizeChangeSpeed 2 the resize completes after 2.25 seconds.
		SizeJourney = CamStartSize - CamEndSize;

		//screen lerp values setup
		PosJourney = Vector3.Distance(TVStartPos, TVEndPos);
		// Position and scale each get their own length, so with equal speeds they can finish at
		// different times.
		ScaleJourney = Vector3.Distance(TVStartScale, TVEndScale);

		//dials lerp values setup
		Dial1Journey = Vector3.Distance(Dial1StartPos, Dial1EndPos);
		// Each dial's length is simply its horizontal gap to x = 27.5.
		Dial2Journey = Vector3.Distance(Dial2StartPos, Dial2EndPos);

		//static lerp values setup
		StJourney = Vector3.Distance(StStartScale, StEndScale);

		//check initialization of game options
		if(!OptionToggles.DataInitialized)
		{
			//initial check of fullscreen status
			OptionToggles.FullscreenActivated = Screen.fullScreen;

			//initial capture of sound level
			OptionToggles.SavedSoundLevel = AudioListener.volume;

			// OptionToggles is accessed through its type, so these values are static. The guard
			// keeps them from being recaptured when this menu starts again, which keeps the saved
			// volume from being overwritten by 0 after a mute.
			OptionToggles.DataInitialized = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// ZoomingIn is never cleared here. Once Play is confirmed, all menu input is ignored until
		// the level loads.
		if(ZoomingIn)
		{
			//run game start animation
			//camera zoom-in, pop screen out, flick on
			LerpCamera();
			// All four animations read the same StartTime, so they begin together and each
			// finishes according to its own speed and length.
			LerpTV();
			FadeButtons();
			MoveDials();
			
			//delay for 5 seconds
			LoadLevelDelay-=Time.deltaTime;
			
			// With the default delay of 5, this becomes true about five seconds after Play. The
			// load is then requested on every later frame that reaches this branch.
			if(LoadLevelDelay <= 0.0f)
			{
				//if all is done, load the first level
				Application.LoadLevel("Intro");
			}
		}else{
			// Polling must run before the flag checks below so that moves detected this frame are
			// acted on this same frame.
			CheckJoystickInput();
			
			// This branch also serves the options screen, because OnMainMenu stays true there. On
			// the how-to-play and credits screens the flags are still cleared, but no case
			// matches.
			if(OnMainMenu)
			{
				//if up is pressed, move cursor up a row in the list
				if(P1Up || P2Up || P3Up || P4Up || P1Up2 || P2Up2 || P3Up2 || P4Up2 || P1Up3 || P2Up3 || P3Up3 || P4Up3)
				{
					

					// All twelve flags are cleared together, so stick and button presses from
					// different pads in one frame still move the cursor only one row.
					P1Up = false;
					P2Up = false;
					P3Up = false;
					P4Up = false;
					P1Up2 = false;
					P2Up2 = false;
					P3Up2 = false;
					P4Up2 = false;
					P1Up3 = false;
					P2Up3 = false;
					P3Up3 = false;
					P4Up3 = false;
					
					// Up from the top entry wraps around: Play goes to Exit, and each case swaps
					// the two sprites involved.
					if(CurrentSelectedOption == "Play")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Exit";
						PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySprite;
						ExitButton.GetComponent<SpriteRenderer> ().sprite = ExitSelectedSprite;
					}else if(CurrentSelectedOption == "HowToPlay")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Play";
						PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySelectedSprite;
						HTPButton.GetComponent<SpriteRenderer>().sprite = HTPSprite;
					}else if(CurrentSelectedOption == "Options")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "HowToPlay";
						HTPButton.GetComponent<SpriteRenderer>().sprite = HTPSelectedSprite;
						OptionsButton.GetComponent<SpriteRenderer>().sprite = OptionsSprite;
					}else if(CurrentSelectedOption == "Credits")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Options";
						OptionsButton.GetComponent<SpriteRenderer> ().sprite = OptionsSelectedSprite;
						CreditsButton.GetComponent<SpriteRenderer> ().sprite = CreditsSprite;
					}else if(CurrentSelectedOption == "Exit")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Credits";
						CreditsButton.GetComponent<SpriteRenderer> ().sprite = CreditsSelectedSprite;
						ExitButton.GetComponent<SpriteRenderer> ().sprite = ExitSprite;
					}else if(CurrentSelectedOption == "Fullscreen")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						// The options list wraps too: Up from Fullscreen moves to MuteMusic, the
						// last of its three entries.
						CurrentSelectedOption = "MuteMusic";
						MuteMusicButton.GetComponent<SpriteRenderer>().sprite = MuteMusicSelectedSprite;
						FullscreenButton.GetComponent<SpriteRenderer>().sprite = FullscreenSprite;
						
					}else if(CurrentSelectedOption == "MuteAllSound")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Fullscreen";
						FullscreenButton.GetComponent<SpriteRenderer>().sprite = FullscreenSelectedSprite;
						MuteAllSoundButton.GetComponent<SpriteRenderer>().sprite = MuteAllSoundSprite;
						
					}else if(CurrentSelectedOption == "MuteMusic")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "MuteAllSound";
						MuteAllSoundButton.GetComponent<SpriteRenderer>().sprite = MuteAllSoundSelectedSprite;
						MuteMusicButton.GetComponent<SpriteRenderer>().sprite = MuteMusicSprite;
					}
				}
				
				// Down is checked after Up. If both are raised in one frame the cursor moves up
				// and then back down, landing where it started while the sound plays twice.
				if(P1Down || P2Down || P3Down || P4Down || P1Down2 || P2Down2 || P3Down2 || P4Down2 || P1Down3 || P2Down3 || P3Down3 || P4Down3)
				{
					P1Down = false;
					P2Down = false;
					P3Down = false;
					P4Down = false;
					P1Down2 = false;
					P2Down2 = false;
					P3Down2 = false;
					P4Down2 = false;
					P1Down3 = false;
					P2Down3 = false;
					P3Down3 = false;
					P4Down3 = false;
					
					// Down runs Play, HowToPlay, Options, Credits, Exit and back to Play, the
					// reverse of the Up chain above.
					if(CurrentSelectedOption == "Play")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "HowToPlay";
						PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySprite;
						HTPButton.GetComponent<SpriteRenderer>().sprite = HTPSelectedSprite;
					}else if(CurrentSelectedOption == "HowToPlay")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Options";
						OptionsButton.GetComponent<SpriteRenderer>().sprite = OptionsSelectedSprite;
						HTPButton.GetComponent<SpriteRenderer>().sprite = HTPSprite;
					}else if(CurrentSelectedOption == "Options")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Credits";
						CreditsButton.GetComponent<SpriteRenderer> ().sprite = CreditsSelectedSprite;
						OptionsButton.GetComponent<SpriteRenderer>().sprite = OptionsSprite;
					}else if(CurrentSelectedOption == "Credits")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Exit";
						ExitButton.GetComponent<SpriteRenderer> ().sprite = ExitSelectedSprite;
						CreditsButton.GetComponent<SpriteRenderer> ().sprite = CreditsSprite;
					}else if(CurrentSelectedOption == "Exit")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						// Down from Exit wraps back to the top entry.
						CurrentSelectedOption = "Play";
						PlayButton.GetComponent<SpriteRenderer> ().sprite = PlaySelectedSprite;
						ExitButton.GetComponent<SpriteRenderer> ().sprite = ExitSprite;
					}else if(CurrentSelectedOption == "Fullscreen")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						// In the options list Down runs Fullscreen, MuteAllSound, MuteMusic and
						// back to Fullscreen.
						CurrentSelectedOption = "MuteAllSound";
						MuteAllSoundButton.GetComponent<SpriteRenderer>().sprite = MuteAllSoundSelectedSprite;
						FullscreenButton.GetComponent<SpriteRenderer>().sprite = FullscreenSprite;
						
					}else if(CurrentSelectedOption == "MuteAllSound")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "MuteMusic";
						MuteMusicButton.GetComponent<SpriteRenderer>().sprite = MuteMusicSelectedSprite;
						MuteAllSoundButton.GetComponent<SpriteRenderer>().sprite = MuteAllSoundSprite;
						
					}else if(CurrentSelectedOption == "MuteMusic")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Fullscreen";
						FullscreenButton.GetComponent<SpriteRenderer>().sprite = FullscreenSelectedSprite;
						MuteMusicButton.GetComponent<SpriteRenderer>().sprite = MuteMusicSprite;
					}
				}
			}else if(ConfirmDestruciveAction)
			{
				//if up is pressed, move cursor up a row in the list
				if(P1Up || P2Up || P3Up || P4Up || P1Up2 || P2Up2 || P3Up2 || P4Up2 || P1Up3 || P2Up3 || P3Up3 || P4Up3)
				{
					P1Up = false;
					P2Up = false;
					P3Up = false;
					P4Up = false;
					P1Up2 = false;
					P2Up2 = false;
					P3Up2 = false;
					P4Up2 = false;
					P1Up3 = false;
					P2Up3 = false;
					P3Up3 = false;
					P4Up3 = false;
					
					// The prompt has only two entries, so Up simply toggles between Yes and No.
					if(CurrentSelectedOption == "No")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Yes";
						YesButton.GetComponent<SpriteRenderer>().sprite = YesSelected;
						NoButton.GetComponent<SpriteRenderer>().sprite = No;
					} else if(CurrentSelectedOption == "Yes")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "No";
						YesButton.GetComponent<SpriteRenderer>().sprite = Yes;
						NoButton.GetComponent<SpriteRenderer>().sprite = NoSelected;
					}
				}
				
				if(P1Down || P2Down || P3Down || P4Down || P1Down2 || P2Down2 || P3Down2 || P4Down2 || P1Down3 || P2Down3 || P3Down3 || P4Down3)
				{
					P1Down = false;
					P2Down = false;
					P3Down = false;
					P4Down = false;
					P1Down2 = false;
					P2Down2 = false;
					P3Down2 = false;
					P4Down2 = false;
					P1Down3 = false;
					P2Down3 = false;
					P3Down3 = false;
					P4Down3 = false;
					
					// Down performs the same toggle as Up, so either direction flips the choice.
					if(CurrentSelectedOption == "No")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "Yes";
						YesButton.GetComponent<SpriteRenderer>().sprite = YesSelected;
						NoButton.GetComponent<SpriteRenderer>().sprite = No;
					} else if(CurrentSelectedOption == "Yes")
					{
						SFXSource.audio.PlayOneShot(SelectionNoise);
						
						CurrentSelectedOption = "No";
						YesButton.GetComponent<SpriteRenderer>().sprite = Yes;
						NoButton.GetComponent<SpriteRenderer>().sprite = NoSelected;
					}
				}
			}
			
			// A is read with GetButtonDown, which is true only on the frame the button goes down.
			// One press triggers one action.
			if(Input.GetButtonDown("A1") || Input.GetButtonDown("A2") || Input.GetButtonDown("A3") || Input.GetButtonDown("A4"))
			{
				// The confirm sound plays on every A press, even when the selection is a screen
				// marker that no case below handles.
				SFXSource.audio.PlayOneShot(SelectionConfirm);
				
				if(CurrentSelectedOption == "Play")
				{
					ZoomingIn = true;
					// StartTime marks time zero for all of the interpolation methods.
					StartTime = Time.time;
				}else if(CurrentSelectedOption == "HowToPlay")
				{
					ShowHTPText();
				}else if(CurrentSelectedOption == "Options")
				{
					ShowOptionsScreen();
				}else if(CurrentSelectedOption == "Credits")
				{
					ShowCreditsText();
				}else if(CurrentSelectedOption == "Exit")
				{
					ConfirmQuit();
				}else if(CurrentSelectedOption == "Yes")
				{
					// Choosing Yes quits the application.
					Application.Quit();
				}else if(CurrentSelectedOption == "No")
				{
					BackToMenu();
				}else if(CurrentSelectedOption == "Fullscreen")
				{
					// The real screen mode and the stored flag are flipped separately. The
					// checkmark shows the stored flag, which matches the screen because Start
					// copies Screen.fullScreen into it the first time.
					Screen.fullScreen = !Screen.fullScreen;
					OptionToggles.FullscreenActivated = !OptionToggles.FullscreenActivated;
					
					FullscreenCheck.GetComponent<SpriteRenderer>().enabled = OptionToggles.FullscreenActivated;
				}else if(CurrentSelectedOption == "MuteAllSound")
				{
					//mute everything
					if(OptionToggles.MuteAllSoundActivated)
					{
						//unmute
						AudioListener.volume = OptionToggles.SavedSoundLevel;
					}else{
						//mute
						AudioListener.volume = 0f;
					}
					
					// The flag flips after the volume is set, so the check above reads the state
					// from before this press.
					OptionToggles.MuteAllSoundActivated = !OptionToggles.MuteAllSoundActivated;
					
					MuteAllSoundCheck.GetComponent<SpriteRenderer>().enabled = OptionToggles.MuteAllSoundActivated;
				}else if(CurrentSelectedOption == "MuteMusic")
				{
					//mute music
					OptionToggles.MuteMusicActivated = !OptionToggles.MuteMusicActivated;
					
					// Only the shared flag and its checkmark change here. This class does not
					// adjust any music volume itself.
					MuteMusicCheck.GetComponent<SpriteRenderer>().enabled = OptionToggles.MuteMusicActivated;
				}
			}
			
			// B closes whichever screen is open. A marker string identifies the quit prompt and
			// the text screens, while the options screen is identified by its flag because its
			// selection changes as the cursor moves.
			if(Input.GetButtonDown("B1") || Input.GetButtonDown("B2") || Input.GetButtonDown("B3") || Input.GetButtonDown("B4"))
			{
				if(CurrentSelectedOption == "No")
				{
					// Backing out of the quit prompt restores the main list.
					BackToMenu();
				}else if(CurrentSelectedOption == "HTPText")
				{
					// The selection stays "HTPText" while the controller map is shown, so B closes
					// either page of the how-to-play screen.
					HideHTPText();
				}else if(OnOptionsMenu)
				{
					HideOptionsScreen();
				}else if(CurrentSelectedOption == "CreditsText")
				{
					HideCreditsText();
				}
			}
			//check if we're on the HTP screens and check inputs
			if(OnHTPScreen || OnCMap)
			{
				// This runs after B, so a screen that was just closed clears its flags and is not
				// navigated in the same frame.
				NavigateHTP();
			}
		}
	}
	
	/// <summary>
	/// Flips between the how-to-play text and the controller map, one page per bumper press. Each
	/// flip hides one page's objects and shows the other's by one ShiftVec each.
	/// </summary>
	void NavigateHTP()
	{
		//if on HTP screen, checking for the right input, if we are, move over to the controller map
		if(OnHTPScreen)
		{
			if(Input.GetButtonDown("RBumper1") || Input.GetButtonDown("RBumper2") || Input.GetButtonDown("RBumper3") || Input.GetButtonDown("RBumper4"))
			{
				// The right bumper is honoured only on the text page, so repeated presses cannot
				// shift the map twice.
				OnHTPScreen = false;
				OnCMap = true;
				HTPText.transform.position = HTPText.transform.position - ShiftVec;
				RBumper.transform.position = RBumper.transform.position - ShiftVec;
				ControllerMap.transform.position = ControllerMap.transform.position + ShiftVec;
				LBumper.transform.position = LBumper.transform.position + ShiftVec;
				// The "press B" hint appears only on the controller-map page of this screen.
				PressBToReturn.transform.position = PressBToReturn.transform.position + ShiftVec;
			}
		}else if(OnCMap)
		{
			//check for left bumper
			if(Input.GetButtonDown("LBumper1") || Input.GetButtonDown("LBumper2") || Input.GetButtonDown("LBumper3") || Input.GetButtonDown("LBumper4") || Input.GetKeyDown("h"))
			{
				// Any left bumper, or the h key, returns from the map to the text page and
				// reverses each shift made above.
				OnHTPScreen = true;
				OnCMap = false;
				HTPText.transform.position = HTPText.transform.position + ShiftVec;
				RBumper.transform.position = RBumper.transform.position + ShiftVec;
				ControllerMap.transform.position = ControllerMap.transform.position - ShiftVec;
				LBumper.transform.position = LBumper.transform.position - ShiftVec;
				PressBToReturn.transform.position = PressBToReturn.transform.position - ShiftVec;
			}
		}
	}
	
	/// <summary>
	/// Replaces the main buttons with the quit prompt and defaults the choice to No. The Exit
	/// sprite is reset so the list looks right if the player backs out.
	/// </summary>
	void ConfirmQuit()
	{
		OnMainMenu = false;
		ConfirmDestruciveAction = true;
		CurrentSelectedOption = "No";
		AreYouSure.transform.position = AreYouSure.transform.position + ShiftVec; 
		YesButton.transform.position = YesButton.transform.position + ShiftVec;
		NoButton.transform.position = NoButton.transform.position + ShiftVec;
		// The five main buttons are hidden by one ShiftVec each, and BackToMenu shows them again
		// by the same amount.
		PlayButton.transform.position = PlayButton.transform.position - ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position - ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position - ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position - ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position - ShiftVec;
		ExitButton.GetComponent<SpriteRenderer>().sprite = ExitSprite;
	}
	
	/// <summary>
	/// Undoes ConfirmQuit: hides the prompt, shows the main buttons and puts the cursor back on
	/// Play with its selected sprite.
	/// </summary>
	void BackToMenu()
	{
		OnMainMenu = true;
		ConfirmDestruciveAction = false;
		CurrentSelectedOption = "Play";
		AreYouSure.transform.position = AreYouSure.transform.position - ShiftVec; 
		YesButton.transform.position = YesButton.transform.position - ShiftVec;
		NoButton.transform.position = NoButton.transform.position - ShiftVec;
		PlayButton.transform.position = PlayButton.transform.position + ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position + ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position + ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position + ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position + ShiftVec;
		PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySelectedSprite;
	}
	
	/// <summary>
	/// Moves, reshapes and resizes the camera, each at its own constant speed. The fraction is
	/// elapsed time times speed over the precomputed length, and Lerp clamps it to the range 0 to
	/// 1, so each part stops at its end value.
	/// </summary>
	void LerpCamera()
	{
		//the fill of our journey along the path
		float distCov = (Time.time - StartTime) * ZoomInSpeed;
		// For example, a JourneyLength of 8 with ZoomInSpeed 2 gives 0.25 after one second and
		// reaches the end position after four seconds.
		float fracJourney = distCov / JourneyLength;
		Cam.transform.position = Vector3.Lerp(CamPosStart, CamPosEnd, fracJourney);
		
		//the shift of our camera view
		distCov = (Time.time - StartTime) * RectShapeSpeed;
		fracJourney = distCov / RectJourney;
		// The rect is interpolated as a Vector4 and then unpacked field by field, because
		// Camera.rect takes a Rect.
		Vector4 tmpRect = Vector4.Lerp(CamRectStart, CamRectEnd, fracJourney);
		Rect tmpCamRect = new Rect();
		tmpCamRect.x = tmpRect.x;
		tmpCamRect.y = tmpRect.y;
		tmpCamRect.width = tmpRect.z;
		tmpCamRect.height = tmpRect.w;
		Cam.camera.rect = tmpCamRect;
		
		//the change of our camera size
		distCov = (Time.time - StartTime) * SizeChangeSpeed;
		fracJourney = distCov / SizeJourney;
		// The fraction uses the signed SizeJourney from Start, so the size eases from CamStartSize
		// toward 13.5 at SizeChangeSpeed.
		Cam.camera.orthographicSize = Mathf.Lerp(CamStartSize, CamEndSize, fracJourney);
	}
	
	/// <summary>
	/// Grows and moves the TV and enlarges the static, using the same elapsed-time-over-length
	/// fraction as LerpCamera.
	/// </summary>
	void LerpTV()
	{
		//fill of journey along position
		float distCov = (Time.time - StartTime) * PosSpeed;
		float fracJourney = distCov / PosJourney;
		TV.transform.position = Vector3.Lerp(TVStartPos, TVEndPos, fracJourney);
		
		//fill of journey along scale
		distCov = (Time.time - StartTime) * ScaleSpeed;
		fracJourney = distCov / ScaleJourney;
		TV.transform.localScale = Vector3.Lerp(TVStartScale, TVEndScale, fracJourney);
		
		//fill of journey along static scale
		distCov = (Time.time - StartTime) * StScaleSpeed;
		fracJourney = distCov / StJourney;
		// The static ends at 1.5 times its starting scale, as set in Start.
		Static.transform.localScale = Vector3.Lerp(StStartScale, StEndScale, fracJourney);
	}
	
	/// <summary>
	/// Fades the alpha of every menu sprite from 1 to 0 while keeping each sprite's own colour.
	/// </summary>
	void FadeButtons()
	{
		//this comparison is a percent divided by 100, fill of journey along color
		float distCov = (Time.time - StartTime) * ButtonFadeSpeed;
		// Dividing by 1 treats the fade as a path of length one, so the fraction is simply elapsed
		// seconds times ButtonFadeSpeed. At speed 1 the fade finishes after one second.
		float fracJourney = distCov / 1f;
		
		//store color
		Color tmpColor = PlayButton.GetComponent<SpriteRenderer>().color;
		
		//modify color
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		
		//apply it to the object
		PlayButton.GetComponent<SpriteRenderer>().color = tmpColor;
		
		//repeat with other objects
		tmpColor = HTPButton.GetComponent<SpriteRenderer>().color;
		// Each object's colour is read fresh, so only its alpha changes and its tint is kept.
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		HTPButton.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = CreditsButton.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		CreditsButton.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = ExitButton.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		ExitButton.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = YesButton.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		YesButton.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = NoButton.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		NoButton.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = AreYouSure.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		AreYouSure.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = Dominate.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		Dominate.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = TVBox.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		TVBox.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = LGlove.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		LGlove.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = RGlove.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		RGlove.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = Logo.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		Logo.GetComponent<SpriteRenderer>().color = tmpColor;
		
		tmpColor = OptionsButton.GetComponent<SpriteRenderer>().color;
		tmpColor.a = Mathf.Lerp(1f, 0f, fracJourney);
		OptionsButton.GetComponent<SpriteRenderer>().color = tmpColor;
	}
	
	/// <summary>
	/// Slides both dials toward x = 27.5 at DialMoveSpeed. Each fraction uses its own dial's
	/// length, so the two dials move at the same speed but arrive at different times.
	/// </summary>
	void MoveDials()
	{
		//fill of journey along position
		float distCov = (Time.time - StartTime) * DialMoveSpeed;
		float fracJourney = distCov / Dial1Journey;
		Dial1.transform.position = Vector3.Lerp(Dial1StartPos, Dial1EndPos, fracJourney);
		
		//fill of journey along position
		distCov = (Time.time - StartTime) * DialMoveSpeed;
		fracJourney = distCov / Dial2Journey;
		Dial2.transform.position = Vector3.Lerp(Dial2StartPos, Dial2EndPos, fracJourney);
	}
	
	/// <summary>
	/// Opens the how-to-play text and hides the main buttons and decorations. The selection becomes
	/// the "HTPText" marker, which lets B find this screen.
	/// </summary>
	void ShowHTPText()
	{
		CurrentSelectedOption = "HTPText";
		HTPText.transform.position = HTPText.transform.position + ShiftVec; 
		RBumper.transform.position = RBumper.transform.position + ShiftVec;
		// The How To Play button is returned to its plain sprite, because HideHTPText highlights
		// Play on return.
		HTPButton.GetComponent<SpriteRenderer>().sprite = HTPSprite;
		OnHTPScreen = true;
		PlayButton.transform.position = PlayButton.transform.position - ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position - ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position - ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position - ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position - ShiftVec;
		Dominate.transform.position = Dominate.transform.position - ShiftVec;
		LGlove.transform.position = LGlove.transform.position - ShiftVec;
		RGlove.transform.position = RGlove.transform.position - ShiftVec;
		Logo.transform.position = Logo.transform.position - ShiftVec;
		TVBox.transform.position = TVBox.transform.position - ShiftVec;
	}
	
	/// <summary>
	/// Closes whichever how-to-play page is showing, brings the main menu back and puts the cursor
	/// on Play.
	/// </summary>
	void HideHTPText()
	{
		CurrentSelectedOption = "Play";
		PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySelectedSprite;
		// Only the visible page is shifted back. The text page holds HTPText and RBumper, and the
		// map page holds ControllerMap, LBumper and the hint.
		if(!OnCMap)
		{
			HTPText.transform.position = HTPText.transform.position - ShiftVec; 
			RBumper.transform.position = RBumper.transform.position - ShiftVec;
		}else{
			ControllerMap.transform.position = ControllerMap.transform.position - ShiftVec;
			LBumper.transform.position = LBumper.transform.position - ShiftVec;
			PressBToReturn.transform.position = PressBToReturn.transform.position - ShiftVec;
		}
		OnHTPScreen = false;
		OnCMap = false;
		
		// This reverses the ten shifts made in ShowHTPText, one for one.
		PlayButton.transform.position = PlayButton.transform.position + ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position + ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position + ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position + ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position + ShiftVec;
		Dominate.transform.position = Dominate.transform.position + ShiftVec;
		LGlove.transform.position = LGlove.transform.position + ShiftVec;
		RGlove.transform.position = RGlove.transform.position + ShiftVec;
		Logo.transform.position = Logo.transform.position + ShiftVec;
		TVBox.transform.position = TVBox.transform.position + ShiftVec;
	}
	
	/// <summary>
	/// Shows the options screen, puts the cursor on Fullscreen and sets each checkmark from the
	/// shared OptionToggles values.
	/// </summary>
	void ShowOptionsScreen()
	{
		OnOptionsMenu = true;
		CurrentSelectedOption = "Fullscreen";
		OptionsTitle.transform.position = OptionsTitle.transform.position + ShiftVec; 
		// The Options button is returned to plain, because the main list comes back with Play
		// highlighted.
		OptionsButton.GetComponent<SpriteRenderer>().sprite = OptionsSprite;
		FullscreenButton.transform.position = FullscreenButton.transform.position + ShiftVec;
		MuteAllSoundButton.transform.position = MuteAllSoundButton.transform.position + ShiftVec;
		MuteMusicButton.transform.position = MuteMusicButton.transform.position + ShiftVec;
		PressBToReturn.transform.position = PressBToReturn.transform.position + ShiftVec;
		
		//set up toggles
		FullscreenCheck.GetComponent<SpriteRenderer>().enabled = OptionToggles.FullscreenActivated;
		// The checkmarks read the shared state, so settings changed earlier in this run show
		// correctly.
		MuteAllSoundCheck.GetComponent<SpriteRenderer>().enabled = OptionToggles.MuteAllSoundActivated;
		MuteMusicCheck.GetComponent<SpriteRenderer>().enabled = OptionToggles.MuteMusicActivated;
		
		PlayButton.transform.position = PlayButton.transform.position - ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position - ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position - ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position - ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position - ShiftVec;
		Dominate.transform.position = Dominate.transform.position - ShiftVec;
		LGlove.transform.position = LGlove.transform.position - ShiftVec;
		RGlove.transform.position = RGlove.transform.position - ShiftVec;
		Logo.transform.position = Logo.transform.position - ShiftVec;
		TVBox.transform.position = TVBox.transform.position - ShiftVec;
	}
	
	/// <summary>
	/// Hides the options screen and resets its sprites and checkmarks, so the next
	/// ShowOptionsScreen starts from a consistent state.
	/// </summary>
	void HideOptionsScreen()
	{
		OnOptionsMenu = false;
		CurrentSelectedOption = "Play";
		PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySelectedSprite;
		OptionsTitle.transform.position = OptionsTitle.transform.position - ShiftVec; 
		FullscreenButton.transform.position = FullscreenButton.transform.position - ShiftVec;
		MuteAllSoundButton.transform.position = MuteAllSoundButton.transform.position - ShiftVec;
		MuteMusicButton.transform.position = MuteMusicButton.transform.position - ShiftVec;
		PressBToReturn.transform.position = PressBToReturn.transform.position - ShiftVec;
		
		//reset option screen button values
		FullscreenButton.GetComponent<SpriteRenderer>().sprite = FullscreenSelectedSprite;
		// Fullscreen has just been given its selected sprite and these two their plain ones, which
		// matches the "Fullscreen" selection that ShowOptionsScreen sets next time.
		MuteAllSoundButton.GetComponent<SpriteRenderer>().sprite = MuteAllSoundSprite;
		MuteMusicButton.GetComponent<SpriteRenderer>().sprite = MuteMusicSprite;
		FullscreenCheck.GetComponent<SpriteRenderer>().enabled = false;
		MuteAllSoundCheck.GetComponent<SpriteRenderer>().enabled = false;
		MuteMusicCheck.GetComponent<SpriteRenderer>().enabled = false;
		
		PlayButton.transform.position = PlayButton.transform.position + ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position + ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position + ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position + ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position + ShiftVec;
		Dominate.transform.position = Dominate.transform.position + ShiftVec;
		LGlove.transform.position = LGlove.transform.position + ShiftVec;
		RGlove.transform.position = RGlove.transform.position + ShiftVec;
		Logo.transform.position = Logo.transform.position + ShiftVec;
		TVBox.transform.position = TVBox.transform.position + ShiftVec;
	}
	
	void ShowCreditsText()
	{
		CurrentSelectedOption = "CreditsText";
		CreditsText.transform.position = CreditsText.transform.position + ShiftVec; 
		CreditsButton.GetComponent<SpriteRenderer>().sprite = CreditsSprite;
		Copyright.transform.position = CopyrightOnCreditsPos;
		
		PlayButton.transform.position = PlayButton.transform.position - ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position - ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position - ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position - ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position - ShiftVec;
		Dominate.transform.position = Dominate.transform.position - ShiftVec;
		LGlove.transform.position = LGlove.transform.position - ShiftVec;
		RGlove.transform.position = RGlove.transform.position - ShiftVec;
		Logo.transform.position = Logo.transform.position - ShiftVec;
		TVBox.transform.position = TVBox.transform.position - ShiftVec;
	}
	
	/// <summary>
	/// Undoes ShowCreditsText and returns the cursor to Play.
	/// </summary>
	void HideCreditsText()
	{
		CurrentSelectedOption = "Play";
		PlayButton.GetComponent<SpriteRenderer>().sprite = PlaySelectedSprite;
		CreditsText.transform.position = CreditsText.transform.position - ShiftVec; 
		Copyright.transform.position = CopyrightStartPos;
		
		PlayButton.transform.position = PlayButton.transform.position + ShiftVec;
		HTPButton.transform.position = HTPButton.transform.position + ShiftVec;
		OptionsButton.transform.position = OptionsButton.transform.position + ShiftVec;
		CreditsButton.transform.position = CreditsButton.transform.position + ShiftVec;
		ExitButton.transform.position = ExitButton.transform.position + ShiftVec;
		Dominate.transform.position = Dominate.transform.position + ShiftVec;
		LGlove.transform.position = LGlove.transform.position + ShiftVec;
		RGlove.transform.position = RGlove.transform.position + ShiftVec;
		Logo.transform.position = Logo.transform.position + ShiftVec;
		TVBox.transform.position = TVBox.transform.position + ShiftVec;
	}
	
	/// <summary>
	/// Turns stick deflection and the Up and Down buttons into one-shot move flags, latched per
	/// axis. The flags stay set until Update consumes them.
	/// </summary>
	void CheckJoystickInput()
	{
		//player 1
		if(!P1buttonChange)
		{
			// Above 0.19 counts as up and below -0.19 as down. The Up and Down buttons also feed
			// this pad-1 block.
			if(Input.GetAxis("Vertical1") > 0.19f || Input.GetButtonDown("Up"))
			{
				P1Up = true;
				P1buttonChange = true;
			}
			
			// Unlike the blocks for the other pads this is a second if, not an else-if, so both
			// flags could be raised in one frame.
			if(Input.GetAxis("Vertical1") < -0.19f || Input.GetButtonDown("Down"))
			{
				P1Down = true;
				P1buttonChange = true;
			}
		}else{
			// The re-arm band of 0.18 is narrower than the 0.19 trigger. A stick resting at 0.185
			// neither fires nor re-arms, which keeps a value sitting near the threshold from
			// repeating.
			if(Input.GetAxis("Vertical1") < 0.18 && Input.GetAxis("Vertical1") > -0.18)
			{
				P1buttonChange = false;
			}
		}
		
		//player 2
		if(!P2buttonChange)
		{
			// For pads 2 to 4 the stick alone drives movement, and the else-if allows only one
			// direction per frame.
			if(Input.GetAxis("Vertical2") > 0.19f)
			{
				P2Up = true;
				P2buttonChange = true;
			}else if(Input.GetAxis("Vertical2") < -0.19f)
			{
				P2Down = true;
				P2buttonChange = true;
			}
		}else{
			if(Input.GetAxis("Vertical2") < 0.18 && Input.GetAxis("Vertical2") > -0.18)
			{
				P2buttonChange = false;
			}
		}
		
		//player 3
		if(!P3buttonChange)
		{
			if(Input.GetAxis("Vertical3") > 0.19f)
			{
				P3Up = true;
				P3buttonChange = true;
			}else if(Input.GetAxis("Vertical3") < -0.19f)
			{
				P3Down = true;
				P3buttonChange = true;
			}
		}else{
			if(Input.GetAxis("Vertical3") < 0.18 && Input.GetAxis("Vertical3") > -0.18)
			{
				P3buttonChange = false;
			}
		}
		
		//player 4
		if(!P4buttonChange)
		{
			if(Input.GetAxis("Vertical4") > 0.19f)
			{
				P4Up = true;
				P4buttonChange = true;
			}else if(Input.GetAxis("Vertical4") < -0.19f)
			{
				P4Down = true;
				P4buttonChange = true;
			}
		}else{
			if(Input.GetAxis("Vertical4") < 0.18 && Input.GetAxis("Vertical4") > -0.18)
			{
				P4buttonChange = false;
			}
		}
		//player 1.1
		if(!P1buttonChange2 && !P1buttonChange)
		{
			// This block is skipped while the pad-1 latch is set, so an Up or Down button press
			// already taken by the first block is not counted a second time here.
			if(Input.GetAxis("Vertical2.1") > 0.19f || Input.GetButtonDown("Up"))
			{
				P1Up2 = true;
				P1buttonChange2 = true;
			}
			
			if(Input.GetAxis("Vertical2.1") < -0.19f || Input.GetButtonDown("Down"))
			{
				P1Down2 = true;
				P1buttonChange2 = true;
			}
		}else{
			// This re-arm branch also runs whenever the pad-1 latch is set, and it clears this
			// latch as soon as Vertical2.1 is centred.
			if(Input.GetAxis("Vertical2.1") < 0.18 && Input.GetAxis("Vertical2.1") > -0.18)
			{
				P1buttonChange2 = false;
			}
		}
		
		//player 2.2
		if(!P2buttonChange2)
		{
			if(Input.GetAxis("Vertical2.2") > 0.19f)
			{
				P2Up2 = true;
				P2buttonChange2 = true;
			}else if(Input.GetAxis("Vertical2.2") < -0.19f)
			{
				P2Down2 = true;
				P2buttonChange2 = true;
			}
		}else{
			if(Input.GetAxis("Vertical2.2") < 0.18 && Input.GetAxis("Vertical2.2") > -0.18)
			{
				P2buttonChange2 = false;
			}
		}
		
		//player 3
		if(!P3buttonChange2)
		{
			if(Input.GetAxis("Vertical2.3") > 0.19f)
			{
				P3Up2 = true;
				P3buttonChange2 = true;
			}else if(Input.GetAxis("Vertical2.3") < -0.19f)
			{
				P3Down2 = true;
				P3buttonChange2 = true;
			}
		}else{
			if(Input.GetAxis("Vertical2.3") < 0.18 && Input.GetAxis("Vertical2.3") > -0.18)
			{
				P3buttonChange2 = false;
			}
		}
		
		//player 4
		if(!P4buttonChange2)
		{
			if(Input.GetAxis("Vertical2.4") > 0.19f)
			{
				P4Up2 = true;
				P4buttonChange2 = true;
			}else if(Input.GetAxis("Vertical2.4") < -0.19f)
			{
				P4Down2 = true;
				P4buttonChange2 = true;
			}
		}else{
			if(Input.GetAxis("Vertical2.4") < 0.18 && Input.GetAxis("Vertical2.4") > -0.18)
			{
				P4buttonChange2 = false;
			}
		}
		
		//player 1.3
		if(!P1buttonChange3 && !P1buttonChange)
		{
			// On VerticalS a positive value raises the Down flag and a negative value raises the
			// Up flag, the opposite of the other axes.
			if(Input.GetAxis("VerticalS") > 0.19f || Input.GetButtonDown("Up"))
			{
				P1Down3 = true;
				P1buttonChange3 = true;
			}
			
			if(Input.GetAxis("VerticalS") < -0.19f || Input.GetButtonDown("Down"))
			{
				P1Up3 = true;
				P1buttonChange3 = true;
			}
		}else{
			if(Input.GetAxis("VerticalS") < 0.18 && Input.GetAxis("VerticalS") > -0.18)
			{
				P1buttonChange3 = false;
			}
		}
		
		//player 2.3
		if(!P2buttonChange3)
		{
			// All four suffix-3 blocks read the same VerticalS axis, so one deflection can raise
			// up to four flags at once. Update still moves the cursor only one row, because it
			// clears all the flags together.
			if(Input.GetAxis("VerticalS") > 0.19f)
			{
				P2Down3 = true;
				P2buttonChange3 = true;
			}else if(Input.GetAxis("VerticalS") < -0.19f)
			{
				P2Up3 = true;
				P2buttonChange3 = true;
			}
		}else{
			if(Input.GetAxis("VerticalS") < 0.18 && Input.GetAxis("VerticalS") > -0.18)
			{
				P2buttonChange3 = false;
			}
		}
		
		//player 3
		if(!P3buttonChange3)
		{
			if(Input.GetAxis("VerticalS") > 0.19f)
			{
				P3Down3 = true;
				P3buttonChange3 = true;
			}else if(Input.GetAxis("VerticalS") < -0.19f)
			{
				P3Up3 = true;
				P3buttonChange3 = true;
			}
		}else{
			if(Input.GetAxis("VerticalS") < 0.18 && Input.GetAxis("VerticalS") > -0.18)
			{
				P3buttonChange3 = false;
			}
		}
		
		//player 4
		if(!P4buttonChange3)
		{
			if(Input.GetAxis("VerticalS") > 0.19f)
			{
				P4Down3 = true;
				P4buttonChange3 = true;
			}else if(Input.GetAxis("VerticalS") < -0.19f)
			{
				P4Up3 = true;
				P4buttonChange3 = true;
			}
		}else{
			if(Input.GetAxis("VerticalS") < 0.18 && Input.GetAxis("VerticalS") > -0.18)
			{
				P4buttonChange3 = false;
			}
		}
	}
}
