/*
 * Builds, draws and steers a gamepad-driven list of text buttons with Unity's immediate-mode GUI.
 * It serves either as one list for scenes 0, 1 and 2 or as one list per player in a 2-, 3- or
 * 4-player split screen. A constructor calls one of the SetOptions overloads, which picks screen
 * rectangles from the loaded scene index, or from the active player count and player number, and
 * keeps the previously highlighted entry when the list is rebuilt. Display draws the entries and
 * description boxes, CheckForSelection polls one player's controls and reports a select press one
 * call later after a short freeze, and Selection then names the chosen entry. The description
 * strings and the allOptions grid are static, so every Menu instance shares them.
 */
using UnityEngine;

public class Menu
{
    /// <summary>
    /// Highlight state of one entry: up is idle, over is the highlighted entry, and down marks a
    /// select press that CheckForSelection has not yet reported.
    /// </summary>
    public enum ButtonState { up, down, over }

    /// <summary>
    /// One entry of a menu. Because it is a struct, each copy stored in options or allOptions is
    /// independent of the template it was copied from.
    /// </summary>
    public struct MenuOption
    {
        public string name;
		/// <summary>
		/// Text for the description box. When the cursor moves outside scenes 0, 1, 2 and 4,
		/// CheckForSelection copies it into that player's static description.
		/// </summary>
		public string theD;
        /// <summary>
        /// rect is where the button background is drawn and textRect is where the label goes; the
        /// layouts place them at different x positions.
        /// </summary>
        public Rect rect;
        public Rect textRect;
        public ButtonState state;
        public bool isActivated;
    }

	/// <summary>
	/// Copied once from the SplitscreenManager in the three-argument constructor and read by
	/// SetOptions and Display to pick a layout. The one-argument constructor leaves it at 0, so
	/// Display draws no description boxes for that menu.
	/// </summary>
	public int activePlayers;
	public SplitscreenManager SSM;
	/// <summary>
	/// Set to true by every select press in CheckForSelection; this class never sets it back to
	/// false.
	/// </summary>
	public bool doubleCzech;
	
	public static string descriptionP1 = string.Empty;		// Descriptions for player 1 and player 2's menus
	public static string descriptionP2 = string.Empty;		// Descriptions for player 1 and player 2's menus
	/// <summary>
	/// These strings are static, so all Menu instances read and write the same four. Display draws
	/// as many of them as activePlayers calls for.
	/// </summary>
	public static string descriptionP3 = string.Empty;
	public static string descriptionP4 = string.Empty;
	
	/// <summary>
	/// Holds one row per player (index 0 to 3, see playerOne to playerFour) and at most four
	/// entries per row. The multi-player SetOptions copies its finished options into its player's
	/// row, so a list longer than four throws IndexOutOfRangeException there.
	/// </summary>
	static MenuOption[,] allOptions = new MenuOption[4, 4];
	/// <summary>
	/// Returns the shared array itself, since arrays are reference types, so changes made through
	/// it are seen by every caller.
	/// </summary>
	public static MenuOption[,] GetAllOptions()
	{	
		return allOptions;
	}

    ~Menu()
    {
    }

    /// <summary>
    /// Unity input axis and button names, one per player; CheckForSelection picks the set that
    /// matches its playerNum.
    /// </summary>
    const string SELECT_AXISP1 = "Vertical1";
    const string SELECT_AXISP2 = "Vertical2";
    const string SELECT_AXISP3 = "Vertical3";
    const string SELECT_AXISP4 = "Vertical4";
    const string SELECT_BUTTONP1 = "A1";
    const string SELECT_BUTTONP2 = "A2";
    const string SELECT_BUTTONP3 = "A3";
    const string SELECT_BUTTONP4 = "A4";
    /// <summary>
    /// Only the player 1 branch of CheckForSelection checks this button.
    /// </summary>
    const string BACK_BUTTON = "Back1";
    /// <summary>
    /// Button height and how far the label is narrowed relative to its button, both in pixels.
    /// </summary>
    const float RECT_CY = 30, TEXT_INDENT_CX = 13;
	
    /// <summary>
    /// Base button width; the scene 1 and 2 layouts add 100 to it and the split-screen layouts
    /// subtract 10.
    /// </summary>
    float RECT_CX = 100;
    /// <summary>
    /// Seconds during which input is ignored after a select press (this value) and after each
    /// cursor step (the next one), measured in real time since startup.
    /// </summary>
    const float BUTTON_FREEZE_DELAY = 0.1f;
    const float AXIS_FREEZE_DELAY = 0.2f;

    /// <summary>
    /// Real-time instant before which CheckForSelection ignores input. Starting at -1 lets the
    /// first call through, since realtimeSinceStartup is never negative. It is shared by all
    /// playerNum values of this instance.
    /// </summary>
    float noInputUntil = -1;
	
	/// <summary>
	/// Template structs that the loops fill in and copy into options. Fields the loops do not
	/// overwrite, such as isActivated, carry over from the previous build.
	/// </summary>
	private MenuOption moMM = new MenuOption();
	private MenuOption mo1 = new MenuOption();
    private MenuOption mo2 = new MenuOption();
    private MenuOption mo3 = new MenuOption();
    private MenuOption mo4 = new MenuOption();

    /// <summary>
    /// Entries of this menu in display order, indexed by selectedNo; each SetOptions call allocates
    /// it anew.
    /// </summary>
    MenuOption[] options;

	/// <summary>
	/// Row indices into allOptions for players 1 to 4.
	/// </summary>
	private int playerOne = 0;
    private int playerTwo = 1;
    private int playerThree = 2;
    private int playerFour = 3;

    /// <summary>
    /// Index of the highlighted entry in options. The wraparound in CheckForSelection keeps it
    /// within 0 to options.Length - 1.
    /// </summary>
    int selectedNo;
	
	
	void Start()
	{
	}
	
	
	
    /// <summary>
    /// Looks up the GameObject named SplitscreenManager and reads its player count before the
    /// layout step, so SetOptions sees the right activePlayers. GameObject.Find returns null when
    /// no such object exists, and the GetComponent call then throws.
    /// </summary>
    public Menu(string[] optionNames, string[] optionDescriptions, int playerNum)
    { 
        SSM = GameObject.Find("SplitscreenManager").GetComponent<SplitscreenManager>();
        activePlayers = SSM.ActivePlayers;
        SetOptions(optionNames, optionDescriptions, playerNum);
    }
	
	/// <summary>
	/// Single-list form: no description texts and no SplitscreenManager lookup.
	/// </summary>
	public Menu(string[] optionNames)
	{
		SetOptions(optionNames);
	}
	
	// Used for the main (single player) menu only
	public void SetOptions(string[] optionNames)
	{
		// Screen size in pixels. The layout math below uses integer division, so sw / 2 on a
		// 1281-pixel-wide screen is 640.
		int sw = Screen.width, sh = Screen.height;
		string prevSelection = string.Empty;
		// Remembers the highlighted name in lower case, so the same entry stays highlighted after
		// the rebuild if it is still in the list. On the first call options is null and selectedNo
		// falls back to 0.
		if (options != null && options.Length > 0)
		{
			prevSelection = options[selectedNo].name.ToLower();
		}
		
		selectedNo = 0;
		options = new MenuOption[optionNames.Length];

        // Layout is chosen by scene build index. Scenes other than 0, 1 and 2 leave every entry at
        // its default, with a null name and zero rects.
        if (Application.loadedLevel == 0)        // Main Menu
        {
            // Worked example on 1280x720: left = 640 - 75 = 565 and top = 720 / 2 / 2 + 50 = 230.
            // Each following button is 30 + 35 = 65 lower, giving tops of 230, 295 and 360.
            float left = sw / 2 - 75, H = 35,                   // left, space between buttons 
                    top = sh / 2 / 2 + 50;                      // top

            // After the loop the selected entry is marked over. With an empty optionNames that
            // marking throws, because index 0 does not exist.
            int i = 0;
            foreach (string name in optionNames)
            {
                moMM.name = name;
                // The match ignores case; if two names match, the later one wins because the loop
                // keeps overwriting selectedNo.
                if (name.ToLower() == prevSelection) selectedNo = i;
                moMM.rect = new Rect(left, top, RECT_CX, RECT_CY);
                moMM.textRect = new Rect(left, top + 2, RECT_CX - TEXT_INDENT_CX, RECT_CY);
                moMM.state = ButtonState.up;
                // Assigning the struct copies it, so reusing moMM for the next entry leaves this
                // one unchanged.
                options[i++] = moMM;
                top += RECT_CY + H;
            }   options[selectedNo].state = ButtonState.over;
        }

        // Scenes 1 and 2 use the same layout: 200-pixel-wide buttons starting 125 pixels left of
        // centre and 200 pixels below the vertical centre. On a 720-pixel-high screen the tops run
        // 560, 625, 690, and each label sits RECT_CY pixels right of its button's edge.
        if (Application.loadedLevel == 1)        // Player Menu
        {
            float left = sw / 2 - 125, H = 35,                   // left, space between buttons 
                    top = sh / 2 + 200;                      		// top

            int i = 0;
            foreach (string name in optionNames)
            {
                moMM.name = name;
                if (name.ToLower() == prevSelection) selectedNo = i;

                moMM.rect = new Rect(left, top, RECT_CX + 100, RECT_CY);
                moMM.textRect = new Rect(left + RECT_CY, top + 2, RECT_CX + 100 - TEXT_INDENT_CX, RECT_CY);
                moMM.state = ButtonState.up;
                options[i++] = moMM;
                top += RECT_CY + H;
            }   options[selectedNo].state = ButtonState.over;
        }
		
		// Same geometry as the scene 1 layout.
		if (Application.loadedLevel == 2)        // Map Select Menu
        {
            float left = sw / 2 - 125, H = 35,                   	// left, space between buttons 
                    top = sh / 2 + 200;                      		// top

            int i = 0;
            foreach (string name in optionNames)
            {
                moMM.name = name;
                if (name.ToLower() == prevSelection) selectedNo = i;

                moMM.rect = new Rect(left, top, RECT_CX + 100, RECT_CY);
                moMM.textRect = new Rect(left + RECT_CY, top + 2, RECT_CX + 100 - TEXT_INDENT_CX, RECT_CY);
                moMM.state = ButtonState.up;
                options[i++] = moMM;
                top += RECT_CY + H;
            }   options[selectedNo].state = ButtonState.over;
        }
	}
	
	// Used for the simultaneous-splitscreen menu (can be passed {1,2,3,4} for playerNumber)
	public void SetOptions(string[] optionNames, string[] optionDescriptions, int playerNumber)
	{
		// Row gaps: vertHeight for two players, vertHeightMenu for three and horizHeight for four.
		int sw = Screen.width, sh = Screen.height;
		int vertHeight = 35, vertHeightMenu = 25;
		int horizHeight = 25;
        string prevSelection = string.Empty;
		if (options != null && options.Length > 0)
			prevSelection = options[selectedNo].name.ToLower();
		
		selectedNo = 0;
		options = new MenuOption[optionNames.Length];
		
		// Only the branch matching both activePlayers and playerNumber runs; any other pair leaves
		// options as default entries and writes nothing to allOptions. optionDescriptions needs at
		// least as many entries as optionNames, because it is indexed with the same i.
		if (activePlayers == 2)
		{
			int panelHeight = 110, panelWidth = 65;		// horizOffset isn't needed for 2 players' horizontal menus
			if (playerNumber == 1)        // Menu for Player 1 (Top)
			{	
				// Player 1 buttons start at x = sw / 2 - 350 (left - 150) and y = 10, with labels
				// at x = left + 13. Rows step by 30 + 35 = 65.
				float left = sw / 2 - 200, vOffset = 10;
				int i = 0;
				foreach (string name in optionNames)
				{
					mo1.name = name;
					mo1.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo1.rect = new Rect(left - 150, vOffset, RECT_CX, RECT_CY);
						mo1.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX, RECT_CY);
						mo1.state = ButtonState.up;
						options[i++] = mo1;
						vOffset += RECT_CY + vertHeight;
					}
					else
					{
						mo1.rect = new Rect(left - 150, vOffset, RECT_CX, RECT_CY);
						mo1.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX, RECT_CY);
						mo1.state = ButtonState.up;
						options[i++] = mo1;
						vOffset += RECT_CY + vertHeight;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				// Publishes this player's entries into the shared grid. Slots beyond
				// optionNames.Length keep whatever an earlier, longer list left there.
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerOne, j] = options[j];
				}
				mo1.isActivated = true;
			}
			
			if (playerNumber == 2)        // Menu for Player 2
			{
				// On a 720-pixel-high screen this is (720 - 110) / 2 + 65 + 50 = 420, placing the
				// list in the lower half; panelHeight and panelWidth act here only as offsets.
				float left = sw / 2 - 200, vOffset = (sh - panelHeight) / 2 + panelWidth + 50;
				
				int i = 0;
				foreach (string name in optionNames)
				{
					mo2.name = name;
					mo2.theD = optionDescriptions[i];
					
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo2.rect = new Rect(left - 150, vOffset, RECT_CX, RECT_CY);
						// The first row's label uses vOffset without the 2-pixel drop that later
						// rows get.
						mo2.textRect = new Rect(left + TEXT_INDENT_CX, vOffset, RECT_CX - TEXT_INDENT_CX, RECT_CY);
						mo2.state = ButtonState.up;
						options[i++] = mo2;
						vOffset += RECT_CY + vertHeight;
					}
					else
					{
						mo2.rect = new Rect(left - 150, vOffset, RECT_CX, RECT_CY);
						mo2.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX, RECT_CY);
						mo2.state = ButtonState.up;
						options[i++] = mo2;
						vOffset += RECT_CY + vertHeight;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerTwo, j] = options[j];
				}
				mo2.isActivated = true;
			}
		}
		
		if (activePlayers == 3)							// Three Players
		{
			// In the three- and four-player layouts, buttons shrink to 90 by 20 because offsetY is
			// taken off both dimensions. They sit offsetX pixels left of left.
			int panelHeight = 50, panelWidth = 100;		// width
			int offsetX = 100, offsetY = 10;
			
			if (playerNumber == 1)        // Menu for Player 1 (Top Left)
			{
				// Top left: on a 1280-pixel-wide screen left = 640 - 550 = 90, so the button x is
				// -10 and the label x is 103. Rows start at y = 50 and step by 30 + 25 = 55.
				float left = sw / 2 - 550, vOffset = 50;
				int i = 0;
				foreach (string name in optionNames)
				{
					mo1.name = name;
					mo1.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo1.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo1.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo1.state = ButtonState.up;
						options[i++] = mo1;
						vOffset += RECT_CY + vertHeightMenu;
					}
					else
					{
						mo1.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo1.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo1.state = ButtonState.up;
						options[i++] = mo1;
						vOffset += RECT_CY + vertHeightMenu;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerOne, j] = options[j];
				}
				mo1.isActivated = true;
			}
			
			if (playerNumber == 2)        // Menu for Player 2 (Top Right)
			{
				// Top right: left = sw / 2 + 250, so on a 1280-pixel-wide screen the buttons start
				// at x = 790 and the labels at x = 903, from y = 10.
				float left = sw / 2 + 250, vOffset = 10;	// vOffset = up-down placement
				
				int i = 0;

				foreach (string name in optionNames)
				{
					mo2.name = name;
					mo2.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo2.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo2.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo2.state = ButtonState.up;
						options[i++] = mo2;
						vOffset += RECT_CY + vertHeightMenu;
					}
					else
					{
						mo2.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo2.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo2.state = ButtonState.up;
						options[i++] = mo2;
						vOffset += RECT_CY + vertHeightMenu;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerTwo, j] = options[j];
				}
				mo2.isActivated = true;
			}
			
			if (playerNumber == 3)        // Menu for Player 3 (Bottom Left)
			{
				// Bottom left: on a 720-pixel-high screen vOffset = (720 - 50) / 2 + 100 = 435.
				float left = sw / 2 - 550, vOffset = (sh - panelHeight) / 2 + panelWidth;
				
				int i = 0;
				foreach (string name in optionNames)
				{
					mo3.name = name;
					mo3.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo3.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						// As for player 2 with two players, the first row's label has no 2-pixel
						// drop.
						mo3.textRect = new Rect(left + TEXT_INDENT_CX, vOffset, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo3.state = ButtonState.up;
						options[i++] = mo3;
						vOffset += RECT_CY + vertHeightMenu;
					}
					else
					{
						mo3.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo3.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo3.state = ButtonState.up;
						options[i++] = mo3;
						vOffset += RECT_CY + vertHeightMenu;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerThree, j] = options[j];
				}
				mo3.isActivated = true;
			}
		}
		
		// Same positions as the three-player layout plus a bottom-right list for player 4. Rows
		// step by 30 + 25 = 55 via horizHeight.
		if (activePlayers == 4)							// Four Players
		{
			int panelHeight = 50, panelWidth = 100;
			int offsetX = 100, offsetY = 10;
			
			if (playerNumber == 1)        // Menu for Player 1 (Top Left)
			{
				float left = sw / 2 - 550, vOffset = 50;
				int i = 0;
				foreach (string name in optionNames)
				{
					mo1.name = name;
					mo1.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo1.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo1.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo1.state = ButtonState.up;
						options[i++] = mo1;
						vOffset += RECT_CY + horizHeight;
					}
					else
					{
						mo1.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo1.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo1.state = ButtonState.up;
						options[i++] = mo1;
						vOffset += RECT_CY + horizHeight;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerOne, j] = options[j];
				}
				mo1.isActivated = true;
			}
			
			if (playerNumber == 2)        // Menu for Player 2 (Top Right)
			{
				float left = sw / 2 + 250, vOffset = 10;	// vOffset = up-down placement
				
				int i = 0;

				foreach (string name in optionNames)
				{
					mo2.name = name;
					mo2.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo2.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo2.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo2.state = ButtonState.up;
						options[i++] = mo2;
						vOffset += RECT_CY + horizHeight;
					}
					else
					{
						mo2.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo2.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo2.state = ButtonState.up;
						options[i++] = mo2;
						vOffset += RECT_CY + horizHeight;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerTwo, j] = options[j];
				}
				mo2.isActivated = true;
			}
			
			if (playerNumber == 3)        // Menu for Player 3 (Bottom Left)
			{
				float left = sw / 2 - 550, vOffset = (sh - panelHeight) / 2 + panelWidth;
				
				int i = 0;
				foreach (string name in optionNames)
				{
					mo3.name = name;
					mo3.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo3.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo3.textRect = new Rect(left + TEXT_INDENT_CX, vOffset, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo3.state = ButtonState.up;
						options[i++] = mo3;
						vOffset += RECT_CY + horizHeight;
					}
					else
					{
						mo3.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo3.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo3.state = ButtonState.up;
						options[i++] = mo3;
						vOffset += RECT_CY + horizHeight;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerThree, j] = options[j];
				}
				mo3.isActivated = true;
			}
			
			if (playerNumber == 4)        // Menu for Player 4 (Bottom Right)
			{
				// Bottom right combines player 2's x with player 3's y.
				float left = sw / 2 + 250, vOffset = (sh - panelHeight) / 2 + panelWidth;
				
				int i = 0;
				foreach (string name in optionNames)
				{
					mo4.name = name;
					mo4.theD = optionDescriptions[i];
					
					if (name.ToLower() == prevSelection) selectedNo = i;
					
					if (i == 0)		
					{	
						mo4.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo4.textRect = new Rect(left + TEXT_INDENT_CX, vOffset, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo4.state = ButtonState.up;
						options[i++] = mo4;
						vOffset += RECT_CY + horizHeight;
					}
					else
					{
						mo4.rect = new Rect(left - offsetX, vOffset, RECT_CX - offsetY, RECT_CY - offsetY);
						mo4.textRect = new Rect(left + TEXT_INDENT_CX, vOffset + 2, RECT_CX - TEXT_INDENT_CX - offsetY, RECT_CY - offsetY);
						mo4.state = ButtonState.up;
						options[i++] = mo4;
						vOffset += RECT_CY + horizHeight;
					}
				}	options[selectedNo].state = ButtonState.over;
				
				for (int j = 0 ; j < optionNames.Length ; j ++)
				{
					allOptions[playerFour, j] = options[j];
				}
				mo4.isActivated = true;
			}
		}
	}
	
	
    /// <summary>
    /// Draws every entry and, for split screens, one description box per player. It uses GUI calls,
    /// so it only has an effect when run during OnGUI.
    /// </summary>
    public void Display()
    {
        // In scenes 0, 1, 2 and 4, labels are first drawn here, before the backgrounds below; the
        // colour mirrors the button style for the entry's state.
        if (Application.loadedLevel == 0 || Application.loadedLevel == 1 || Application.loadedLevel == 2			// Main, Player, Map-Select Menu
            || Application.loadedLevel == 4)
			foreach (MenuOption mo in options)
			{
				// Writing GUI.skin.label.normal.textColor changes the shared skin, so the colour
				// stays in effect for later labels until it is changed again.
				if (mo.state == ButtonState.down)
					GUI.skin.label.normal.textColor = GUI.skin.button.active.textColor;
		        else if (mo.state == ButtonState.over)
					GUI.skin.label.normal.textColor = GUI.skin.button.hover.textColor;
		        else
					GUI.skin.label.normal.textColor = GUI.skin.button.normal.textColor;
				GUI.Label(mo.textRect, mo.name);
			}
		
		// Description boxes are 500 by 100 pixels. With two players on 1280x720, player 1's box is
		// at (390, (720 - 110) / 2 - 55 - 40 = 210) and player 2's at (390, 610).
		int sw = Screen.width, sh = Screen.height;
		int boxHeight = 110, descWidth = 55, boxHWidth = 140;
		int horizHeight = 250;
		if (activePlayers == 2)
		{
			// The text returned by GUI.TextField is not kept, so each pass shows the current
			// static description; 200 is the maximum text length.
			GUI.TextField(new Rect(sw / 2 - horizHeight, (sh - boxHeight) / 2 - descWidth - 40, 500, 100), descriptionP1, 200);
			GUI.TextField(new Rect(sw / 2 - horizHeight, sh - boxHeight, 500, 100), descriptionP2, 200);
		}
		
		else if (activePlayers == 3)
		{
			// Three or four players on 1280x720: the left column is at x = 1280 / 2 / 2 - 220 =
			// 100 and the right column at x = 640 + 250 - 140 = 750. The top row is at y = 250 and
			// the bottom row at y = 610.
			GUI.TextField(new Rect(sw / 2 / 2 - boxHeight * 2, (sh - boxHeight) / 2 - descWidth, 500, 100), descriptionP1, 200);
			GUI.TextField(new Rect(sw / 2 + horizHeight - boxHWidth, (sh - boxHeight) / 2 - descWidth, 500, 100), descriptionP2, 200);
			GUI.TextField(new Rect(sw / 2 / 2 - boxHeight * 2, sh - boxHeight, 500, 100), descriptionP3, 200);
		}
		
		else if (activePlayers == 4)
		{
			GUI.TextField(new Rect(sw / 2 / 2 - boxHeight * 2, (sh - boxHeight) / 2 - descWidth, 500, 100), descriptionP1, 200);
			GUI.TextField(new Rect(sw / 2 + horizHeight - boxHWidth, (sh - boxHeight) / 2 - descWidth, 500, 100), descriptionP2, 200);
			GUI.TextField(new Rect(sw / 2 / 2 - boxHeight * 2, sh - boxHeight, 500, 100), descriptionP3, 200);
			GUI.TextField(new Rect(sw / 2 + horizHeight - boxHWidth, sh - boxHeight, 500, 100), descriptionP4, 200);
		}
        
        // Backgrounds come from the current skin's button styles, so the menu follows whichever
        // skin is active.
        Texture normalTex = GUI.skin.button.normal.background;
        Texture overTex = GUI.skin.button.hover.background;
        Texture downTex = GUI.skin.button.active.background;
        // Each entry gets a background chosen by its state, then its label on top.
        foreach (MenuOption mo in options)
        {
			if (mo.state == ButtonState.down)
			{
				GUI.DrawTexture(mo.rect, downTex);
				GUI.skin.label.normal.textColor = GUI.skin.button.active.textColor;
			}
			else if (mo.state == ButtonState.over)
			{
				GUI.DrawTexture(mo.rect, overTex);
				GUI.skin.label.normal.textColor = GUI.skin.button.hover.textColor;
			}
			else
			{	
				GUI.DrawTexture(mo.rect, normalTex);
				GUI.skin.label.normal.textColor = GUI.skin.button.normal.textColor;
			}
			GUI.Label(mo.textRect, mo.name);
        }
    }

    /// <summary>
    /// Polls one player's controls once per call and returns true exactly once per select press, on
    /// the first call after the freeze that follows it. Example: a select press at t = 5.00 marks
    /// the entry down and returns false, calls until 5.10 return false, and the first call at or
    /// after 5.10 turns the entry back to over and returns true. Real time is used, so
    /// Time.timeScale does not stretch the freeze. A playerNum outside 1 to 4 returns false.
    /// </summary>
    public bool CheckForSelection(int playerNum)
    {
        //> 1.) find out how long it's been since the game started, this function gets called a lot //<
        float gameTime = Time.realtimeSinceStartup;
		
		// The four player branches differ only in axis, button and description names, and only
		// player 1 handles the back button. They share this instance's noInputUntil and
		// selectedNo.
		if (playerNum == 1)
		{
			//> 2.) see if the menu has to be frozen, if necessary, don't check for input //<
	        if (gameTime < noInputUntil) return false;
	
	        //> 3.) if some button was already pushed down, return one time success //<
	        if (options[selectedNo].state == ButtonState.down)
	        {
	            // Down is turned back into over before reporting, so the next call does not report
	            // the same press again.
	            options[selectedNo].state = ButtonState.over;
	            return true;
	        }
	
	        //> 4.) check for a select button push, freeze the menu slightly //<
	        if (Input.GetButtonDown(SELECT_BUTTONP1))
	        {
	            options[selectedNo].state = ButtonState.down;
	            noInputUntil = gameTime + BUTTON_FREEZE_DELAY;
				
				doubleCzech = true;
				
	            return false;
	        }
			
			//> 4b.) check for a back button push, lead back to main menu
			else if (Input.GetButtonDown(BACK_BUTTON))
			{
				// Loads the scene by name; it has to be listed in the build settings.
				Application.LoadLevel("MainMenu");
				return false;
			}
			
	        //> 5.) get the vertical axis, move up or down according to that //<
	        float axis = Input.GetAxis(SELECT_AXISP1);
	        // A value below -0.1 steps to the next entry and wraps from the last entry to 0: with
	        // 3 entries, 2 becomes 3 and then 0. The band between -0.1 and 0.1 ignores small stick
	        // drift.
	        if (axis < -0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            if (++selectedNo == options.Length) selectedNo = 0;
	            options[selectedNo].state = ButtonState.over;

                // Descriptions follow the cursor only outside scenes 0, 1, 2 and 4.
                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                    && Application.loadedLevel != 4)
                    descriptionP1 = options[selectedNo].theD;
	
	            // While the stick is held, the cursor therefore moves one entry every 0.2 seconds
	            // instead of every frame.
	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
	        else if (axis > 0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            // A value above 0.1 steps back and wraps from 0 to the last entry: with 3 entries,
	            // 0 becomes -1 and then 2.
	            if (--selectedNo == -1) selectedNo = options.Length - 1;
	            options[selectedNo].state = ButtonState.over;

                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                && Application.loadedLevel != 4)
                    descriptionP1 = options[selectedNo].theD;
				
	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
			
			return false;
		}
		
		
		if (playerNum == 2)
		{
			//> 2.) see if the menu has to be frozen, if necessary, don't check for input //<
	        if (gameTime < noInputUntil) return false;
	
	        //> 3.) if some button was already pushed down, return one time success //<
	        if (options[selectedNo].state == ButtonState.down)
	        {
	            options[selectedNo].state = ButtonState.over;
	            return true;
	        }

	        //> 4.) check for a select button push, freeze the menu slightly //<
	        if (Input.GetButtonDown(SELECT_BUTTONP2))
	        {
	            options[selectedNo].state = ButtonState.down;
	            noInputUntil = gameTime + BUTTON_FREEZE_DELAY;
				
				doubleCzech = true;
				
	            return false;
	        }

	        //> 5.) get the vertical axis, move up or down according to that //<
	        float axis = Input.GetAxis(SELECT_AXISP2);
	        if (axis < -0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            if (++selectedNo == options.Length) selectedNo = 0;
	            options[selectedNo].state = ButtonState.over;

                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                    && Application.loadedLevel != 4)
                    descriptionP2 = options[selectedNo].theD;
				
	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
	        else if (axis > 0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            if (--selectedNo == -1) selectedNo = options.Length - 1;
	            options[selectedNo].state = ButtonState.over;

                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                && Application.loadedLevel != 4)
                    descriptionP2 = options[selectedNo].theD;

	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
			
			return false;
		}
		
		if (playerNum == 3)
		{
			//> 2.) see if the menu has to be frozen, if necessary, don't check for input //<
	        if (gameTime < noInputUntil) return false;
	
	        //> 3.) if some button was already pushed down, return one time success //<
	        if (options[selectedNo].state == ButtonState.down)
	        {
	            options[selectedNo].state = ButtonState.over;
	            return true;
	        }

	        //> 4.) check for a select button push, freeze the menu slightly //<
	        if (Input.GetButtonDown(SELECT_BUTTONP3))
	        {
	            options[selectedNo].state = ButtonState.down;
	            noInputUntil = gameTime + BUTTON_FREEZE_DELAY;
				
				doubleCzech = true;
				
	            return false;
	        }

	        //> 5.) get the vertical axis, move up or down according to that //<
	        float axis = Input.GetAxis(SELECT_AXISP3);
	        if (axis < -0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            if (++selectedNo == options.Length) selectedNo = 0;
	            options[selectedNo].state = ButtonState.over;

                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                    && Application.loadedLevel != 4)
                    descriptionP3 = options[selectedNo].theD;
				
	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
	        else if (axis > 0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            if (--selectedNo == -1) selectedNo = options.Length - 1;
	            options[selectedNo].state = ButtonState.over;

                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                && Application.loadedLevel != 4)
                    descriptionP3 = options[selectedNo].theD;

	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
			
			return false;
		}
		
		if (playerNum == 4)
		{
			//> 2.) see if the menu has to be frozen, if necessary, don't check for input //<
	        if (gameTime < noInputUntil) return false;
	
	        //> 3.) if some button was already pushed down, return one time success //<
	        if (options[selectedNo].state == ButtonState.down)
	        {
	            options[selectedNo].state = ButtonState.over;
	            return true;
	        }

	        //> 4.) check for a select button push, freeze the menu slightly //<
	        if (Input.GetButtonDown(SELECT_BUTTONP4))
	        {
	            options[selectedNo].state = ButtonState.down;
	            noInputUntil = gameTime + BUTTON_FREEZE_DELAY;
				
				doubleCzech = true;
				
	            return false;
	        }

	        //> 5.) get the vertical axis, move up or down according to that //<
	        float axis = Input.GetAxis(SELECT_AXISP4);
	        if (axis < -0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            if (++selectedNo == options.Length) selectedNo = 0;
	            options[selectedNo].state = ButtonState.over;

                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                    && Application.loadedLevel != 4)
                    descriptionP4 = options[selectedNo].theD;
				
	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
	        else if (axis > 0.1f)
	        {
	            options[selectedNo].state = ButtonState.up;
	            if (--selectedNo == -1) selectedNo = options.Length - 1;
	            options[selectedNo].state = ButtonState.over;

                if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2
                && Application.loadedLevel != 4)
                    descriptionP4 = options[selectedNo].theD;

	            noInputUntil = gameTime + AXIS_FREEZE_DELAY;
	        }
			
			return false;
		}
		
		return false;
    }
	
	/// <summary>
	/// Returns the highlighted entry's name in lower case, so callers compare against lower-case
	/// strings. It throws when options is empty.
	/// </summary>
	public string Selection()
	{
		return options[selectedNo].name.ToLower();
	}

	public void ResizeMenu(int ActivePlayers)
	{
	}
}
