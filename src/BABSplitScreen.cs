/*
 * Lays out split-screen views for up to four players when the scene starts. Start finds Player1 to
 * Player4 by name and enables each found player's camera. It turns on their state machines when
 * AutoPlay is set. SortCameras then gives each camera a screen rectangle and records its slot in
 * PNState. SortBorders and SetUpMainCamera read those slot codes to place each player's outside
 * and middle border objects, so SortCameras must run first. Only a three-player game enables
 * MainCam; every other count disables it.
 */
using UnityEngine;

public class BABSplitScreen : MonoBehaviour {
	/// <summary>
	/// Each is null when no object of that name exists in the scene at Start.
	/// </summary>
	private GameObject Player1, Player2, Player3, Player4;
	/// <summary>
	/// True for each player found; SortCameras branches on these flags, not on the GameObject
	/// references.
	/// </summary>
	private bool P1, P2, P3, P4;
	/// <summary>
	/// Stay null for absent players; SortCameras only touches cameras whose flag is set.
	/// </summary>
	private Camera P1Cam, P2Cam, P3Cam, P4Cam;
	/// <summary>
	/// Must be assigned in the inspector, since Start dereferences it whatever the player count.
	/// </summary>
	public GameObject MainCam;
	/// <summary>
	/// Slot codes are 0 TopHalf, 1 BottomHalf, 2 TopLeft, 3 TopRight, 4 BottomLeft and 5
	/// BottomRight. A lone fullscreen player keeps -1, so SortBorders moves none of its borders.
	/// </summary>
	private int P1State = -1, P2State = -1, P3State = -1, P4State = -1; // Remember that these are sorted left to right and up top down.  -1 means not used.

	//Used to swap layers when switching to and from fullscreen each time
	int MainCamLayer = 22;

	//These rectangles eat up percentage-based chunks of the screen properties (height and width).
	Rect TopHalf    = new Rect(0, Screen.height/2, Screen.width, Screen.height/2);
	/// <summary>
	/// These rectangles are computed once, when the component is constructed, from the screen size
	/// at that moment, using integer division. Camera.pixelRect has its origin at the bottom-left,
	/// so a y of Screen.height/2 is the upper half. At 1280x720, TopHalf is (0, 360, 1280, 360) and
	/// this one is (0, 0, 1280, 360). A height of 721 gives two 360-pixel halves, one row short of
	/// the full height.
	/// </summary>
	Rect BottomHalf = new Rect(0, 0,               Screen.width, Screen.height/2);
	Rect TopLeft     = new Rect(0,             Screen.height/2, Screen.width/2, Screen.height/2);
	Rect TopRight    = new Rect(Screen.width/2, Screen.height/2, Screen.width/2, Screen.height/2);
	Rect BottomLeft  = new Rect(0,             0,               Screen.width/2, Screen.height/2);
	Rect BottomRight = new Rect(Screen.width/2,0,               Screen.width/2, Screen.height/2);
	/// <summary>
	/// Used only when exactly one player is found.
	/// </summary>
	Rect FullScreen  = new Rect(0,             0,               Screen.width,   Screen.height  );

	/// <summary>
	/// Holds each player's border objects, which are set in the inspector. SortBorders and
	/// SetUpMainCamera move them to the slot positions stored inside.
	/// </summary>
	public OutsideBorderObjects OutsideBorder = new OutsideBorderObjects(); //Border around edge of camera view
	/// <summary>
	/// Also carries the sprite that SortBorders applies in two-player layouts.
	/// </summary>
	public MiddleSplitObjects MiddleBorder = new MiddleSplitObjects(); //Border that sits in the middle of the screen, usually making a the split between players

	//Finds and Grabs needed objects, sorts them in correct order, and gives final assignments.

	void Start () {
		//Grab working player objects.
		Player1 = GameObject.Find ("Player1");
		Player2 = GameObject.Find ("Player2");
		Player3 = GameObject.Find ("Player3");
		Player4 = GameObject.Find ("Player4");
		// Lets Start tell a three-player game from the others; it ends between 0 and 4.
		int ActivePlayers = 0;

		// Each player object needs a third child whose first child has a Camera. GetChild throws
		// when an index is out of range, and a missing Camera makes the enabled line throw.
		if (Player1 != null) {
			P1 = true;
			P1Cam = Player1.transform.GetChild(2).GetChild(0).camera;
			P1Cam.enabled = true;
			ActivePlayers++;
		}

		// Same pattern for Player2. The counter ignores which numbers are present, so Player1 and
		// Player3 alone still count as two.
		if (Player2 != null) {
			P2 = true;
			P2Cam = Player2.transform.GetChild(2).GetChild(0).camera;
			P2Cam.enabled = true;
			ActivePlayers++;
		}

		if (Player3 != null) {
			P3 = true;
			P3Cam = Player3.transform.GetChild(2).GetChild(0).camera;
			P3Cam.enabled = true;
			ActivePlayers++;
		}

		if (Player4 != null) {
			P4 = true;
			P4Cam = Player4.transform.GetChild(2).GetChild(0).camera;
			P4Cam.enabled = true;
			ActivePlayers++;
		}

		//Enables state machine for all active players if AutoPlay is on.
		GameObject AutoPlayGameObject = GameObject.Find ("AutoPlayGameObject");
		// AutoPlayGameObject must be in the scene with a PersistentScriptForAutoPlay component, or
		// these lines throw before any layout is done.
		PersistentScriptForAutoPlay PersistentScriptForAutoPlay = AutoPlayGameObject.GetComponent<PersistentScriptForAutoPlay> ();
		// When AutoPlay is set, each found player's StateMachineController gets
		// StateMachineActivated set to true; the null checks skip absent players.
		if (PersistentScriptForAutoPlay.AutoPlay) {
			if(Player1 != null){
				StateMachineController P1StateMachineController = GameObject.Find ("Player1").GetComponent<StateMachineController>();
				P1StateMachineController.StateMachineActivated = true;
			}
			if(Player2 != null){
				StateMachineController P2StateMachineController = GameObject.Find ("Player2").GetComponent<StateMachineController>();
				P2StateMachineController.StateMachineActivated = true;
			}
			if(Player3 != null){
				StateMachineController P3StateMachineController = GameObject.Find ("Player3").GetComponent<StateMachineController>();
				P3StateMachineController.StateMachineActivated = true;
			}
			if(Player4 != null){
				StateMachineController P4StateMachineController = GameObject.Find ("Player4").GetComponent<StateMachineController>();
				P4StateMachineController.StateMachineActivated = true;
			}
		}

		// Must run before SetUpMainCamera and SortBorders, which read the slot codes it writes.
		SortCameras();
		// Three players leave the bottom-right quadrant without a player camera. SetUpMainCamera
		// turns MainCam on and moves the one unused player's borders to the BR values.
		if(ActivePlayers == 3) // Checks for three player game
		{
			SetUpMainCamera();
		}
		else
		{
			// With zero, one, two or four players, MainCam stays off.
			MainCam.camera.enabled = false;
		}
		// Runs after SetUpMainCamera but only repositions players that have a slot code, so it
		// does not overwrite the unused player's borders set there.
		SortBorders ();
	}

	/// <summary>
	/// Does nothing per frame; the layout stays as Start set it.
	/// </summary>
	void Update () {
	}

	//Sort which camera each player uses in which location, also gives states to help border identification.
	void SortCameras ()
	{
		// Branches on the flags, lowest player number first. With three or four players, the
		// active players fill TopLeft, TopRight and BottomLeft in number order; with two, they
		// take TopHalf then BottomHalf. For example, Player2 and Player4 alone reach the
		// P2-then-P4 branch: P2 gets TopHalf (code 0) and P4 gets BottomHalf (code 1).
		if(P1){
			if(P2){

				if(P3){

					// Four players is the only layout that uses BottomRight and slot code 5.
					if(P4){
						P1Cam.pixelRect = TopLeft;
						P2Cam.pixelRect = TopRight;
						P3Cam.pixelRect = BottomLeft;
						P4Cam.pixelRect = BottomRight;
						P1State = 2;
						P2State = 3;
						P3State = 4;
						P4State = 5;             
					}
					else
					{
						// With Player1 to Player3, BottomRight is left unassigned here.
						P1Cam.pixelRect = TopLeft; //Player1, Top Left
						P2Cam.pixelRect = TopRight; //Player2, Top Right
						P3Cam.pixelRect = BottomLeft; //Player3, Bottom Left
						P1State = 2;
						P2State = 3;
						P3State = 4;
					}

				}
				else if(P4)
				{
					P1Cam.pixelRect = TopLeft; 
					P2Cam.pixelRect = TopRight; 
					P4Cam.pixelRect = BottomLeft; 
					P1State = 2;
					P2State = 3;
					P4State = 4;
				}
				else
				{
					// Two players are stacked as top and bottom halves, with codes 0 and 1.
					P1Cam.pixelRect = TopHalf; //Player1, TopHalf of screen
					P2Cam.pixelRect = BottomHalf; //Player2, BottomHalf of screen
					P1State = 0;
					P2State = 1;
				}

			}

			else if(P3){
				if(P4)
				{
					P1Cam.pixelRect = TopLeft; 
					P3Cam.pixelRect = TopRight;
					P4Cam.pixelRect = BottomLeft;
					P1State = 2;
					P3State = 3;
					P4State = 4;
				}
				else 
				{
					P1Cam.pixelRect = TopHalf; //Player1, TopHalf of screen
					P3Cam.pixelRect = BottomHalf; //Player3, BottomHalf of screen
					P1State = 0;
					P3State = 1;
				}
			}

			else if(P4)
			{
				P1Cam.pixelRect = TopHalf; //Player1, TopHalf of screen
				P4Cam.pixelRect = BottomHalf; //Player4, BottomHalf of screen
				P1State = 0;
				P4State = 1;
			}

			else
			{
				// One player gets the full screen, and the slot code stays -1.
				P1Cam.pixelRect = FullScreen; //Player1, Fullscreen
			}
		}

		else if(P2){

			if(P3){
				if(P4)
				{
					P2Cam.pixelRect = TopLeft; 
					P3Cam.pixelRect = TopRight;
					P4Cam.pixelRect = BottomLeft;
					P2State = 2;
					P3State = 3;
					P4State = 4;
				}
				else 
				{
					P2Cam.pixelRect = TopHalf; //Player2, TopHalf of screen
					P3Cam.pixelRect = BottomHalf; //Player3, BottomHalf of screen
					P2State = 0;
					P3State = 1;
				}
			}

			else if(P4)
			{
				P2Cam.pixelRect = TopHalf; //Player2, TopHalf of screen
				P4Cam.pixelRect = BottomHalf; //Player4, BottomHalf of screen
				P2State = 0;
				P4State = 1;
			}

			else
			{
				P2Cam.pixelRect = FullScreen; //Player2, Fullscreen
			}
		}

		else if(P3){
			if(P4)
			{
				P3Cam.pixelRect = TopHalf; //Player3, TopHalf of screen
				P4Cam.pixelRect = BottomHalf; //Player4, BottomHalf of screen
				P3State = 0;
				P4State = 1;
			}
			else
			{
				P3Cam.pixelRect = FullScreen; //Player3, Fullscreen
			}
		}

		else if(P4)
		{
			// Handles Player4 alone. When no flag is set, no branch runs and every code stays -1.
			P4Cam.pixelRect = FullScreen; //Player4, Fullscreen
		}
	}

	//Sets border positions, sizes, and textures
	void SortBorders () 
	{
		// Maps each player's slot code to the matching position and scale pairs in both border
		// holders. Codes 0 and 1 also swap the middle border's GUITexture to the two-player
		// sprite; codes 2 to 5 leave the object's texture as it is. A code of -1 skips the player,
		// and no case handles any other value.
		if (P1State != -1) 
		{              
			switch (P1State) 
			{
			case 0: //TopHalf
				OutsideBorder.P1.transform.position = OutsideBorder.THPos;
				OutsideBorder.P1.transform.localScale = OutsideBorder.THScale;
				MiddleBorder.P1.transform.position = MiddleBorder.THPos;
				MiddleBorder.P1.transform.localScale = MiddleBorder.THScale;
				// Needs a GUITexture on the middle border object and TwoPlayerSplit set in the
				// inspector.
				MiddleBorder.P1.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				break;
			case 1: //BottomHalf
				OutsideBorder.P1.transform.position = OutsideBorder.BHPos;
				OutsideBorder.P1.transform.localScale = OutsideBorder.BHScale;
				MiddleBorder.P1.transform.position = MiddleBorder.BHPos;
				MiddleBorder.P1.transform.localScale = MiddleBorder.BHScale;
				MiddleBorder.P1.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				break;
			case 2: //TopLeft
				OutsideBorder.P1.transform.position = OutsideBorder.TLPos;
				OutsideBorder.P1.transform.localScale = OutsideBorder.TLScale;
				MiddleBorder.P1.transform.position = MiddleBorder.TLPos;
				MiddleBorder.P1.transform.localScale = MiddleBorder.TLScale;
				break;
			case 3: //TopRight
				OutsideBorder.P1.transform.position = OutsideBorder.TRPos;
				OutsideBorder.P1.transform.localScale = OutsideBorder.TRScale;
				MiddleBorder.P1.transform.position = MiddleBorder.TRPos;
				MiddleBorder.P1.transform.localScale = MiddleBorder.TRScale;
				break;
			case 4: //BottomLeft
				OutsideBorder.P1.transform.position = OutsideBorder.BLPos;
				OutsideBorder.P1.transform.localScale = OutsideBorder.BLScale;
				MiddleBorder.P1.transform.position = MiddleBorder.BLPos;
				MiddleBorder.P1.transform.localScale = MiddleBorder.BLScale;
				break;
			case 5: //BottomRight
				OutsideBorder.P1.transform.position = OutsideBorder.BRPos;
				OutsideBorder.P1.transform.localScale = OutsideBorder.BRScale;
				MiddleBorder.P1.transform.position = MiddleBorder.BRPos;
				MiddleBorder.P1.transform.localScale = MiddleBorder.BRScale;
				break;
			}
		}
		
		// Same mapping for Player2's border objects; the four blocks differ only in which player
		// slot they write.
		if (P2State != -1) 
			
		{              
			switch (P2State) 
			{
			case 0: //TopHalf
				OutsideBorder.P2.transform.position = OutsideBorder.THPos;
				OutsideBorder.P2.transform.localScale = OutsideBorder.THScale;
				MiddleBorder.P2.transform.position = MiddleBorder.THPos;
				MiddleBorder.P2.transform.localScale = MiddleBorder.THScale;
				MiddleBorder.P2.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				
				break;
			case 1: //BottomHalf
				OutsideBorder.P2.transform.position = OutsideBorder.BHPos;
				OutsideBorder.P2.transform.localScale = OutsideBorder.BHScale;
				MiddleBorder.P2.transform.position = MiddleBorder.BHPos;
				MiddleBorder.P2.transform.localScale = MiddleBorder.BHScale;
				MiddleBorder.P2.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				break;
				
			case 2: //TopLeft
				OutsideBorder.P2.transform.position = OutsideBorder.TLPos;
				OutsideBorder.P2.transform.localScale = OutsideBorder.TLScale;
				MiddleBorder.P2.transform.position = MiddleBorder.TLPos;
				MiddleBorder.P2.transform.localScale = MiddleBorder.TLScale;
				break;
				
			case 3: //TopRight
				OutsideBorder.P2.transform.position = OutsideBorder.TRPos;
				OutsideBorder.P2.transform.localScale = OutsideBorder.TRScale;
				MiddleBorder.P2.transform.position = MiddleBorder.TRPos;
				MiddleBorder.P2.transform.localScale = MiddleBorder.TRScale;
				break;
				
			case 4: //BottomLeft
				OutsideBorder.P2.transform.position = OutsideBorder.BLPos;
				OutsideBorder.P2.transform.localScale = OutsideBorder.BLScale;
				MiddleBorder.P2.transform.position = MiddleBorder.BLPos;
				MiddleBorder.P2.transform.localScale = MiddleBorder.BLScale;
				break;
				
			case 5: //BottomRight
				OutsideBorder.P2.transform.position = OutsideBorder.BRPos;
				OutsideBorder.P2.transform.localScale = OutsideBorder.BRScale;
				MiddleBorder.P2.transform.position = MiddleBorder.BRPos;
				MiddleBorder.P2.transform.localScale = MiddleBorder.BRScale;
				break;
			}
		}
		
		// Player3's borders. In a Player1-to-Player3 game, code 4 puts them at the BL values.
		if (P3State != -1) 
			
		{              
			switch (P3State) 
			{
			case 0: //TopHalf
				OutsideBorder.P3.transform.position = OutsideBorder.THPos;
				OutsideBorder.P3.transform.localScale = OutsideBorder.THScale;
				MiddleBorder.P3.transform.position = MiddleBorder.THPos;
				MiddleBorder.P3.transform.localScale = MiddleBorder.THScale;
				MiddleBorder.P3.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				
				break;
			case 1: //BottomHalf
				OutsideBorder.P3.transform.position = OutsideBorder.BHPos;
				OutsideBorder.P3.transform.localScale = OutsideBorder.BHScale;
				MiddleBorder.P3.transform.position = MiddleBorder.BHPos;
				MiddleBorder.P3.transform.localScale = MiddleBorder.BHScale;
				MiddleBorder.P3.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				break;
				
			case 2: //TopLeft
				OutsideBorder.P3.transform.position = OutsideBorder.TLPos;
				OutsideBorder.P3.transform.localScale = OutsideBorder.TLScale;
				MiddleBorder.P3.transform.position = MiddleBorder.TLPos;
				MiddleBorder.P3.transform.localScale = MiddleBorder.TLScale;
				break;
				
			case 3: //TopRight
				OutsideBorder.P3.transform.position = OutsideBorder.TRPos;
				OutsideBorder.P3.transform.localScale = OutsideBorder.TRScale;
				MiddleBorder.P3.transform.position = MiddleBorder.TRPos;
				MiddleBorder.P3.transform.localScale = MiddleBorder.TRScale;
				break;
				
			case 4: //BottomLeft
				OutsideBorder.P3.transform.position = OutsideBorder.BLPos;
				OutsideBorder.P3.transform.localScale = OutsideBorder.BLScale;
				MiddleBorder.P3.transform.position = MiddleBorder.BLPos;
				MiddleBorder.P3.transform.localScale = MiddleBorder.BLScale;
				break;
				
			case 5: //BottomRight
				OutsideBorder.P3.transform.position = OutsideBorder.BRPos;
				OutsideBorder.P3.transform.localScale = OutsideBorder.BRScale;
				MiddleBorder.P3.transform.position = MiddleBorder.BRPos;
				MiddleBorder.P3.transform.localScale = MiddleBorder.BRScale;
				break;
			}
		} 
		
		// Player4's borders; code 5 occurs only in four-player games.
		if (P4State != -1) 
			
		{              
			switch (P4State) 
			{
			case 0: //TopHalf
				OutsideBorder.P4.transform.position = OutsideBorder.THPos;
				OutsideBorder.P4.transform.localScale = OutsideBorder.THScale;
				MiddleBorder.P4.transform.position = MiddleBorder.THPos;
				MiddleBorder.P4.transform.localScale = MiddleBorder.THScale;
				MiddleBorder.P4.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				
				break;
			case 1: //BottomHalf
				OutsideBorder.P4.transform.position = OutsideBorder.BHPos;
				OutsideBorder.P4.transform.localScale = OutsideBorder.BHScale;
				MiddleBorder.P4.transform.position = MiddleBorder.BHPos;
				MiddleBorder.P4.transform.localScale = MiddleBorder.BHScale;
				MiddleBorder.P4.guiTexture.texture = MiddleBorder.TwoPlayerSplit.texture;
				break;
				
			case 2: //TopLeft
				OutsideBorder.P4.transform.position = OutsideBorder.TLPos;
				OutsideBorder.P4.transform.localScale = OutsideBorder.TLScale;
				MiddleBorder.P4.transform.position = MiddleBorder.TLPos;
				MiddleBorder.P4.transform.localScale = MiddleBorder.TLScale;
				break;
				
			case 3: //TopRight
				OutsideBorder.P4.transform.position = OutsideBorder.TRPos;
				OutsideBorder.P4.transform.localScale = OutsideBorder.TRScale;
				MiddleBorder.P4.transform.position = MiddleBorder.TRPos;
				MiddleBorder.P4.transform.localScale = MiddleBorder.TRScale;
				break;
				
			case 4: //BottomLeft
				OutsideBorder.P4.transform.position = OutsideBorder.BLPos;
				OutsideBorder.P4.transform.localScale = OutsideBorder.BLScale;
				MiddleBorder.P4.transform.position = MiddleBorder.BLPos;
				MiddleBorder.P4.transform.localScale = MiddleBorder.BLScale;
				break;
				
			case 5: //BottomRight
				OutsideBorder.P4.transform.position = OutsideBorder.BRPos;
				OutsideBorder.P4.transform.localScale = OutsideBorder.BRScale;
				MiddleBorder.P4.transform.position = MiddleBorder.BRPos;
				MiddleBorder.P4.transform.localScale = MiddleBorder.BRScale;
				break;
			}
		}
	}

	/// <summary>
	/// Called only when exactly three players are found, after SortCameras. It enables MainCam and
	/// takes the first player number whose slot code is -1, which is the one absent player. It
	/// places that player's outside and middle borders at the BR position and scale and moves both
	/// objects to MainCamLayer. For example, with Player1, Player2 and Player4 present, P3State
	/// stays -1, so Player3's border objects are used.
	/// </summary>
	void SetUpMainCamera ()
	{
		MainCam.camera.enabled = true;
		if(P1State == -1)
		{          
			OutsideBorder.P1.transform.position = OutsideBorder.BRPos;
			OutsideBorder.P1.transform.localScale = OutsideBorder.BRScale;
			MiddleBorder.P1.transform.position = MiddleBorder.BRPos;
			MiddleBorder.P1.transform.localScale = MiddleBorder.BRScale;

			//Swap Layers
			OutsideBorder.P1.layer = MainCamLayer;
			// Setting layer changes only these two objects, not their children.
			MiddleBorder.P1.layer = MainCamLayer;
		}
		
		else if(P2State == -1)
		{       
			OutsideBorder.P2.transform.position = OutsideBorder.BRPos;
			OutsideBorder.P2.transform.localScale = OutsideBorder.BRScale;
			MiddleBorder.P2.transform.position = MiddleBorder.BRPos;
			MiddleBorder.P2.transform.localScale = MiddleBorder.BRScale;

			//Swap Layers
			OutsideBorder.P2.layer = MainCamLayer;
			MiddleBorder.P2.layer = MainCamLayer;
		}
		
		else if(P3State == -1)
		{       
			OutsideBorder.P3.transform.position = OutsideBorder.BRPos;
			OutsideBorder.P3.transform.localScale = OutsideBorder.BRScale;
			MiddleBorder.P3.transform.position = MiddleBorder.BRPos;
			MiddleBorder.P3.transform.localScale = MiddleBorder.BRScale;

			//Swap Layers
			OutsideBorder.P3.layer = MainCamLayer;
			MiddleBorder.P3.layer = MainCamLayer;
		}
		
		else if(P4State == -1)
		{          
			OutsideBorder.P4.transform.position = OutsideBorder.BRPos;
			OutsideBorder.P4.transform.localScale = OutsideBorder.BRScale;
			MiddleBorder.P4.transform.position = MiddleBorder.BRPos;
			MiddleBorder.P4.transform.localScale = MiddleBorder.BRScale;

			//Swap Layers
			OutsideBorder.P4.layer = MainCamLayer;
			MiddleBorder.P4.layer = MainCamLayer;
		}
		
	}

	//Outside border objects, POSITIONS and SCALES
	[System.Serializable]
	public class OutsideBorderObjects
	{
		public GameObject P1, P2, P3, P4; //Drag Outside border objects into their respective player slots, with MiddleBorder P1==P1 slot, P2==P2 slot, etc...

		/// <summary>
		/// NonSerialized means these values are not saved with the scene or shown in the inspector,
		/// so tuning them means editing this code. The TH and BH slots use a narrower x scale than
		/// the quadrant slots.
		/// </summary>
		[System.NonSerialized]
		public Vector3 THPos = new Vector3(.608f, 0.135f, 0f), THScale = new Vector3(1.42f, 2f, 2f);

		[System.NonSerialized]
		public Vector3 BHPos = new Vector3(.608f, 0.86f, 0f), BHScale = new Vector3(1.42f, 2f, 2f);

		[System.NonSerialized]
		public Vector3 TLPos = new Vector3(.858f, 0.135f, 0f), TLScale = new Vector3(2f, 2f, 2f);
		
		[System.NonSerialized]
		public Vector3 TRPos = new Vector3(.446f, 0.135f, 0f), TRScale = new Vector3(2f, 2f, 2f);

		[System.NonSerialized]
		public Vector3 BLPos = new Vector3(.858f, 0.86f, 0f), BLScale = new Vector3(2f, 2f, 2f);
		
		[System.NonSerialized]
		public Vector3 BRPos = new Vector3(.446f, 0.86f, 0f), BRScale = new Vector3(2f, 2f, 2f);
	}

	//Middle border objects, POSITIONS and SCALES
	[System.Serializable]
	public class MiddleSplitObjects
	{
		public GameObject P1, P2, P3, P4; //Drag Middle Border objects into their respective player slots, with MiddleBorder P1==P1 slot, P2==P2 slot, etc...
		/// <summary>
		/// Only its texture is used, and only for slot codes 0 and 1.
		/// </summary>
		public Sprite TwoPlayerSplit;
		
		/// <summary>
		/// Middle positions sit at z -1, where the outside border's sit at 0. For a GUITexture, x
		/// and y are viewport fractions from 0 to 1.
		/// </summary>
		[System.NonSerialized]
		public Vector3 THPos = new Vector3(.5f, 0f, -1f), THScale = new Vector3(1f, 2f, 1f);
		
		[System.NonSerialized]
		public Vector3 BHPos = new Vector3(.5f, 1f, -1f), BHScale = new Vector3(1f, 2f, 1f);

		[System.NonSerialized]
		public Vector3 TLPos = new Vector3(1f, 0f, -1f), TLScale = new Vector3(2f, 2f, 1f);
		
		[System.NonSerialized]
		public Vector3 TRPos = new Vector3(0f, 0f, -1f), TRScale = new Vector3(2f, 2f, 1f);
		
		[System.NonSerialized]
		public Vector3 BLPos = new Vector3(1f, 1f, -1f), BLScale = new Vector3(2f, 2f, 1f);
		
		[System.NonSerialized]
		public Vector3 BRPos = new Vector3(0f, 1f, -1f), BRScale = new Vector3(2f, 2f, 1f);
	}
}
