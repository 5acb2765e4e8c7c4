/*
 * Runs a match as a loop of two timed phases, a round of play and an interval between rounds, and
 * ends the game once the Scoreboard reports it over. Start finds up to four player objects by name
 * and records which exist in P1Playing to P4Playing, and every later per-player step checks those
 * flags. Each frame, Update counts down the phase chosen by InRound and BetweenRounds, and OnGUI
 * redraws the matching text; both do nothing while PauseManager.GamePaused is set.
 * SwitchToBetweenRound locks the players, scores the round, lays out the scoreboard and starts the
 * show cameras, and SwitchToInRound restores health and control and hides the board. GameCompleted
 * copies totals and places into a PersistentScript object and loads the victory scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RoundTimer : MonoBehaviour
{
    //Connection to all the player parents
    private GameObject Player1;
    /// <summary>
    /// The four player references are filled by GameObject.Find in Start and stay null when the
    /// scene has no object of that name.
    /// </summary>
    private GameObject Player2;
    private GameObject Player3;
    private GameObject Player4;
    /// <summary>
    /// Set true only in Start, when the matching object is found, and nothing in this class sets
    /// them back to false. Every per-player step checks these flags before touching a player
    /// object.
    /// </summary>
    private bool P1Playing;
    private bool P2Playing;
    private bool P3Playing;
    private bool P4Playing;

    //Set when gui Text's are connected
    public GameObject RoundTime;
    /// <summary>
    /// RoundTime shows the countdown of the current phase and RoundNumber shows the round count.
    /// Both are moved and written through guiText, so each must carry a GUIText component.
    /// </summary>
    public GameObject RoundNumber;
    /// <summary>
    /// Crowns are GUITextures. HideScoreBoard disables all four, and a row method enables the crown
    /// of the row it fills when that player got points.
    /// </summary>
    public GameObject Crown1;
    public GameObject Crown2;
    public GameObject Crown3;
    public GameObject Crown4;


    //check what kind of round time wise it is
    [System.NonSerialized]
    public bool InRound;
    /// <summary>
    /// Phase flags. Start and each phase switch set one true and the other false. Update and OnGUI
    /// test InRound first, so at most one phase runs per frame.
    /// </summary>
    [System.NonSerialized]
    public bool BetweenRounds;
    /// <summary>
    /// Static, so other scripts can read it without a reference. Only GameCompleted sets it, and
    /// nothing here clears it.
    /// </summary>
    [System.NonSerialized]
    public static bool SwitchingToWinScreen;

    /// <summary>
    /// Camera whose viewport rect is swapped between InRoundCamRect and BetweenRoundCamRect at each
    /// phase change.
    /// </summary>
    public GameObject RoundCam;
    /// <summary>
    /// Scoreboard background. HideScoreBoard moves it back 10 on Z, and SwitchToBetweenRound places
    /// it at BGScreenPos.
    /// </summary>
    public GameObject ScoreBG;

    /// <summary>
    /// Supplies per-player counts, round-end scoring, the game-over check and the place sorting
    /// used in GameCompleted.
    /// </summary>
    public Scoreboard Score;

    /// <summary>
    /// Optional. Start sends it "RoundStart" if it exists, and GameCompleted looks it up again by
    /// name and destroys it.
    /// </summary>
    private GameObject DebugCollector;


    #region Music Modifieing
    /// <summary>
    /// Must have an AudioSource. Each phase switch swaps its clip and restarts playback.
    /// </summary>
    public GameObject BGMusicObj;
    public AudioClip InGameMusic;
    public AudioClip BetweenRoundMusic;
    #endregion

    //Rounds on Field
    public int CurrentRound = 1;

    //InRound Timer Stuff
    public float TotalRoundTime = 200.0f;
    /// <summary>
    /// TotalRoundTime counts down the seconds left in a round. Start copies its inspector value
    /// here, and this copy is the reset value used each time the round ends.
    /// </summary>
    [System.NonSerialized]
    public float SavedRoundTime = 200.0f;

    //BetweenRound Timer Stuff
    public float BetweenRoundTime = 10.0f;
    /// <summary>
    /// Same pairing for the interval: BetweenRoundTime counts down and this keeps the configured
    /// length. With the default 10, the interval lasts about 10 seconds unless it is
    /// fast-forwarded.
    /// </summary>
    [System.NonSerialized]
    public float SavedBetweenTime = 10.0f;



    /// <summary>
    /// Passed to Input.GetButtonDown, so it must name a button defined in Unity's Input Manager,
    /// not a key code.
    /// </summary>
    public string FastForwardKey = "F";






    /// <summary>
    /// X and Y are screen fractions, so 0.5, 0.5 puts the background at the centre of the screen.
    /// </summary>
    private Vector3 BGScreenPos = new Vector3(0.5f, 0.5f, 2.0f);

    

    #region ScoreBoardStuff

    //Must be in order by layout 
    [System.Serializable]
    public class PlayerOneObjects
    {
        /// <summary>
        /// These six fields make up one player's scoreboard row. Title is only moved, while the
        /// other five also get their text from Score. HideScoreBoard and UpdateNumberSizes touch
        /// every field of all four groups without null checks, so each must be assigned, even for a
        /// player who is absent.
        /// </summary>
        public GameObject Title;
        public GameObject PointsT;
        public GameObject DeathsT;
        public GameObject KillsT;
        public GameObject DeathsR;
        public GameObject KillsR;
    }
    public PlayerOneObjects P1Obj = new PlayerOneObjects();


    [System.Serializable]
    public class PlayerTwoObjects
    {
        /// <summary>
        /// Same six fields for the second player's row.
        /// </summary>
        public GameObject Title;
        public GameObject PointsT;
        public GameObject DeathsT;
        public GameObject KillsT;
        public GameObject DeathsR;
        public GameObject KillsR;   
    }
    public PlayerTwoObjects P2Obj = new PlayerTwoObjects();


    [System.Serializable]
    public class PlayerThreeObjects
     {
        /// <summary>
        /// Same six fields for the third player's row.
        /// </summary>
        public GameObject Title;
        public GameObject PointsT;
        public GameObject DeathsT;
        public GameObject KillsT;
        public GameObject DeathsR;
        public GameObject KillsR;
    }
    public PlayerThreeObjects P3Obj = new PlayerThreeObjects();


    [System.Serializable]
    public class PlayerFourObjects
     {
        /// <summary>
        /// Same six fields for the fourth player's row.
        /// </summary>
        public GameObject Title;
        public GameObject PointsT;
        public GameObject DeathsT;
        public GameObject KillsT;
        public GameObject DeathsR;
        public GameObject KillsR;
    }
    public PlayerFourObjects P4Obj = new PlayerFourObjects();


    /// <summary>
    /// Each Vector4 packs a normalized viewport rect as x, y, width, height. 0.3 + 0.4 / 2 = 0.5,
    /// so this one is a centred box covering 40% of each screen axis. The in-round one is a centred
    /// 10% box, since 0.45 + 0.05 = 0.5.
    /// </summary>
    private Vector4 BetweenRoundCamRect = new Vector4(0.3f, 0.3f, 0.4f, 0.4f);
    private Vector4 InRoundCamRect = new Vector4(0.45f, 0.45f, 0.1f, 0.1f);


    //Four different sets of scores, 1 for each of the possible layouts of the scoreboard
    //Also platform as we will want to have a variety of different ways the scores will be layed out
    //1st table, single player
    public class FirstPlayerPoints
    {
        /// <summary>
        /// These positions belong to display slots, not to players. The first active player in the
        /// order P1 to P4 goes to slot one. Every slot table uses the same column X values, and
        /// value rows step down in Y: 0.73, 0.555, 0.385, 0.23.
        /// </summary>
        public Vector3 Title = new Vector3(0.13f, 0.7f, 3.0f);
        public Vector3 PointsT = new Vector3(0.92f, 0.73f, 3.0f);
        public Vector3 DeathsT = new Vector3(0.785f, 0.73f, 3.0f);
        public Vector3 KillsT = new Vector3(0.65f, 0.73f, 3.0f);
        public Vector3 DeathsR = new Vector3(0.5f, 0.73f, 3.0f);
        public Vector3 KillsR = new Vector3(0.365f, 0.73f, 3.0f);
    }
    /// <summary>
    /// One instance per slot table. The row methods copy Vector3 values out of these, so the tables
    /// themselves are never moved.
    /// </summary>
    private FirstPlayerPoints Points1 = new FirstPlayerPoints();


    //2nd table, 2 players
    public class SecondPlayerPoints 
    {
        public Vector3 Title = new Vector3(0.13f, 0.53f, 3.0f);
        public Vector3 PointsT = new Vector3(0.92f, 0.555f, 3.0f);
        public Vector3 DeathsT = new Vector3(0.785f, 0.555f, 3.0f);
        public Vector3 KillsT = new Vector3(0.65f, 0.555f, 3.0f);
        public Vector3 DeathsR = new Vector3(0.5f, 0.555f, 3.0f);
        public Vector3 KillsR = new Vector3(0.365f, 0.555f, 3.0f);
    }
    private SecondPlayerPoints Points2 = new SecondPlayerPoints();


    //3rd table, 3 Players
    public class ThirdPlayerPoints 
    {
        public Vector3 Title = new Vector3(0.13f, 0.36f, 3.0f);
        public Vector3 PointsT = new Vector3(0.92f, 0.385f, 3.0f);
        public Vector3 DeathsT = new Vector3(0.785f, 0.385f, 3.0f);
        public Vector3 KillsT = new Vector3(0.65f, 0.385f, 3.0f);
        public Vector3 DeathsR = new Vector3(0.5f, 0.385f, 3.0f);
        public Vector3 KillsR = new Vector3(0.365f, 0.385f, 3.0f);
    }
    private ThirdPlayerPoints Points3 = new ThirdPlayerPoints();


    //4th/Last table, 4 Players
    public class FourthPlayerPoints 
    {
        public Vector3 Title = new Vector3(0.13f, 0.2f, 3.0f);
        public Vector3 PointsT = new Vector3(0.92f, 0.23f, 3.0f);
        public Vector3 DeathsT = new Vector3(0.785f, 0.23f, 3.0f);
        public Vector3 KillsT = new Vector3(0.65f, 0.23f, 3.0f);
        public Vector3 DeathsR = new Vector3(0.5f, 0.23f, 3.0f);
        public Vector3 KillsR = new Vector3(0.365f, 0.23f, 3.0f);
    }
    private FourthPlayerPoints Points4 = new FourthPlayerPoints();
    #endregion



    /// <summary>
    /// One-shot latch. StartShowCams sets it true, and BetweenRoundGUI clears it and calls
    /// EndShowCams the first time the interval countdown drops below 5.5. This ends the show
    /// cameras once per interval.
    /// </summary>
    private bool TellPartyToStop =  true;


    //SceneLoad stuff
    public static bool GlobalBetweenRound = false;




    /// <summary>
    /// Each player object found must carry a WeaponManager, because its Timer is set without a null
    /// check. That gives each player's weapons a reference back to this timer.
    /// </summary>
    void Start()
    {
        //first, attach to every player if they exist
        Player1 = GameObject.Find("Player1");
        // If Player1 is missing, P1Playing stays false and every per-player helper skips it. The
        // same holds for the other three.
        if (Player1 != null)
        {
            P1Playing = true;
            Player1.GetComponent<WeaponManager>().Timer = this;
        }

        Player2 = GameObject.Find("Player2");
        if (Player2 != null)
        {
            P2Playing = true;
            Player2.GetComponent<WeaponManager>().Timer = this;
        }
        Player3 = GameObject.Find("Player3");
        if (Player3 != null)
        {
            P3Playing = true;
            Player3.GetComponent<WeaponManager>().Timer = this;
        }
        Player4 = GameObject.Find("Player4");
        if (Player4 != null)
        {
            P4Playing = true;
            Player4.GetComponent<WeaponManager>().Timer = this;
        }


        //save round times
        SavedRoundTime = TotalRoundTime;
        // Both saved copies are taken from the inspector values before any countdown runs, so
        // later resets restore the configured lengths.
        SavedBetweenTime = BetweenRoundTime;

        //First round so InRound needs to0 be set
        InRound = true;
        // Start sets the first round's state directly rather than calling SwitchToInRound. Health,
        // music and Score.NewRound are therefore left as the scene provides them for round 1.
        BetweenRounds = false;
        SetCameraRectInRound();
        // This hides the board at the start of play by applying the Z shift to the scene positions
        // of the board items.
        HideScoreBoard();
        GlobalBetweenRound = false;





        // Sends CurrentRound, which is 1 here unless changed in the inspector.
        DebugCollector = GameObject.Find("DebugCollector");
        if(DebugCollector != null)
        {
            DebugCollector.SendMessage("RoundStart", CurrentRound);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The early return also skips the ScrollLock shortcut below, so the game cannot be ended
        // that way while paused.
        if (PauseManager.GamePaused)
        {
            //can't make the timer decrease if paused
            return;
        }

        // A phase switch made inside InRoundUpdate or BetweenRoundUpdate only takes effect in the
        // other branch on the next frame.
        if (InRound)
        {
            InRoundUpdate();
        }
        else if (BetweenRounds)
        {
            BetweenRoundUpdate();
        }

        // ScrollLock goes straight to GameCompleted from either phase, without
        // SwitchToBetweenRound. Score.RoundEnd is therefore not called for the round in progress.
        if(Input.GetKeyDown(KeyCode.ScrollLock))
        {
            GameCompleted();
        }
    }

    /// <summary>
    /// Unity may call OnGUI several times per frame. The GUI methods below only set text, colour
    /// and size, apart from the one-shot latch in BetweenRoundGUI.
    /// </summary>
    void OnGUI()
    {
        if (PauseManager.GamePaused)
        {
            return;
        }

        if (InRound)
        {
            InRoundGUI();
        }
        else if (BetweenRounds)
        {
            BetweenRoundGUI();
        }
    }

    //Mostly just lets your score go down, next thing is set up round restart things
    //Also checks to see if the time/round is up or not
    private void InRoundUpdate()
    {
        //Decreasing the time for the round, reset the level if runs out

        if (TotalRoundTime > 0.0)
        {
            // The decrement and the end test run in the same frame. With 0.01 left and a deltaTime
            // of 0.016, the time drops to -0.006 and the round ends at once.
            TotalRoundTime -= Time.deltaTime;
        }
        //There are seconds between the end of the round and the start of the next
        //This next round will be setup during that interval and the new round will 
        //Start when that next countdown is over, or cut to end early with F
        if (TotalRoundTime < 0.0)
        {
            // The reset happens before the switch, so the next round starts with the full saved
            // length. The value is not counted down during the interval because InRound is then
            // false. After the switch, CurrentRound is incremented even when the switch ended the
            // game. Score.RoundEnd and the game-over check therefore run while CurrentRound still
            // holds the round that just ended.
            TotalRoundTime = SavedRoundTime;
            SwitchToBetweenRound();

            //manual because it goes from 1 roudn to the next
            CurrentRound++;
        }

        // Fast-forward clamps the time to 1 second instead of ending the round, so the round still
        // ends through the normal path about a second later. For example, 150 becomes 1, and a
        // value already at or below 1 is left alone.
        if (Input.GetButtonDown(FastForwardKey))
        {
            if (TotalRoundTime > 1.0f)
            {
                TotalRoundTime = 1.0f;
            }
        }

    }

    /// <summary>
    /// "{0:0}" rounds to a whole number, so 4.6 displays as "5". The font size uses integer
    /// division, so a 1080-pixel-high screen gives 1080 / 15 = 72.
    /// </summary>
    private void InRoundGUI()
    {
        //1 is when round ends, CurrentRound is 1 less than who we want
        if (RoundTime != null)
        {
            // RoundTime is checked for null here, but the phase switches move it without a check,
            // so it still has to be assigned.
            RoundTime.guiText.text = string.Format("{0:0} ", TotalRoundTime);
            RoundTime.guiText.fontSize = Screen.height / 15;
            // Because of the rounding, the text turns red once the display reads 5. At 5.5 it
            // still shows "6" in blue, and at 5.4 it shows "5" in red.
            if (TotalRoundTime >= 5.5f)
            { 
                RoundTime.guiText.color = new Color(0, 0, 1.0f, 1);
            }
            else
            {
                RoundTime.guiText.color = new Color(5.0f, 0, 0, 1);
            }
        }

        if (RoundNumber != null)
        {
            RoundNumber.guiText.text = string.Format("Round {0}", CurrentRound);
            RoundNumber.guiText.fontSize = Screen.height / 40;
        }


    }

    //Down time between rounds, check for background music 
    //next up would be to add the showing camera thing for the players
    private void BetweenRoundUpdate()
    {
   
        // Mirrors InRoundUpdate, but CurrentRound is not changed here, because it was already
        // incremented when the round ended.
        if (BetweenRoundTime > 0.0f)
        {
            BetweenRoundTime -= Time.deltaTime;
        }

        if (BetweenRoundTime < 0.0f)
        {
            // The interval length is restored before switching, so the next interval starts full.
            BetweenRoundTime = SavedBetweenTime;
            SwitchToInRound();
        }
        if (Input.GetButtonDown(FastForwardKey))
        {
            // Fast-forward clamps the countdown to 1 and calls WrapItUpEarly only when more than 1
            // second remained, so a second press in the last second does nothing. Because 1 is
            // below 5.5, the next GUI pass also calls EndShowCams if the latch is still set.
            if (BetweenRoundTime > 1.0f)
            {
                BetweenRoundTime = 1.0f;
                WrapItUpEarly();
            }
        }
    }

    /// <summary>
    /// With BetweenRoundTime 7.3 and CurrentRound 3, the text reads "7 Seconds Until Round: 3".
    /// CurrentRound is already the coming round here.
    /// </summary>
    private void BetweenRoundGUI()
    {
        if (RoundTime != null)
        {
            RoundTime.guiText.text = string.Format("{0:0} Seconds Until Round: {1}", BetweenRoundTime, CurrentRound);
            RoundTime.guiText.fontSize = Screen.height / 30;
            if (BetweenRoundTime >= 5.5f)
            {
                RoundTime.guiText.color = new Color(0, 0, 1.0f, 1);
            }
            else
            {
                RoundTime.guiText.color = new Color(5.0f, 0, 0, 1);
                // This check sits inside the RoundTime null check, so EndShowCams is reached this
                // way only when RoundTime is assigned.
                if (TellPartyToStop)
                {
                    TellPartyToStop = false;
                    EndShowCams();
                }
            }
        }


        // Runs on every GUI pass between rounds, so the board numbers follow changes in screen
        // height.
        UpdateNumberSizes();

        if (RoundNumber != null)
        {

            RoundNumber.guiText.text = string.Format("Round {0}", CurrentRound);
            RoundNumber.guiText.fontSize = Screen.height / 40;
        }
    }







    //Tell the players the round iss over and the camera should show the characters that won
    //Basically a fancy way of transition camera positions,but could easily  be changed to a scene load
    //Or a fade away
    private void SwitchToBetweenRound()
    {


        // A VOManager object with a SoundManager must exist in the scene, because it is looked up
        // by name at every round end.
        GameObject VOManager = GameObject.Find("VOManager");
        VOManager.GetComponent<SoundManager>().EndRoundShoutout();




        // Players are flagged against dying before RoundEndReset runs, and both happen before any
        // scoring.
        DontLetDieFunc();
        ResetPositions();





        // Locks movement and shooting for each active player during the interval. SwitchToInRound
        // sets the same two flags back to true.
        if (P1Playing)
        {
            if (Player1.GetComponent<StateMachineController>().movementAllowed == true)
            {
                Player1.GetComponent<StateMachineController>().movementAllowed = false;
            }
            if (Player1.GetComponent<StateMachineController>().shootingAllowed == true)
            {
                Player1.GetComponent<StateMachineController>().shootingAllowed = false;
            }
        }
        if (P2Playing)
        {
            if (Player2.GetComponent<StateMachineController>().movementAllowed == true)
            {
                Player2.GetComponent<StateMachineController>().movementAllowed = false;
            }
            if (Player2.GetComponent<StateMachineController>().shootingAllowed == true)
            {
                Player2.GetComponent<StateMachineController>().shootingAllowed = false;
            }
        }
        if (P3Playing)
        {
            if (Player3.GetComponent<StateMachineController>().movementAllowed == true)
            {
                Player3.GetComponent<StateMachineController>().movementAllowed = false;
            }
            if (Player3.GetComponent<StateMachineController>().shootingAllowed == true)
            {
                Player3.GetComponent<StateMachineController>().shootingAllowed = false;
            }
        }
        if (P4Playing)
        {
            if (Player4.GetComponent<StateMachineController>().movementAllowed == true)
            {
                Player4.GetComponent<StateMachineController>().movementAllowed = false;
            }
            if (Player4.GetComponent<StateMachineController>().shootingAllowed == true)
            {
                Player4.GetComponent<StateMachineController>().shootingAllowed = false;
            }
        }

        // The phase flags flip before the game-over check, so even the final round leaves the
        // timer in the between-round state.
        InRound = false;
        BetweenRounds = true;

        //Set the global Between Round to true
        GlobalBetweenRound = true;

        // RoundEnd runs before CheckForGameOver, so the round that just ended is counted when
        // deciding whether the game is over.
        Score.RoundEnd();
        bool GameOver = Score.CheckForGameOver();

        // On game over, this returns before the scoreboard, show cameras and music change, so none
        // of them run for the final round.
        if (GameOver)
        {
            GameCompleted();
            return;
        }


        // The camera is widened and the background centred before the rows are laid out, so the
        // board appears complete in a single pass.
        SetCameraRectBetweenRound();
        ScoreBG.transform.position = BGScreenPos;
        ShowScoreBoard();


        // X and Y are screen fractions: the round number sits near the top and the countdown near
        // the bottom centre. SwitchToInRound moves them back for play.
        RoundNumber.transform.position = new Vector3(0.5f, 0.8f, -2.0f);
        RoundTime.transform.position = new Vector3(0.5f, 0.06f, 10.0f);

        // StartShowCams also re-arms the TellPartyToStop latch for this interval.
        StartShowCams();

        // Animations are cleared and respawn cameras shortened after the show cameras start.
        ResetPlayerAnimations();
        SpeedUpRespawnCameras();


        // Play restarts the new clip from its beginning at every switch.
        BGMusicObj.audio.clip = BetweenRoundMusic;
        BGMusicObj.audio.Play();
    }


    /// <summary>
    /// Make the respawn cameras do their thing faster because some people have been waiting like 10-20 seconds and that's un fun
    /// </summary>
    /// 

    private void SpeedUpRespawnCameras()
    {
        // Only players whose HealthManager reports PlayingRespawnCam get RespawnCamTimer set to
        // 5.0. Other players' timers are left as they are.
        if (P1Playing)
        {
            if (Player1.GetComponent<HealthManager>().PlayingRespawnCam)
            {
                Player1.GetComponent<HealthManager>().RespawnCamTimer = 5.0f;
            }
        }
        if (P2Playing)
        {
            if (Player2.GetComponent<HealthManager>().PlayingRespawnCam)
            {
                Player2.GetComponent<HealthManager>().RespawnCamTimer = 5.0f;
            }
        }
        if (P3Playing)
        {
            if (Player3.GetComponent<HealthManager>().PlayingRespawnCam)
            {
                Player3.GetComponent<HealthManager>().RespawnCamTimer = 5.0f;
            }
        }
        if (P4Playing)
        {
            if (Player4.GetComponent<HealthManager>().PlayingRespawnCam)
            {
                Player4.GetComponent<HealthManager>().RespawnCamTimer = 5.0f;
            }
        }

    }


    /// <summary>
    /// This just gets rid of any random walking/turning/jumping animations that have accidently been triggered while the player has been dead all game
    /// </summary>

    private void ResetPlayerAnimations()
    {
        // Each animator in the controller's Anim array gets Walking, Turning and Jumping set
        // false, so each attached controller needs those three bool parameters.
        if (P1Playing)
        {
            // Anim must not be null, because it is iterated without a check.
            Animator[] Anim = Player1.GetComponent<CustomCharacterController>().Anim;
            foreach (Animator A in Anim)
            {
                // Animators with no controller assigned have no parameters to set, so they are
                // skipped instead of being written to.
                if (A.runtimeAnimatorController == null)
                {
                    continue;
                }
                A.SetBool("Walking", false);
                A.SetBool("Turning", false);
                A.SetBool("Jumping", false);
            }

        }
        if (P2Playing)
        {
            Animator[] Anim = Player2.GetComponent<CustomCharacterController>().Anim;
            foreach (Animator A in Anim)
            {
                if (A.runtimeAnimatorController == null)
                {
                    continue;
                }
                A.SetBool("Walking", false);
                A.SetBool("Turning", false);
                A.SetBool("Jumping", false);
            }
        }

        if (P3Playing)
        {
            Animator[] Anim = Player3.GetComponent<CustomCharacterController>().Anim;
            foreach (Animator A in Anim)
            {
                if (A.runtimeAnimatorController == null)
                {
                    continue;
                }
                A.SetBool("Walking", false);
                A.SetBool("Turning", false);
                A.SetBool("Jumping", false);
            }
        }
        if (P4Playing)
        {
            Animator[] Anim = Player4.GetComponent<CustomCharacterController>().Anim;
            foreach (Animator A in Anim)
            {
                if (A.runtimeAnimatorController == null)
                {
                    continue;
                }
                A.SetBool("Walking", false);
                A.SetBool("Turning", false);
                A.SetBool("Jumping", false);
            }
        }
    }


    /// <summary>
    /// These functions all tell the players to show their cameras and stop showing their cameras
    /// If the player has died and is waiting for the respawn cameras, it won't interrupt that
    /// </summary>

    private void StartShowCams()
    {
        // ItsShowTime receives the player's own number, 1 to 4, not the scoreboard row that player
        // occupies.
        if (P1Playing)
        {
            Player1.GetComponent<BetweenRoundShowCam>().ItsShowTime(1);
        }
        if (P2Playing)
        {
            Player2.GetComponent<BetweenRoundShowCam>().ItsShowTime(2);
        }
        if (P3Playing)
        {
            Player3.GetComponent<BetweenRoundShowCam>().ItsShowTime(3);
        }
        if (P4Playing)
        {
            Player4.GetComponent<BetweenRoundShowCam>().ItsShowTime(4);
        }
        // Re-arms the latch so BetweenRoundGUI calls EndShowCams once in this interval.
        TellPartyToStop = true;
    }
    /// <summary>
    /// Reached from BetweenRoundGUI when the interval countdown first drops below 5.5. It sends
    /// PartysOver to each active player.
    /// </summary>
    private void EndShowCams()
    {
        if (P1Playing)
        {
            Player1.GetComponent<BetweenRoundShowCam>().PartysOver();
        }
        if (P2Playing)
        {
            Player2.GetComponent<BetweenRoundShowCam>().PartysOver();
        }
        if (P3Playing)
        {
            Player3.GetComponent<BetweenRoundShowCam>().PartysOver();
        }
        if (P4Playing)
        {
            Player4.GetComponent<BetweenRoundShowCam>().PartysOver();
        }
    }

    /// <summary>
    /// Reached only from fast-forward between rounds. It sends TheParentsCameHome, and EndShowCams
    /// follows on the next GUI pass.
    /// </summary>
    private void WrapItUpEarly()
    {
        if (P1Playing)
        {
            Player1.GetComponent<BetweenRoundShowCam>().TheParentsCameHome();
        }
        if (P2Playing)
        {
            Player2.GetComponent<BetweenRoundShowCam>().TheParentsCameHome();
        }
        if (P3Playing)
        {
            Player3.GetComponent<BetweenRoundShowCam>().TheParentsCameHome();
        }
        if (P4Playing)
        {
            Player4.GetComponent<BetweenRoundShowCam>().TheParentsCameHome();
        }
    }

    //This runs when the countdown to the next round is up. 1st thing is chec
    //Possibly add a fade thing in a little bit before for that cod like screen wipe thing
    private void SwitchToInRound()
    {
        // Protection is cleared and health restored to 100 before movement and shooting are
        // re-enabled, so players enter the round at full health.
        LetDieFunc();



        // Reverses the lock set in SwitchToBetweenRound for each active player.
        if (P1Playing)
        {
            if (Player1.GetComponent<StateMachineController>().movementAllowed == false)
            {
                Player1.GetComponent<StateMachineController>().movementAllowed = true;
            }
            if (Player1.GetComponent<StateMachineController>().shootingAllowed == false)
            {
                Player1.GetComponent<StateMachineController>().shootingAllowed = true;
            }
        }
        if (P2Playing)
        {
            if (Player2.GetComponent<StateMachineController>().movementAllowed == false)
            {
                Player2.GetComponent<StateMachineController>().movementAllowed = true;
            }
            if (Player2.GetComponent<StateMachineController>().shootingAllowed == false)
            {
                Player2.GetComponent<StateMachineController>().shootingAllowed = true;
            }
        }
        if (P3Playing)
        {
            if (Player3.GetComponent<StateMachineController>().movementAllowed == false)
            {
                Player3.GetComponent<StateMachineController>().movementAllowed = true;
            }
            if (Player3.GetComponent<StateMachineController>().shootingAllowed == false)
            {
                Player3.GetComponent<StateMachineController>().shootingAllowed = true;
            }
        }
        if (P4Playing)
        {
            if (Player4.GetComponent<StateMachineController>().movementAllowed == false)
            {
                Player4.GetComponent<StateMachineController>().movementAllowed = true;
            }
            if (Player4.GetComponent<StateMachineController>().shootingAllowed == false)
            {
                Player4.GetComponent<StateMachineController>().shootingAllowed = true;
            }
        }

        // GlobalBetweenRound is cleared together with the local flags, so other scripts see the
        // round start in the same call.
        InRound = true;
        BetweenRounds = false;
        GlobalBetweenRound = false;

        // Hiding the board pushes every scoreboard item, including rows of absent players, back
        // another 10 on Z.
        SetCameraRectInRound();
        HideScoreBoard();
        // Score.NewRound runs after the board is hidden, so the per-round counts shown during the
        // interval are not rewritten while visible.
        Score.NewRound();

        //text back on left
        RoundNumber.transform.position = new Vector3(0.5f, 0.8f, 2.0f);
        // These positions differ from the between-round ones in Y and in Z, which restores the
        // in-round text layout.
        RoundTime.transform.position = new Vector3(0.5f, 0.3f, 2.0f);

        // Switches back to the in-game clip and restarts it from the beginning.
        BGMusicObj.audio.clip = InGameMusic;
        BGMusicObj.audio.Play();
    }





    ////////////////////////////////
    /// General Round Time Stuff///
    ///////////////////////////////
    #region GeneralRoundTimeStuff
    private void SetCameraRectInRound()
    {
        // Camera.rect returns a Rect struct, so it is copied, edited and assigned back. Setting a
        // field of the property directly would not compile. The Vector4 z and w hold width and
        // height.
        Rect RC = RoundCam.camera.rect;
        RC.width = InRoundCamRect.z;
        RC.height = InRoundCamRect.w;
        RC.x = InRoundCamRect.x;
        RC.y = InRoundCamRect.y;
        RoundCam.camera.rect = RC;
    }

    /// <summary>
    /// Same copy, edit and assign-back pattern, using the between-round rect values.
    /// </summary>
    private void SetCameraRectBetweenRound()
    {
        Rect RC = RoundCam.camera.rect;
        RC.width = BetweenRoundCamRect.z;
        RC.height = BetweenRoundCamRect.w;
        RC.x = BetweenRoundCamRect.x;
        RC.y = BetweenRoundCamRect.y;
        RoundCam.camera.rect = RC;
    }
    #endregion




    



    /// <summary>
    /// Every number field in all four groups gets Screen.height / 40 as an integer, so 1080 pixels
    /// gives 27. Titles are not resized.
    /// </summary>
    private void UpdateNumberSizes()
    {
        P1Obj.PointsT.guiText.fontSize = Screen.height / 40;
        P1Obj.DeathsT.guiText.fontSize = Screen.height / 40;
        P1Obj.KillsT.guiText.fontSize = Screen.height / 40;
        P1Obj.DeathsR.guiText.fontSize = Screen.height / 40;
        P1Obj.KillsR.guiText.fontSize = Screen.height / 40;

        P2Obj.PointsT.guiText.fontSize = Screen.height / 40;
        P2Obj.DeathsT.guiText.fontSize = Screen.height / 40;
        P2Obj.KillsT.guiText.fontSize = Screen.height / 40;
        P2Obj.DeathsR.guiText.fontSize = Screen.height / 40;
        P2Obj.KillsR.guiText.fontSize = Screen.height / 40;

        P3Obj.PointsT.guiText.fontSize = Screen.height / 40;
        P3Obj.DeathsT.guiText.fontSize = Screen.height / 40;
        P3Obj.KillsT.guiText.fontSize = Screen.height / 40;
        P3Obj.DeathsR.guiText.fontSize = Screen.height / 40;
        P3Obj.KillsR.guiText.fontSize = Screen.height / 40;

        P4Obj.PointsT.guiText.fontSize = Screen.height / 40;
        P4Obj.DeathsT.guiText.fontSize = Screen.height / 40;
        P4Obj.KillsT.guiText.fontSize = Screen.height / 40;
        P4Obj.DeathsR.guiText.fontSize = Screen.height / 40;
        P4Obj.KillsR.guiText.fontSize = Screen.height / 40;
    }

    /// <summary>
    /// Move everything back on the Z so that we don't see it
    /// </summary>

    private void HideScoreBoard()
    {
        // This shifts positions by -10 on Z relative to where they are now, so each call pushes
        // the items further back. Only ShowScoreBoard and SwitchToBetweenRound put them back at absolute
        // positions. For example, a row at Z 3 ends up at Z -7.
        ScoreBG.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);

        // Rows of absent players are hidden too, and no row method ever repositions them, so their
        // Z keeps dropping by 10 at each call.
        P1Obj.Title.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P1Obj.PointsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P1Obj.DeathsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P1Obj.KillsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P1Obj.DeathsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P1Obj.KillsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);

        P2Obj.Title.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P2Obj.PointsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P2Obj.DeathsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P2Obj.KillsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P2Obj.DeathsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P2Obj.KillsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);

        P3Obj.Title.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P3Obj.PointsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P3Obj.DeathsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P3Obj.KillsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P3Obj.DeathsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P3Obj.KillsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);

        P4Obj.Title.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P4Obj.PointsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P4Obj.DeathsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P4Obj.KillsT.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P4Obj.DeathsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);
        P4Obj.KillsR.transform.position -= new Vector3(0.0f, 0.0f, 10.0f);

        // Crowns are only ever enabled by the row methods, so clearing them here keeps a crown
        // from one interval from carrying into the next.
        Crown1.guiTexture.enabled = false;
        Crown2.guiTexture.enabled = false;
        Crown3.guiTexture.enabled = false;
        Crown4.guiTexture.enabled = false;
    }



    /// <summary>
    /// Reset positions to starting positions, thereby teleporting them to their starting spot. Is needed for the players in general
    /// </summary>

    private void ResetPositions()
    {
        // Calls RoundEndReset on each active player's HealthManager. SwitchToBetweenRound runs
        // this right after setting DontLetDie.
        if (P1Playing)
        {
            Player1.GetComponent<HealthManager>().RoundEndReset();
        }
        if (P2Playing)
        {
            Player2.GetComponent<HealthManager>().RoundEndReset();
        }
        if (P3Playing)
        {
            Player3.GetComponent<HealthManager>().RoundEndReset();
        }
        if (P4Playing)
        {
            Player4.GetComponent<HealthManager>().RoundEndReset();
        }
    }

    /// <summary>
    /// This is a boolean that tells the player that the current round is over and that they should not describe further damage to health manager
    /// And therefore should not be killed between two rounds
    /// </summary>

    private void DontLetDieFunc()
    {
        // Sets DontLetDie on every active player. LetDieFunc clears it when the next round starts.
        if (P1Playing)
        {
            Player1.GetComponent<HealthManager>().DontLetDie = true;
        }
        if (P2Playing)
        {
            Player2.GetComponent<HealthManager>().DontLetDie = true;
        }
        if (P3Playing)
        {
            Player3.GetComponent<HealthManager>().DontLetDie = true;
        }
        if (P4Playing)
        {
            Player4.GetComponent<HealthManager>().DontLetDie = true;
        }
    }

    /// <summary>
    /// Along with clearing DontLetDie, both Health and TotalHealth are set to 100 each round,
    /// whatever values they held before.
    /// </summary>
    private void LetDieFunc()
    {
        if (P1Playing)
        {
            Player1.GetComponent<HealthManager>().DontLetDie = false;
            Player1.GetComponent<HealthManager>().Health = 100.0f;
            Player1.GetComponent<HealthManager>().TotalHealth = 100.0f;
        }
        if (P2Playing)
        {
            Player2.GetComponent<HealthManager>().DontLetDie = false;
            Player2.GetComponent<HealthManager>().Health = 100.0f;
            Player2.GetComponent<HealthManager>().TotalHealth = 100.0f;
        }
        if (P3Playing)
        {
            Player3.GetComponent<HealthManager>().DontLetDie = false;
            Player3.GetComponent<HealthManager>().Health = 100.0f;
            Player3.GetComponent<HealthManager>().TotalHealth = 100.0f;
        }
        if (P4Playing)
        {
            Player4.GetComponent<HealthManager>().DontLetDie = false;
            Player4.GetComponent<HealthManager>().Health = 100.0f;
            Player4.GetComponent<HealthManager>().TotalHealth = 100.0f;
        }
    }


    /// <summary>
    /// This function will be called when the Scoreboard needs to show up
    /// It will lay out the scoreboard depending on the amount of players in the game
    /// </summary>

    #region ShowScoreBoard

    private void ShowScoreBoard()
    {
        // Active players fill slots in player order, skipping absent ones. For example, with P1,
        // P3 and P4 active, the calls are P1Row1, P3Row2 and P4Row3. Row methods exist only for
        // the player-and-slot pairs this tree uses.
        if (P1Playing)
        {
            if (P2Playing)
            {
                if (P3Playing)
                {
                    if (P4Playing)
                    {
                        P1Row1();
                        P2Row2();
                        P3Row3();
                        P4Row4();
                    }
                    else
                    {
                        P1Row1();
                        P2Row2();
                        P3Row3();
                    }
                }
                else if (P4Playing)
                {
                    P1Row1();
                    P2Row2();
                    P4Row3();
                }
                else
                {
                    P1Row1();
                    P2Row2();
                }
            }
            else if (P3Playing)
            {
                if (P4Playing)
                {
                    P1Row1();
                    P3Row2();
                    P4Row3();
                }
                else
                {
                    P1Row1();
                    P3Row2();
                }
            }
            else if (P4Playing)
            {
                P1Row1();
                P4Row2();
            }
        }
        else if (P2Playing)
        {
            if (P3Playing)
            {
                if (P4Playing)
                {
                    P2Row1();
                    P3Row2();
                    P4Row3();
                }
                else
                {
                    P2Row1();
                    P3Row2();
                }
            }
            else if (P4Playing)
            {
                P2Row1();
                P4Row2();
            }
        }
        else if(P3Playing)
        {
            if (P4Playing)
            {
                P3Row1();
                P4Row2();
            }
        }
    }

    //1 players pos 1

    private void P1Row1()
    {
        // Row contents are copied from Points1. PointsT gets Player1Points, DeathsT and KillsT get
        // the overall counts, and DeathsR and KillsR get Player1Deaths and Player1Kills.
        P1Obj.Title.transform.position = Points1.Title;
        P1Obj.PointsT.transform.position = Points1.PointsT;
        P1Obj.DeathsT.transform.position = Points1.DeathsT;
        P1Obj.KillsT.transform.position = Points1.KillsT;
        P1Obj.DeathsR.transform.position = Points1.DeathsR;
        P1Obj.KillsR.transform.position = Points1.KillsR;

        P1Obj.PointsT.guiText.text = Score.Player1Points.ToString();
        P1Obj.DeathsT.guiText.text = Score.Player1OverallDeaths.ToString();
        P1Obj.KillsT.guiText.text = Score.Player1OverAllKills.ToString();
        P1Obj.DeathsR.guiText.text = Score.Player1Deaths.ToString();
        P1Obj.KillsR.guiText.text = Score.Player1Kills.ToString();

        // The crown follows the display slot, not the player, so slot one always uses Crown1.
        if (Score.P1GotPoints)
        {
            Crown1.guiTexture.enabled = true;
        }
    }

    //2 players pos 1
    private void P2Row1()
    {
        // Second player placed in slot one, used when player 1 is absent. The crown is Crown1
        // because of the slot.
        P2Obj.Title.transform.position = Points1.Title;
        P2Obj.PointsT.transform.position = Points1.PointsT;
        P2Obj.DeathsT.transform.position = Points1.DeathsT;
        P2Obj.KillsT.transform.position = Points1.KillsT;
        P2Obj.DeathsR.transform.position = Points1.DeathsR;
        P2Obj.KillsR.transform.position = Points1.KillsR;

        P2Obj.PointsT.guiText.text = Score.Player2Points.ToString();
        P2Obj.DeathsT.guiText.text = Score.Player2OverallDeaths.ToString();
        P2Obj.KillsT.guiText.text = Score.Player2OverAllKills.ToString();
        P2Obj.DeathsR.guiText.text = Score.Player2Deaths.ToString();
        P2Obj.KillsR.guiText.text = Score.Player2Kills.ToString();

        if (Score.P2GotPoints)
        {
            Crown1.guiTexture.enabled = true;
        }
    }

    //2 players pos 2
    private void P2Row2()
    {
        // Second player in slot two, which it takes whenever player 1 is active.
        P2Obj.Title.transform.position = Points2.Title;
        P2Obj.PointsT.transform.position = Points2.PointsT;
        P2Obj.DeathsT.transform.position = Points2.DeathsT;
        P2Obj.KillsT.transform.position = Points2.KillsT;
        P2Obj.DeathsR.transform.position = Points2.DeathsR;
        P2Obj.KillsR.transform.position = Points2.KillsR;

        P2Obj.PointsT.guiText.text = Score.Player2Points.ToString();
        P2Obj.DeathsT.guiText.text = Score.Player2OverallDeaths.ToString();
        P2Obj.KillsT.guiText.text = Score.Player2OverAllKills.ToString();
        P2Obj.DeathsR.guiText.text = Score.Player2Deaths.ToString();
        P2Obj.KillsR.guiText.text = Score.Player2Kills.ToString();

        if (Score.P2GotPoints)
        {
            Crown2.guiTexture.enabled = true;
        }
    }

    //3 players pos 1
    private void P3Row1()
    {
        // Third player in slot one, used only when neither player 1 nor player 2 is active.
        P3Obj.Title.transform.position = Points1.Title;
        P3Obj.PointsT.transform.position = Points1.PointsT;
        P3Obj.DeathsT.transform.position = Points1.DeathsT;
        P3Obj.KillsT.transform.position = Points1.KillsT;
        P3Obj.DeathsR.transform.position = Points1.DeathsR;
        P3Obj.KillsR.transform.position = Points1.KillsR;

        P3Obj.PointsT.guiText.text = Score.Player3Points.ToString();
        P3Obj.DeathsT.guiText.text = Score.Player3OverallDeaths.ToString();
        P3Obj.KillsT.guiText.text = Score.Player3OverAllKills.ToString();
        P3Obj.DeathsR.guiText.text = Score.Player3Deaths.ToString();
        P3Obj.KillsR.guiText.text = Score.Player3Kills.ToString();
        if (Score.P3GotPoints)
        {
            Crown1.guiTexture.enabled = true;
        }
    }

    //3 players pos 2
    private void P3Row2()
    {
        // Third player in slot two, reached when exactly one of players 1 and 2 is active.
        P3Obj.Title.transform.position = Points2.Title;
        P3Obj.PointsT.transform.position = Points2.PointsT;
        P3Obj.DeathsT.transform.position = Points2.DeathsT;
        P3Obj.KillsT.transform.position = Points2.KillsT;
        P3Obj.DeathsR.transform.position = Points2.DeathsR;
        P3Obj.KillsR.transform.position = Points2.KillsR;

        P3Obj.PointsT.guiText.text = Score.Player3Points.ToString();
        P3Obj.DeathsT.guiText.text = Score.Player3OverallDeaths.ToString();
        P3Obj.KillsT.guiText.text = Score.Player3OverAllKills.ToString();
        P3Obj.DeathsR.guiText.text = Score.Player3Deaths.ToString();
        P3Obj.KillsR.guiText.text = Score.Player3Kills.ToString();
        if (Score.P3GotPoints)
        {
            Crown2.guiTexture.enabled = true;
        }
    }

    //3 players pos 3 
    private void P3Row3()
    {
        // Third player in slot three, reached when players 1 and 2 are both active.
        P3Obj.Title.transform.position = Points3.Title;
        P3Obj.PointsT.transform.position = Points3.PointsT;
        P3Obj.DeathsT.transform.position = Points3.DeathsT;
        P3Obj.KillsT.transform.position = Points3.KillsT;
        P3Obj.DeathsR.transform.position = Points3.DeathsR;
        P3Obj.KillsR.transform.position = Points3.KillsR;


        P3Obj.PointsT.guiText.text = Score.Player3Points.ToString();
        P3Obj.DeathsT.guiText.text = Score.Player3OverallDeaths.ToString();
        P3Obj.KillsT.guiText.text = Score.Player3OverAllKills.ToString();
        P3Obj.DeathsR.guiText.text = Score.Player3Deaths.ToString();
        P3Obj.KillsR.guiText.text = Score.Player3Kills.ToString();
        if (Score.P3GotPoints)
        {
            Crown3.guiTexture.enabled = true;
        }

    }
    //4 players pos 2
    private void P4Row2()
    {
        // Fourth player in slot two, reached when exactly one of players 1 to 3 is active. It
        // lights Crown2.
        P4Obj.Title.transform.position = Points2.Title;
        P4Obj.PointsT.transform.position = Points2.PointsT;
        P4Obj.DeathsT.transform.position = Points2.DeathsT;
        P4Obj.KillsT.transform.position = Points2.KillsT;
        P4Obj.DeathsR.transform.position = Points2.DeathsR;
        P4Obj.KillsR.transform.position = Points2.KillsR;

        P4Obj.PointsT.guiText.text = Score.Player4Points.ToString();
        P4Obj.DeathsT.guiText.text = Score.Player4OverallDeaths.ToString();
        P4Obj.KillsT.guiText.text = Score.Player4OverAllKills.ToString();
        P4Obj.DeathsR.guiText.text = Score.Player4Deaths.ToString();
        P4Obj.KillsR.guiText.text = Score.Player4Kills.ToString();

        if (Score.P4GotPoints)
        {
            Crown2.guiTexture.enabled = true;
        }
    }

    //4 players pos 3
    private void P4Row3()
    {
        // Fourth player in slot three, reached when exactly two of players 1 to 3 are active.
        P4Obj.Title.transform.position = Points3.Title;
        P4Obj.PointsT.transform.position = Points3.PointsT;
        P4Obj.DeathsT.transform.position = Points3.DeathsT;
        P4Obj.KillsT.transform.position = Points3.KillsT;
        P4Obj.DeathsR.transform.position = Points3.DeathsR;
        P4Obj.KillsR.transform.position = Points3.KillsR;


        P4Obj.PointsT.guiText.text = Score.Player4Points.ToString();
        P4Obj.DeathsT.guiText.text = Score.Player4OverallDeaths.ToString();
        P4Obj.KillsT.guiText.text = Score.Player4OverAllKills.ToString();
        P4Obj.DeathsR.guiText.text = Score.Player4Deaths.ToString();
        P4Obj.KillsR.guiText.text = Score.Player4Kills.ToString();

        if (Score.P4GotPoints)
        {
            Crown3.guiTexture.enabled = true;
        }
    }

    //4 players pos 4
    private void P4Row4()
    {
        // Fourth player in slot four, reached only when all four players are active.
        P4Obj.Title.transform.position = Points4.Title;
        P4Obj.PointsT.transform.position = Points4.PointsT;
        P4Obj.DeathsT.transform.position = Points4.DeathsT;
        P4Obj.KillsT.transform.position = Points4.KillsT;
        P4Obj.DeathsR.transform.position = Points4.DeathsR;
        P4Obj.KillsR.transform.position = Points4.KillsR;



        P4Obj.PointsT.guiText.text = Score.Player4Points.ToString();
        P4Obj.DeathsT.guiText.text = Score.Player4OverallDeaths.ToString();
        P4Obj.KillsT.guiText.text = Score.Player4OverAllKills.ToString();
        P4Obj.DeathsR.guiText.text = Score.Player4Deaths.ToString();
        P4Obj.KillsR.guiText.text = Score.Player4Kills.ToString();

        if (Score.P4GotPoints)
        {
            Crown4.guiTexture.enabled = true;
        }
    }
    #endregion


    /// <summary>
    /// Formally this is where I fit all the variables to some other code. Now I am just fitting them to a persistent script object.
    /// This function is where all the score objects are collected together to find the places of the players and take that information out of the update function, as it will only come into play during a certain generally between round time.
    /// Firstly it organizes the settings for later in the funciton. This will turn off any player from being active after the last round.
    /// Then it goes to the victory screen, which shows scores
    /// </summary>

    private void GameCompleted()
    {

        // The static flag is set before anything else here, so other scripts can see the switch
        // even while the rest of this method runs.
        SwitchingToWinScreen = true;

        //This gameObject is where the variables will be stored
        GameObject PersVarObj = GameObject.Find("EndOfGameObject");
        // A scene object named EndOfGameObject with a PersistentScript must exist, since both are
        // used without null checks.
        PersistentScript PersVar = PersVarObj.GetComponent<PersistentScript>();

        // Totals are copied for all four players, including absent ones, whose Score values are
        // copied as they stand.
        PersVar.player1TotalKills = Score.Player1OverAllKills;
        PersVar.player2TotalKills = Score.Player2OverAllKills;
        PersVar.player3TotalKills = Score.Player3OverAllKills;
        PersVar.player4TotalKills = Score.Player4OverAllKills;

        PersVar.player1TotalDeaths = Score.Player1OverallDeaths;
        PersVar.player2TotalDeaths = Score.Player2OverallDeaths;
        PersVar.player3TotalDeaths = Score.Player3OverallDeaths;
        PersVar.player4TotalDeaths = Score.Player4OverallDeaths;

        // The stored round-win counts are Score's points values, and they also key the place sort
        // below.
        PersVar.player1RoundsWon = Score.Player1Points;
        PersVar.player2RoundsWon = Score.Player2Points;
        PersVar.player3RoundsWon = Score.Player3Points;
        PersVar.player4RoundsWon = Score.Player4Points;

        //find the players of first place
        List<KeyValuePair<int, string>> scoreList = new List<KeyValuePair<int, string>>();

        // Add score pairs to list
        scoreList.Add(new KeyValuePair<int, string>(PersVar.player1RoundsWon, "Player1"));
        // All four players go into the list, whether or not they are active, so each one receives
        // a place.
        scoreList.Add(new KeyValuePair<int, string>(PersVar.player2RoundsWon, "Player2"));
        scoreList.Add(new KeyValuePair<int, string>(PersVar.player3RoundsWon, "Player3"));
        scoreList.Add(new KeyValuePair<int, string>(PersVar.player4RoundsWon, "Player4"));


        // The place is the position in the list that SortPlaces returns: the first entry gets 1
        // and the fourth gets 4. Tied scores still get distinct places, in whatever order that
        // list holds them.
        scoreList = Score.SortPlaces(scoreList);
        int place = 1;

        foreach (KeyValuePair<int, string> item in scoreList)
        {
            if (item.Value == "Player1")
            {
                PersVar.player1Place = place;
            }
            else if (item.Value == "Player2")
            {
                PersVar.player2Place = place;
            }
            else if (item.Value == "Player3")
            {
                PersVar.player3Place = place;
            }
            else if (item.Value == "Player4")
            {
                PersVar.player4Place = place;
            }
            // place advances for every entry, including one whose name matches none of the four
            // strings.
            place++;
        }



        // Counts only the active players and is stored as lastPlayersToBePlaying.
        int numPlayers = 0;
        //2nd thing is to let the victory screen know which players were active at the end of the game
        if (P1Playing)
        {
            numPlayers++;
            // Every camera under the player is disabled, its HUD is switched off and its rigidbody
            // is frozen in all positions and rotations, so it stays in place until the scene
            // changes.
            Camera[] Cams = Player1.GetComponentsInChildren<Camera>();
            foreach (Camera C in Cams)
            {
                C.enabled = false;
            }

            // Each player object must carry the HUD component matching its number, from Player1HUD
            // to Player4HUD.
            Player1.GetComponent<Player1HUD>().enabled = false;
            // Combining all six freeze flags has the same effect as
            // RigidbodyConstraints.FreezeAll.
            Player1.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX
                                    | RigidbodyConstraints.FreezeRotationY
                                    | RigidbodyConstraints.FreezeRotationZ
                                    | RigidbodyConstraints.FreezePositionX
                                    | RigidbodyConstraints.FreezePositionY
                                    | RigidbodyConstraints.FreezePositionZ;
            
            // Only active players get their flag set true here. Flags for absent players keep
            // whatever value PersistentScript already holds.
            PersVar.P1Playing = true;
        }
        if (P2Playing)
        {
            numPlayers++;
            Camera[] Cams = Player2.GetComponentsInChildren<Camera>();
            foreach (Camera C in Cams)
            {
                C.enabled = false;
            }
            Player2.GetComponent<Player2HUD>().enabled = false;

            Player2.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX
                                   | RigidbodyConstraints.FreezeRotationY
                                   | RigidbodyConstraints.FreezeRotationZ
                                   | RigidbodyConstraints.FreezePositionX
                                   | RigidbodyConstraints.FreezePositionY
                                   | RigidbodyConstraints.FreezePositionZ;
            PersVar.P2Playing = true;
        }
        if (P3Playing)
        {
            numPlayers++;
            Camera[] Cams = Player3.GetComponentsInChildren<Camera>();
            foreach (Camera C in Cams)
            {
                C.enabled = false;
            }
            Player3.GetComponent<Player3HUD>().enabled = false;

            Player3.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX
                                   | RigidbodyConstraints.FreezeRotationY
                                   | RigidbodyConstraints.FreezeRotationZ
                                   | RigidbodyConstraints.FreezePositionX
                                   | RigidbodyConstraints.FreezePositionY
                                   | RigidbodyConstraints.FreezePositionZ;
            PersVar.P3Playing = true;
        }
        if (P4Playing)
        {
            numPlayers++;
            Camera[] Cams = Player4.GetComponentsInChildren<Camera>();
            foreach (Camera C in Cams)
            {
                C.enabled = false;
            }
            Player4.GetComponent<Player4HUD>().enabled = false;

            Player4.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX
                                  | RigidbodyConstraints.FreezeRotationY
                                  | RigidbodyConstraints.FreezeRotationZ
                                  | RigidbodyConstraints.FreezePositionX
                                  | RigidbodyConstraints.FreezePositionY
                                  | RigidbodyConstraints.FreezePositionZ;
            PersVar.P4Playing = true;
        }





        PersVar.lastPlayersToBePlaying = numPlayers;

        // Static on CustomCharacterController, cleared before leaving the scene so the next scene
        // does not start with it set.
        CustomCharacterController.MenusAreUp = false;

        



        
        //3rd thing is to destroy the DebugCollector in particular, since it is not persistent and makes a copy of all debug messages, if it is still around at the end of play trying 
        //to collect text that shall never be used, it will mis-fire the full log feature, so we will destory it.
        GameObject DC = GameObject.Find("DebugCollector");
        // Found again by name instead of through the DebugCollector field, so the lookup reflects
        // the scene as it is at game end.
        if (DC != null)
        {
            Destroy(DC);
        }


        

        //4th and lastly, start the scene loading, and let's go to the victory screen. Woo.
        Application.LoadLevel("VictoryScene");
        
    }



    /// <summary>
    /// Statics outlive this object, so clearing the flag on destroy keeps the next scene from
    /// reading a stale between-round state.
    /// </summary>
    void OnDestroy()
    {
        GlobalBetweenRound = false;
    }
}
