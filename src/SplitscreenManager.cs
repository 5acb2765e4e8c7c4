/*
 * Splits the screen among two to four player cameras and keeps the layout in step with the number
 * of connected controllers. Start maps each PlayerNumber to its slot in the Players array and
 * records starting positions and rotations. It then sets the first player count, parks unused
 * players and places the split overlays. Each frame, Update recounts joysticks unless an override
 * or Cycle is set, or steps the count on a timer under Cycle. A change raises UpdateCameraRect,
 * and the next pass resizes camera rects, restores or parks players and rearranges the overlays.
 * DontWork turns all of this off and disables the four cameras.
 */
using UnityEngine;

public class SplitscreenManager : MonoBehaviour {

    public bool AutoPlay;

    //fake screen size shit (mostly for testing/side by sides)
    public bool TwoPlayerOverride = false;
    public bool ThreePlayerOverride = false;
    public bool FourPlayerOverride = false;
    /// <summary>
    /// Set in Start when any size override or Cycle is on; it stops Update from recounting
    /// joysticks, so the forced or cycling count is kept.
    /// </summary>
    bool ScreenOverride = false;

    /// <summary>
    /// Starts at 2. InitializePlayerSpots sets the real count in Start, and later changes come from
    /// UpdateActivePlayers or CycleCameras.
    /// </summary>
    [System.NonSerialized]
    public int ActivePlayers = 2;
    /// <summary>
    /// Starts true so the first Update lays out the cameras; it is raised again on each count
    /// change and cleared when handled.
    /// </summary>
    [System.NonSerialized]
    public bool UpdateCameraRect = true;
    /// <summary>
    /// Raised alongside UpdateCameraRect on each count change; this class never reads or clears it.
    /// </summary>
    [System.NonSerialized]
    public bool UpdateHUDLayouts = true;

    /// <summary>
    /// Count before the latest change, read by UpdatePlayerPos to choose a transition. It stays 0
    /// until the first change, so the first layout pass moves no one.
    /// </summary>
    int LastNumberOfPlayers;
    int UpdatedPlayers = 2;

    //an array of all the players
    GameObject[] Players;
    /// <summary>
    /// Numbers, Cameras and the starting arrays share the Players indexing. FindGameObjectsWithTag
    /// gives no set order, so the PlayerNIndex fields map player numbers to slots.
    /// </summary>
    PlayerNumber[] Numbers;
    GameObject[] Cameras;
    Vector3[] StartingPositions;
    Quaternion[] StartingPositionsRots;

    [System.NonSerialized]
    public int Player1Index, Player2Index, Player3Index, Player4Index;

    /// <summary>
    /// When true, Start disables all four cameras instead of laying them out, and Update returns at
    /// once.
    /// </summary>
    public bool DontWork = false;

    Sprite TwoPlayerSplit;
    Sprite FourPlayerSplit;

	// Use this for initialization
    void Start () {
        DebugCollector = GameObject.Find("DebugCollector");
        transform.position = Vector3.zero;
        if(TwoPlayerOverride || ThreePlayerOverride || FourPlayerOverride || Cycle)
        {
            ScreenOverride = true;
        }

        TimePerCameraTimer = TimePerCamera;

        Players = GameObject.FindGameObjectsWithTag("Player");
        // Sets StateMachineActivated on the objects named Player1 to PlayerN, where N is 3 or 4
        // under those overrides and 2 otherwise; if an object is missing, Find returns null and
        // this throws.
        if(AutoPlay)
        {
            if(ThreePlayerOverride)
            {
                StateMachineController MyMove = GameObject.Find("Player1").GetComponent<StateMachineController>();
                MyMove.StateMachineActivated = true;

                StateMachineController MyMove2 = GameObject.Find("Player2").GetComponent<StateMachineController>();
                MyMove2.StateMachineActivated = true;

                StateMachineController MyMove3 = GameObject.Find("Player3").GetComponent<StateMachineController>();
                MyMove3.StateMachineActivated = true;
            }
            else if(FourPlayerOverride)
            {
                StateMachineController MyMove = GameObject.Find("Player1").GetComponent<StateMachineController>();
                MyMove.StateMachineActivated = true;

                StateMachineController MyMove2 = GameObject.Find("Player2").GetComponent<StateMachineController>();
                MyMove2.StateMachineActivated = true;

                StateMachineController MyMove3 = GameObject.Find("Player3").GetComponent<StateMachineController>();
                MyMove3.StateMachineActivated = true;

                StateMachineController MyMove4 = GameObject.Find("Player4").GetComponent<StateMachineController>();
                MyMove4.StateMachineActivated = true;
            }
            else
            {
                StateMachineController MyMove = GameObject.Find("Player1").GetComponent<StateMachineController>();
                MyMove.StateMachineActivated = true;
                StateMachineController MyMove2 = GameObject.Find("Player2").GetComponent<StateMachineController>();
                MyMove2.StateMachineActivated = true;
            }
        }

        //initialize stuff
        Numbers = new PlayerNumber[Players.Length];
        Cameras = new GameObject[Players.Length];
        StartingPositions = new Vector3[Players.Length];
        StartingPositionsRots = new Quaternion[Players.Length];

        for(int i = 0; i < Players.Length; i++)
        {
            Numbers[i] = Players[i].GetComponent<PlayerNumber>();
            // A player number outside 1 to 4 sets no index, and a number missing from the scene
            // leaves its index at 0, so that player then aliases whoever sits in slot 0.
            if(Numbers[i].PlayerNum == 1)
            {
                Player1Index = i;
            } else if(Numbers[i].PlayerNum == 2)
            {
                Player2Index = i;
            } else if(Numbers[i].PlayerNum == 3)
            {
                Player3Index = i;
            } else if(Numbers[i].PlayerNum == 4)
            {
                Player4Index = i;
            }
        }
        //initialize stuff
        for (int i = 0; i < Players.Length; i++)
        {
            // Each player's camera is the first child of its third child; the hierarchy has to
            // match, or GetChild throws.
            Cameras[i] = Players[i].transform.GetChild(2).GetChild(0).gameObject;
        }

        // Stored once by slot; UpdatePlayerPos moves players 3 and 4 back here when they rejoin.
        StartingPositions[Player1Index] = Players[Player1Index].transform.position;
        StartingPositions[Player2Index] = Players[Player2Index].transform.position;
        StartingPositions[Player3Index] = Players[Player3Index].transform.position;
        StartingPositions[Player4Index] = Players[Player4Index].transform.position;

        TwoPlayerSplit = Resources.Load<Sprite>("Sprites/2Player");
        FourPlayerSplit = Resources.Load<Sprite>("Sprites/4Player");

        StartingPositionsRots[Player1Index] = Players[Player1Index].transform.rotation;
        StartingPositionsRots[Player2Index] = Players[Player2Index].transform.rotation;
        StartingPositionsRots[Player3Index] = Players[Player3Index].transform.rotation;
        StartingPositionsRots[Player4Index] = Players[Player4Index].transform.rotation;

        if (!DontWork)
        {
            InitializePlayerSpots();
        }
        else
        {
            DisableCameras();
        }
	}

    void DisableCameras()
    {
        Cameras[Player1Index].camera.enabled = false;
        Cameras[Player2Index].camera.enabled = false;
        Cameras[Player3Index].camera.enabled = false;
        Cameras[Player4Index].camera.enabled = false;
    }

    /// <summary>
    /// Returns the array itself, not a copy, so changes made by a caller reach the stored values.
    /// </summary>
    public Vector3[] GetStartingPositions()
    {
        return StartingPositions;
    }

    public Quaternion[] GetStartingPositionsRots()
    {
        return StartingPositionsRots;
    }

    // Update is called once per frame
    void Update()
    {
        if (DontWork)
        {
            return;
        }
        if (!ScreenOverride)
        {
            UpdateActivePlayers();
        }

        // Cycle steps the count on a timer while joystick polling is off; both paths raise
        // UpdateCameraRect for the block below.
        if (Cycle)
        {
            CycleCameras();
        }

        //if the viewport needs to change
        if(UpdateCameraRect)
        {
            // The three steps share this frame's ActivePlayers and LastNumberOfPlayers. Rects come
            // first, then UpdatePlayerPos, which may enable or disable cameras, then the overlays.
            UpdateCameraRect = false;
            UpdateCameras();
            UpdatePlayerPos();
            UpdateSplitScreen();
        }
    }

    /*
     * 
     * UpdatedPlayers is how many players we have unique inputs for, set in Start, and Updated in Update
     * When the number of players we have inputs from, changes, we need to update the screen layout
     * 
     * Updates unity cameras to have the proper render rect, and the variable for how many active players we have
     * 
    */
    void UpdateActivePlayers()
    {
        // The joystick count (an unplugged pad leaves an empty name, not counted) is clamped to 2
        // to 4: with no controllers it still shows two views, and extra pads beyond four are ignored.
        UpdatedPlayers = System.Array.FindAll(Input.GetJoystickNames(), name => name != "").Length;
        if (UpdatedPlayers < 2)
        {
            UpdatedPlayers = 2;
        }
        else if (UpdatedPlayers > 4)
        {
            UpdatedPlayers = 4;
        }

        // Comparing the clamped count means going from one pad to none, or from five pads to six,
        // changes nothing.
        if (UpdatedPlayers != ActivePlayers)
        {
            LastNumberOfPlayers = ActivePlayers;
            ActivePlayers = UpdatedPlayers;
            UpdateCameraRect = true;
            UpdateHUDLayouts = true;

            if (ActivePlayers < 2)
            {
                ActivePlayers = 2;
            }
            else if (ActivePlayers > 4)
            {
                ActivePlayers = 4;
            }

            // Entry i is true for the first ActivePlayers controllers, so with 3 players it is
            // true, true, true, false. SendMessage calls UpdateControllers on the components of
            // the DebugCollector object.
            bool[] activeControllers = new bool[4];
            for (int i = 0; i < ActivePlayers; i++)
            {
                activeControllers[i] = true;
            }
            DebugCollector.SendMessage("UpdateControllers", activeControllers);
        }
    }

    /*
     * 
     * Updates the camera's viewport rect thing-y. So basically, it updates how much of the screen the camera
     * will actually render into.
     * 
    */
    void UpdateCameras()
    {
        //2 players, horizontal slices
        if (ActivePlayers == 2)
        {
            // pixelRect has its origin at the bottom left, so player 1 gets the top half. At 1920
            // by 1080 each half is 1920 by 540; with an odd height such as 1081, integer division
            // leaves the top row uncovered.
            Cameras[Player1Index].camera.pixelRect = new Rect(0, Screen.height / 2, Screen.width, Screen.height / 2);
            Cameras[Player2Index].camera.pixelRect = new Rect(0, 0, Screen.width, Screen.height / 2);
            Cameras[Player3Index].camera.enabled = false;
            Cameras[Player4Index].camera.enabled = false;
        }
        //3 players, quarterings with the bottom right left empty
        else if (ActivePlayers == 3)
        {
            // At 1920 by 1080 these are 960 by 540 quarters, and player 3 takes the bottom left.
            Cameras[Player1Index].camera.pixelRect = new Rect(0, Screen.height / 2, Screen.width / 2, Screen.height / 2);
            Cameras[Player2Index].camera.pixelRect = new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2, Screen.height / 2);
            Cameras[Player3Index].camera.pixelRect = new Rect(0, 0, Screen.width / 2, Screen.height / 2);
            Cameras[Player3Index].camera.enabled = true;
            Cameras[Player4Index].camera.enabled = false;
        }
        //4 players, quarterings
        else if (ActivePlayers == 4)
        {
            // Camera 3 is not enabled here; when coming from two players, UpdatePlayerPos enables
            // it in the same pass.
            Cameras[Player1Index].camera.pixelRect = new Rect(0, Screen.height / 2, Screen.width / 2, Screen.height / 2);
            Cameras[Player2Index].camera.pixelRect = new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2, Screen.height / 2);
            Cameras[Player3Index].camera.pixelRect = new Rect(0, 0, Screen.width / 2, Screen.height / 2);
            Cameras[Player4Index].camera.pixelRect = new Rect(Screen.width / 2, 0, Screen.width / 2, Screen.height / 2);
            Cameras[Player4Index].camera.enabled = true;
        }
    }

    /// <summary>
    /// Handles changes of one step, and from two to four or back.
    /// </summary>
    void UpdatePlayerPos()
    {
        // Joining players go back to their stored starting position and get their camera back, but
        // their rotation is not restored. Leaving players are parked, player 3 at the origin and
        // player 4 at (50, 0, 0), the same spots InitializePlayerSpots uses.
        if(ActivePlayers == 3 && LastNumberOfPlayers == 2)
        {
            Players[Player3Index].transform.position = StartingPositions[Player3Index];
            Cameras[Player3Index].camera.enabled = true;
        } else if(ActivePlayers == 4 && LastNumberOfPlayers == 3)
        {
            Players[Player4Index].transform.position = StartingPositions[Player4Index];
            Cameras[Player4Index].camera.enabled = true;
        }
        else if (ActivePlayers == 3 && LastNumberOfPlayers == 4)
        {
            Players[Player4Index].transform.position = new Vector3(50, 0, 0);
            Cameras[Player4Index].camera.enabled = false;
        }
        else if (ActivePlayers == 2 && LastNumberOfPlayers == 3)
        {
            Players[Player3Index].transform.position = new Vector3(0, 0, 0);
            Cameras[Player3Index].camera.enabled = false;
        }
        else if (ActivePlayers == 4 && LastNumberOfPlayers == 2)
        {
            Players[Player3Index].transform.position = StartingPositions[Player3Index];
            Cameras[Player3Index].camera.enabled = true;
            Players[Player4Index].transform.position = StartingPositions[Player4Index];
            Cameras[Player4Index].camera.enabled = true;
        }
        else if (ActivePlayers == 2 && LastNumberOfPlayers == 4)
        {
            Players[Player4Index].transform.position = new Vector3(50, 0, 0);
            Cameras[Player4Index].camera.enabled = false;
            Players[Player3Index].transform.position = new Vector3(0, 0, 0);
            Cameras[Player3Index].camera.enabled = false;
        }
    }

    void UpdateSplitScreen()
    {
        // Only P1Split and P2Split are set for two players; P3Split and P4Split keep whatever the
        // last three- or four-player layout gave them.
        if(ActivePlayers == 2)
        {
            P1Split.transform.localPosition = new Vector3(0.5f, 0, 0);
            P1Split.transform.localScale = new Vector3(1, 2, 1);
            P1Split.guiTexture.texture = TwoPlayerSplit.texture;

            P2Split.transform.localPosition = new Vector3(0.5f, 1, 0);
            P2Split.transform.localScale = new Vector3(1, 2, 1);
            P2Split.guiTexture.texture = TwoPlayerSplit.texture;
        }
        else if (ActivePlayers == 3)
        {
            // The three- and four-player layouts differ only in the layer given to P4Split; this
            // method never sets the textures of P3Split and P4Split.
            P1Split.transform.localPosition = new Vector3(1, 0, 0);
            P1Split.transform.localScale = new Vector3(2, 2, 1);
            P1Split.guiTexture.texture = FourPlayerSplit.texture;

            P2Split.transform.localPosition = new Vector3(0f, 0, 0);
            P2Split.transform.localScale = new Vector3(2, 2, 1);
            P2Split.guiTexture.texture = FourPlayerSplit.texture;

            P3Split.transform.localPosition = new Vector3(1, 1, 0);
            P3Split.transform.localScale = new Vector3(2, 2, 1);

            P4Split.transform.localPosition = new Vector3(0f, 1, 0);
            P4Split.transform.localScale = new Vector3(2, 2, 1);
            P4Split.layer = 22;
        }
        else if (ActivePlayers == 4)
        {
            P1Split.transform.localPosition = new Vector3(1, 0, 0);
            P1Split.transform.localScale = new Vector3(2, 2, 1);
            P1Split.guiTexture.texture = FourPlayerSplit.texture;

            P2Split.transform.localPosition = new Vector3(0f, 0, 0);
            P2Split.transform.localScale = new Vector3(2, 2, 1);
            P2Split.guiTexture.texture = FourPlayerSplit.texture;

            P3Split.transform.localPosition = new Vector3(1, 1, 0);
            P3Split.transform.localScale = new Vector3(2, 2, 1);

            P4Split.transform.localPosition = new Vector3(0f, 1, 0);
            P4Split.transform.localScale = new Vector3(2, 2, 1);
            P4Split.layer = 19;
        }
    }

    void InitializePlayerSpots()
    {
        // Same clamped joystick count as UpdateActivePlayers. A size override then replaces it,
        // with two taking precedence over three and three over four.
        UpdatedPlayers = System.Array.FindAll(Input.GetJoystickNames(), name => name != "").Length;
        if (UpdatedPlayers < 2)
        {
            UpdatedPlayers = 2;
        }
        else if (UpdatedPlayers > 4)
        {
            UpdatedPlayers = 4;
        }

        //fake screen size shit
        if(TwoPlayerOverride)
        {
            UpdatedPlayers = 2;
        } else if(ThreePlayerOverride)   {
            UpdatedPlayers = 3;
        } else if (FourPlayerOverride)
        {
            UpdatedPlayers = 4;
        }
        //end fake stuff

        ActivePlayers = UpdatedPlayers;

        // Players beyond the count are parked before the first frame; LastNumberOfPlayers stays 0,
        // so the first UpdatePlayerPos leaves them where they are.
        if (ActivePlayers == 2)
        {
            Players[Player3Index].transform.position = new Vector3(0, 0, 0);
            Players[Player4Index].transform.position = new Vector3(50, 0, 0);
        }
        else if (ActivePlayers == 3)
        {
            Players[Player4Index].transform.position = new Vector3(50, 0, 0);
        }

        bool[] activeControllers = new bool[4];
        for (int i = 0; i < ActivePlayers; i++)
        {
            activeControllers[i] = true;
        }
        // Camera rects are not set here; they follow on the first Update because UpdateCameraRect
        // starts true.
        DebugCollector.SendMessage("UpdateControllers", activeControllers);

        UpdateSplitScreen();
    }

    //testing stuff
    public bool Cycle;
    public float TimePerCamera = 5.0f;
    /// <summary>
    /// Seconds left before the next step; Start resets it to TimePerCamera, so the inspector value
    /// is the one used.
    /// </summary>
    float TimePerCameraTimer = 5.0f;

    public GameObject P1Split, P2Split, P3Split, P4Split;

    void CycleCameras()
    {
        // Counts real seconds through Time.deltaTime, unlike the frame counters elsewhere. With
        // TimePerCamera 5, the count goes 2, 3, 4, 2, changing every five seconds, and each step
        // records LastNumberOfPlayers so UpdatePlayerPos also handles the drop from 4 to 2.
        TimePerCameraTimer -= Time.deltaTime;
        if(TimePerCameraTimer <= 0)
        {
            TimePerCameraTimer = TimePerCamera;
            LastNumberOfPlayers = ActivePlayers;
            ActivePlayers++;
            if(ActivePlayers > 4)
            {
                ActivePlayers = 2;
            }
            UpdateCameraRect = true;
            UpdateHUDLayouts = true;
        }
    }

    /// <summary>
    /// Found by name in Start; if it is absent, sending the controller mask to it throws.
    /// </summary>
    GameObject DebugCollector;
}
