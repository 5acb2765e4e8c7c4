/*
 * Runs the end-of-match victory screen. Start gathers the players that exist, pins them to their
 * podium spots, copies match stats from a persisted stats object and ranks the players. Update
 * then alternates a waiting phase and a rising phase, both counted in frames by Timer. Each rising
 * phase ends in NextPodiumStep, which stops the podiums of players placed below the current step
 * and finally crowns whoever is left. The winner step arms a 60-frame countdown that respawns the
 * other players, plays an explosion sound and calls VictoryMenuButtons. Players spin every frame,
 * and OnDestroy clears the static flag and destroys the players.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewVictoryScript : MonoBehaviour 
{
	
	/// <summary>
	/// Frames of rising per step. Each rising frame lifts a podium 0.25 units, so a value of 20
	/// gives 5 units per step. It must be at least 1, or the rising phase never ends.
	/// </summary>
	public int PodiumMovementAmount;
	/// <summary>
	/// Frames of waiting between rising phases. The wait after a step begins with Timer at 1, so a
	/// value below 1 means no later rising phase starts.
	/// </summary>
	public int BetweenStepsTime;
	/// <summary>
	/// Selects the phase: false while waiting and true while podiums rise.
	/// </summary>
	private bool MovePodiums = false;
	/// <summary>
	/// True while a present player's podium still rises; it is cleared once that player's place is
	/// decided.
	/// </summary>
	private bool P1PodiumCanMove = false;
	private bool P2PodiumCanMove = false;
	private bool P3PodiumCanMove = false;
	private bool P4PodiumCanMove = false;
	/// <summary>
	/// Counts down from 4 in NextPodiumStep. At step n a podium stops if its player's place is
	/// above n, and at 0 the remaining podiums win.
	/// </summary>
	private int PodiumStep;
	/// <summary>
	/// Shared by both phases: it counts wait frames while MovePodiums is false and rise frames
	/// while it is true. It starts at -90, so the first wait is 90 frames longer than later ones.
	/// </summary>
	private int Timer;
	
	public GameObject P1Podium;
	public GameObject P2Podium;
	public GameObject P3Podium;
	public GameObject P4Podium;
	public GameObject P1StandingLocation;
	public GameObject P2StandingLocation;
	public GameObject P3StandingLocation;
	public GameObject P4StandingLocation;
	public GameObject P1Light;
	public GameObject P2Light;
	public GameObject P3Light;
	public GameObject P4Light;
	
    public ParticleSystem P1Confetti;
    public ParticleSystem P2Confetti;
    public ParticleSystem P3Confetti;
    public ParticleSystem P4Confetti;
    public ParticleSystem P1Spark1;
    public ParticleSystem P1Spark2;
    public ParticleSystem P2Spark1;
    public ParticleSystem P2Spark2;
    public ParticleSystem P3Spark1;
    public ParticleSystem P3Spark2;
    public ParticleSystem P4Spark1;
    public ParticleSystem P4Spark2;
    
	public GameObject P1ScrapText;
	public GameObject P1ScrappedText;
	public GameObject P2ScrapText;
	public GameObject P2ScrappedText;
	public GameObject P3ScrapText;
	public GameObject P3ScrappedText;
	public GameObject P4ScrapText;
	public GameObject P4ScrappedText;
	
	/// <summary>
	/// Set in Start only for players found by name and null otherwise. Each later use of a player
	/// is guarded either by this null check or by a flag that is set only when the player was
	/// found.
	/// </summary>
	private GameObject Player1;
	private GameObject Player2;
	private GameObject Player3;
	private GameObject Player4;
	
	private int player1TotalKills;
	private int player2TotalKills;
	private int player3TotalKills;
	private int player4TotalKills;
	
	private int player1TotalDeaths;
	private int player2TotalDeaths;
	private int player3TotalDeaths;
	private int player4TotalDeaths;
	
	private int player1RoundsWon;
	private int player2RoundsWon;
	private int player3RoundsWon;
	private int player4RoundsWon;
	
	private int playersThatPlayed;
	
	/// <summary>
	/// 1-based finishing places. FinalScoreSort overwrites them for players found in the scene, and
	/// they stay 0 if no stats object was found.
	/// </summary>
	private int player1Pos;
	private int player2Pos;
	private int player3Pos;
	private int player4Pos;
   public AudioSource ExplosionSound;
	
	/// <summary>
	/// Counts Update calls after the winner step; at 60 the flagged players respawn and the victory
	/// menu is set up.
	/// </summary>
	private int ExplosionTimer = 0;
	private bool ExplodeTimerStart;
	/// <summary>
	/// Marks a player to respawn when the countdown ends; the winner step sets it for each present
	/// player other than a winner.
	/// </summary>
	private bool P1Explode = false;
	private bool P2Explode = false;
	private bool P3Explode = false;
	private bool P4Explode = false;
    /// <summary>
    /// Static, so other code can read it without a reference; it is true from Start until this
    /// component is destroyed.
    /// </summary>
    public static bool OnVictoryScreen = false;
    public float RotateSpeed = 1;

    private bool PodiumsFinished;
    
	void Start () 
	{
	    // Set first so it holds even if Start returns early below.
	    OnVictoryScreen = true;
		RoundTimer.SwitchingToWinScreen = false;
		MovePodiums = false;
		PodiumStep = 4;
		Timer = -90;
		// Each player found is pinned to its standing spot and gets a moving podium and sparks. A
		// missing player keeps a null reference and a podium that never rises.
		if(GameObject.Find("Player1") != null)
		{
			Player1 = GameObject.Find("Player1");
			P1PodiumCanMove = true;
			Player1.transform.position = P1StandingLocation.transform.position;
            P1Spark1.Play();
            P1Spark2.Play();
		}
		if(GameObject.Find("Player2") != null)
		{
			Player2 = GameObject.Find("Player2");
			P2PodiumCanMove = true;
			Player2.transform.position = P2StandingLocation.transform.position;
            P2Spark1.Play();
            P2Spark2.Play();
        }
		if(GameObject.Find("Player3") != null)
		{
			Player3 = GameObject.Find("Player3");
			P3PodiumCanMove = true;
			Player3.transform.position = P3StandingLocation.transform.position;
            P3Spark1.Play();
            P3Spark2.Play();
        }
		if(GameObject.Find("Player4") != null)
		{
			Player4 = GameObject.Find("Player4");
			P4PodiumCanMove = true;
			Player4.transform.position = P4StandingLocation.transform.position;
            P4Spark1.Play();
            P4Spark2.Play();
        }

		// Without the stats object, all stats and places stay 0. No podium then stops at steps 4
		// to 1, so every present player reaches the winner step.
		if (GameObject.Find ("EndOfGameObject") == null) 
		{
		    return;
		}
		
		GameObject PersistentGameObject = GameObject.Find("EndOfGameObject");
		
		PersistentScript PersistentGameObjectPersistentScript = PersistentGameObject.GetComponent<PersistentScript>();
		
		// Stats are copied into fields before the object holding them is destroyed, so ranking and
		// the podium texts use these copies.
		player1TotalKills = PersistentGameObjectPersistentScript.player1TotalKills;
		player2TotalKills = PersistentGameObjectPersistentScript.player2TotalKills;
		player3TotalKills = PersistentGameObjectPersistentScript.player3TotalKills;
		player4TotalKills = PersistentGameObjectPersistentScript.player4TotalKills;
		
		player1TotalDeaths = PersistentGameObjectPersistentScript.player1TotalDeaths;
		player2TotalDeaths = PersistentGameObjectPersistentScript.player2TotalDeaths;
		player3TotalDeaths = PersistentGameObjectPersistentScript.player3TotalDeaths;
		player4TotalDeaths = PersistentGameObjectPersistentScript.player4TotalDeaths;
		
		player1RoundsWon = PersistentGameObjectPersistentScript.player1RoundsWon;
		player2RoundsWon = PersistentGameObjectPersistentScript.player2RoundsWon;
		player3RoundsWon = PersistentGameObjectPersistentScript.player3RoundsWon;
		player4RoundsWon = PersistentGameObjectPersistentScript.player4RoundsWon;
		
		player1Pos = PersistentGameObjectPersistentScript.player1Place;
		player2Pos = PersistentGameObjectPersistentScript.player2Place;
		player3Pos = PersistentGameObjectPersistentScript.player3Place;
		player4Pos = PersistentGameObjectPersistentScript.player4Place;
		
		Destroy (PersistentGameObject);
		
		// Ranking relies on the Player references set above, since only players found in the scene
		// are ranked.
		FinalScoreSort();

        // Reached only when the stats object existed, because the early return skips this.
        GameObject AutoPlayGameObject = GameObject.Find("AutoPlayGameObject");
        if (AutoPlayGameObject != null)
        {
            Destroy(AutoPlayGameObject);
        }
	}


	/// <summary>
	/// Both phase blocks can run in the same frame: after a step switches MovePodiums off, the wait
	/// block also runs and advances Timer again.
	/// </summary>
	void Update () 
	{
        RotatePlayers();

	    // The countdown is counted in frames, so its length in seconds depends on frame rate.
	    if (ExplodeTimerStart) 
	    {
            ExplosionTimer++;
            if (ExplosionTimer >= 60)
            {
                if (P1Explode)
                {
                    Player1.GetComponent<HealthManager>().Respawn();
                }
                if (P2Explode)
                {
                    Player2.GetComponent<HealthManager>().Respawn();
                }
                if (P3Explode)
                {
                    Player3.GetComponent<HealthManager>().Respawn();
                }
                if (P4Explode)
                {
                    Player4.GetComponent<HealthManager>().Respawn();
                }
                // The sound plays once, after the respawn calls. ExplodeTimerStart is then
                // cleared, and no later step sets it again, so this block runs only once.
                ExplosionSound.Play();

                ExplodeTimerStart = false;
                ExplosionTimer = 0;

                // This GameObject must also carry a VictoryMenuButtons component, or GetComponent
                // returns null and the call throws.
                gameObject.GetComponent<VictoryMenuButtons>().SetUpMenu();
            }
        }
		// Rising runs while Timer goes from 1 through PodiumMovementAmount. The lift happens
		// before the step check, so the last frame still lifts.
		if(MovePodiums == true && Timer <= PodiumMovementAmount)
		{
			if(P1PodiumCanMove == true)
			{
				P1Podium.transform.position = P1Podium.transform.position + (Vector3.up * .25f);
			}
			if(P2PodiumCanMove == true)
			{
				P2Podium.transform.position = P2Podium.transform.position + (Vector3.up * .25f);
			}
			if(P3PodiumCanMove == true)
			{
				P3Podium.transform.position = P3Podium.transform.position + (Vector3.up * .25f);
			}
			if(P4PodiumCanMove == true)
			{
				P4Podium.transform.position = P4Podium.transform.position + (Vector3.up * .25f);
			}
			
			// NextPodiumStep resets Timer to 0 and MovePodiums to false; the increment below then
			// leaves Timer at 1.
			if (Timer == PodiumMovementAmount)
			{
				NextPodiumStep();
			}
			Timer ++;
            // Players are moved back to their standing spots after the step check, so a player
            // whose podium just stopped is not moved on that frame.
            if (P1PodiumCanMove)
            {
                Player1.transform.position = P1StandingLocation.transform.position;
            }
            if (P2PodiumCanMove)
            {
                Player2.transform.position = P2StandingLocation.transform.position;
            }
            if (P3PodiumCanMove)
            {
                Player3.transform.position = P3StandingLocation.transform.position;
            }
            if (P4PodiumCanMove)
            {
                Player4.transform.position = P4StandingLocation.transform.position;
            }
		}
		// When the wait count reaches BetweenStepsTime, rising is switched on with Timer at 1. The
		// rising block has already run this frame, so the lift starts on the next frame.
		if(MovePodiums == false && Timer <= BetweenStepsTime)
		{
			if (Timer == BetweenStepsTime)
			{
				MovePodiums = true;
				Timer = 0;
			}
			Timer ++;
		}
	}

    /// <summary>
    /// Turns each present player RotateSpeed degrees about its own Y axis every Update, so the spin
    /// speed depends on frame rate.
    /// </summary>
    private void RotatePlayers()
    {
        if (Player1 != null)
        {
            Player1.transform.Rotate(new Vector3(0, RotateSpeed, 0));
        }
        if (Player2 != null)
        {
            Player2.transform.Rotate(new Vector3(0, RotateSpeed, 0));
        }
        if (Player3 != null)
        {
            Player3.transform.Rotate(new Vector3(0, RotateSpeed, 0));
        }
        if (Player4 != null)
        {
            Player4.transform.Rotate(new Vector3(0, RotateSpeed, 0));
        }
    }
	
	/// <summary>
	/// Worked order with four players: step 4 stops nobody, 3 stops fourth place, 2 stops third, 1
	/// stops second, and 0 crowns first place. So fourth place rises for 2 phases and first place
	/// for 5. Once PodiumStep is below 0 every podium has already stopped, so later calls only
	/// reset the phase counters.
	/// </summary>
	private void NextPodiumStep()
	{
		Timer = 0;
		MovePodiums = false;


		if(PodiumStep >= 1)
		{
			// A stopped podium has its light turned off and its sparks stopped, and its player's
			// kills and deaths are written to the two text meshes.
			if(P1PodiumCanMove == true && player1Pos > PodiumStep )
			{
				P1PodiumCanMove = false;
				P1Light.GetComponent<Light>().enabled = false;
				P1Spark1.Stop ();
				P1Spark2.Stop();
				
				P1ScrapText.GetComponent<TextMesh>().text = player1TotalKills.ToString();
				P1ScrappedText.GetComponent<TextMesh>().text = player1TotalDeaths.ToString();
			}
			if(P2PodiumCanMove == true && player2Pos > PodiumStep )
			{
				P2PodiumCanMove = false;
				P2Light.GetComponent<Light>().enabled = false;
				P2Spark1.Stop ();
				P2Spark2.Stop();
				
				P2ScrapText.GetComponent<TextMesh>().text = player2TotalKills.ToString();
				P2ScrappedText.GetComponent<TextMesh>().text = player2TotalDeaths.ToString();
			}
			if(P3PodiumCanMove == true && player3Pos > PodiumStep )
			{
				P3PodiumCanMove = false;
				P3Light.GetComponent<Light>().enabled = false;
				P3Spark1.Stop ();
				P3Spark2.Stop();
				
				P3ScrapText.GetComponent<TextMesh>().text = player3TotalKills.ToString();
				P3ScrappedText.GetComponent<TextMesh>().text = player3TotalDeaths.ToString();
			}
			if(P4PodiumCanMove == true && player4Pos > PodiumStep )
			{
				P4PodiumCanMove = false;
				P4Light.GetComponent<Light>().enabled = false;
				P4Spark1.Stop ();
				P4Spark2.Stop();
				
				P4ScrapText.GetComponent<TextMesh>().text = player4TotalKills.ToString();
				P4ScrappedText.GetComponent<TextMesh>().text = player4TotalDeaths.ToString();
			}
		}
		// Every podium still moving here counts as a winner. Each winner flags every other present
		// player to respawn, so with several winners they flag each other too.
		if (PodiumStep <= 0)
		{
            #region Winners
            if (P1PodiumCanMove == true)
			{
				P1ScrapText.GetComponent<TextMesh>().text = player1TotalKills.ToString();
				P1ScrappedText.GetComponent<TextMesh>().text = player1TotalDeaths.ToString();
                P1Confetti.Play();
                ExplodeTimerStart = true;
                if (Player2 != null)
                {
                    P2Explode = true;
                }

                if (Player3 != null)
                {
                    P3Explode = true;
                }
                if (Player4 != null)
                {
                    P4Explode = true;
                }
                
            }
			if(P2PodiumCanMove == true)
			{
				P2ScrapText.GetComponent<TextMesh>().text = player2TotalKills.ToString();
				P2ScrappedText.GetComponent<TextMesh>().text = player2TotalDeaths.ToString();
                P2Confetti.Play();
                ExplodeTimerStart = true;
                if (Player1 != null)
                {
                    P1Explode = true;
                }

                if (Player3 != null)
                {
                    P3Explode = true;
                }
                if (Player4 != null)
                {
                    P4Explode = true;
                }
                
            }
			if(P3PodiumCanMove == true)
			{
				P3ScrapText.GetComponent<TextMesh>().text = player3TotalKills.ToString();
				P3ScrappedText.GetComponent<TextMesh>().text = player3TotalDeaths.ToString();
                P3Confetti.Play();
                ExplodeTimerStart = true; 
                if (Player1 != null)
                {
                    P1Explode = true;
                }

                if (Player2 != null)
                {
                    P2Explode = true;
                }
                if (Player4 != null)
                {
                    P4Explode = true;
                }
                
            }
			if(P4PodiumCanMove == true)
			{
				P4ScrapText.GetComponent<TextMesh>().text = player4TotalKills.ToString();
				P4ScrappedText.GetComponent<TextMesh>().text = player4TotalDeaths.ToString();
                P4Confetti.Play();
                ExplodeTimerStart = true;
                if (Player1 != null)
                {
                    P1Explode = true;
                }

                if (Player2 != null)
                {
                    P2Explode = true;
                }
                if (Player3 != null)
                {
                    P3Explode = true;
                }

                
            }
            #endregion
            // Clearing all movement flags keeps the podiums and players still through every later
            // rising phase.
            P1PodiumCanMove = false;
            P2PodiumCanMove = false;
            P3PodiumCanMove = false;
            P4PodiumCanMove = false;
			
			if (PodiumsFinished == false)
			{
				PodiumsFinished = true;
			}
		}
		PodiumStep -= 1;
	}
	
	/// <summary>
	/// Ranks the players found in the scene by rounds won, then breaks ties on rounds by more
	/// kills, then by fewer deaths, and writes 1-based places. Example: P1 has 3 rounds and 5
	/// kills, P2 has 3 rounds and 7 kills, P3 has 1 round. SortPoints gives P1, P2, P3; the tie
	/// pass swaps P1 and P2, so P2 is 1st, P1 2nd and P3 3rd.
	/// </summary>
	private void FinalScoreSort()
	{
		List<KeyValuePair<int, string>> Places = new List<KeyValuePair<int, string>>();
		
		if(Player1 != null)
		{
			Places.Add(new KeyValuePair<int, string>(player1RoundsWon, "Player1"));
		}
		if(Player2 != null)
		{
			Places.Add(new KeyValuePair<int, string>(player2RoundsWon, "Player2"));
		}
		if(Player3 != null)
		{
			Places.Add(new KeyValuePair<int, string>(player3RoundsWon, "Player3"));
		}
		if(Player4 != null)
		{
			Places.Add(new KeyValuePair<int, string>(player4RoundsWon, "Player4"));
		}
		Places = SortPoints(Places);
		int i = 0;
		int j = 1;
		// Bubble passes over adjacent pairs that swap only pairs with equal rounds. There are at
		// most four passes, ending early when a pass swaps nothing. Players tied on rounds, kills
		// and deaths keep the order SortPoints gave them.
		for (int k = 0; k < 4; k ++)
		{
			bool Switching = false;
			// With fewer than two entries this loop does not run.
			for (int l = 0; l < Places.Count - 1; l++)
			{
				if(Places[i].Key == Places[j].Key)
				{
					int KillsA = GetKills(Places[i].Value);
					int KillsB = GetKills(Places[j].Value);
					
					if(KillsA < KillsB)
					{
						Places = SwapPlaces (Places, i, j);
						Switching = true;
					}
					else if (KillsA == KillsB)
					{
						int DeathsA = GetDeaths(Places[i].Value);
						int DeathsB = GetDeaths(Places[j].Value);
						
						if (DeathsA > DeathsB)
						{
							Places = SwapPlaces(Places, i, j);
							Switching = true;
						}
					}
				}
				i++;
				j++;
			}
			i = 0;
			j = 1;
			if (Switching == false)
			{
				break;
			}
		}
		
		// A player not in the list keeps the place read from the stats object.
		for(int k = 1; k <= Places.Count; k++)
		{
			if(Places[k-1].Value == "Player1")
			{
				player1Pos = k;
			}
			if(Places[k-1].Value == "Player2")
			{
				player2Pos = k;
			}
			if(Places[k-1].Value == "Player3")
			{
				player3Pos = k;
			}
			if(Places[k-1].Value == "Player4")
			{
				player4Pos = k;
			}
		}
	}
	
	/// <summary>
	/// Maps a player name to its copied kill total; any other name gives -1.
	/// </summary>
	private int GetKills(string name)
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
	
	/// <summary>
	/// Same mapping as GetKills, for the copied death totals.
	/// </summary>
	private int GetDeaths(string name)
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
	/// Swaps in place and returns the same list object.
	/// </summary>
	private List<KeyValuePair<int, string>> SwapPlaces(List<KeyValuePair<int, string>> Places, int a, int b)
	{
		KeyValuePair<int, string> Temp = Places[a];
		Places[a] = Places[b];
		Places[b] = Temp;
		return Places;
	}
	/// <summary>
	/// Selection sort into a new list, highest rounds first. Each of four passes picks the unpicked
	/// entry with the largest key above -10. On equal keys the entry earlier in the input wins,
	/// since only a strictly larger key replaces the one stored. Entries with keys of -10 or lower
	/// are never picked and are left out. The input list is only read.
	/// </summary>
	public List<KeyValuePair<int, string>> SortPoints(List<KeyValuePair<int, string>> Places)
	{
		int StoredPoints = -10;
		int StoredPlayer = 0; 
		bool CheckedPlayer1 = false;
		bool CheckedPlayer2 = false;
		bool CheckedPlayer3 = false;
		bool CheckedPlayer4 = false;
		
		
		List<KeyValuePair<int, string>> NewPlaces = new List<KeyValuePair<int, string>>();
		
		KeyValuePair<int, string> KVP;
		KVP = new KeyValuePair<int, string>();
		for (int j = 0; j<4;j++)
		{
			foreach(KeyValuePair<int, string> Point in Places)
			{
				if(Point.Value == "Player1" && CheckedPlayer1 == false)
				{
					if(Point.Key > StoredPoints)
					{
						StoredPoints = Point.Key;
						StoredPlayer = 1;
						KVP = Point;
					}
				}
				if(Point.Value == "Player2" && CheckedPlayer2 == false)
				{
					if(Point.Key > StoredPoints)
					{
						StoredPoints = Point.Key;
						StoredPlayer = 2;
						KVP = Point;
					}
				}
				if(Point.Value == "Player3" && CheckedPlayer3 == false)
				{
					if(Point.Key > StoredPoints)
					{
						StoredPoints = Point.Key;
						StoredPlayer = 3;
						KVP = Point;
					}
				}
				if(Point.Value == "Player4" && CheckedPlayer4 == false)
				{
					if(Point.Key > StoredPoints)
					{
						StoredPoints = Point.Key;
						StoredPlayer = 4;
						KVP = Point;
					}
				}
			}
			// A pass that found no candidate leaves StoredPlayer at 0 and adds nothing; this
			// happens once fewer than four players are ranked.
			if (StoredPlayer == 1)
			{
				NewPlaces.Add (KVP);
				CheckedPlayer1 = true;
			}
			else if (StoredPlayer == 2)
			{
				NewPlaces.Add (KVP);
				CheckedPlayer2 = true;
			}
			else if (StoredPlayer == 3)
			{
				NewPlaces.Add (KVP);
				CheckedPlayer3 = true;
			}
			else if (StoredPlayer == 4)
			{
				NewPlaces.Add (KVP);
				CheckedPlayer4 = true;
			}
			StoredPoints = -10;
			StoredPlayer = 0;
		}
		return NewPlaces;
	}

    /// <summary>
    /// Clears the static flag and destroys each player object found at Start that still exists.
    /// </summary>
    void OnDestroy()
    {
        OnVictoryScreen = false;
        if (Player1 != null)
        {
            Destroy(Player1);
        }
        if (Player2 != null)
        {
            Destroy(Player2);
        }
        if (Player3 != null)
        {
            Destroy(Player3);
        }
        if (Player4 != null)
        {
            Destroy(Player4);
        }
    }
}
