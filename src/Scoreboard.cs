/*
 * Keeps per-round and overall kills, deaths and round-win points for up to four players found by
 * object name, ranks them live, and reports stats to the DebugCollector object through
 * SendMessage. Start locates the players, and the first Update fetches each present player's HUD
 * and attaches a PointsAggregator pointing at the other three. Each AddKill updates the counters
 * and recomputes places through SortPlaces, UpdatePlayerPlaces and AssignPlace, which write the
 * HUD CurrentPlace and trigger voice shoutouts. RoundEnd ranks round kills, folds them into
 * overall totals and awards points to the top scorers. NewRound clears round state before the next
 * RoundEnd, and CheckForGameOver compares points with PointsToWin.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scoreboard : MonoBehaviour
{
    /// <summary>
    /// Round kill counts in descending order, filled by RoundEnd and emptied by NewRound;
    /// GetPlayerPos reads a player's rank from it.
    /// </summary>
    public List<int> PlayerScores;

    public AudioSource Source;
    public AudioSource SFXSource;

    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;

    /// <summary>
    /// Set in Start when the matching Player object is found; they decide which players get a HUD
    /// reference and a PointsAggregator in the first Update.
    /// </summary>
    private bool P1Playing = false;
    private bool P2Playing = false;
    private bool P3Playing = false;
    private bool P4Playing = false;

    /// <summary>
    /// These stay null for absent players; NewRound and AssignPlace check for that.
    /// </summary>
    private Player1HUD P1hud;
    private Player2HUD P2hud;
    private Player3HUD P3hud;
    private Player4HUD P4hud;

    public GameObject BuyMenusObject;

    //Used for TrackKill script and RoundStats
    public int Player1Kills = 0;
    public int Player2Kills = 0;
    public int Player3Kills = 0;
    public int Player4Kills = 0;

    /// <summary>
    /// Overall totals gain the round values in RoundEnd, whereas the round counters above are
    /// zeroed by NewRound.
    /// </summary>
    public int Player1OverAllKills = 0;
    public int Player2OverAllKills = 0;
    public int Player3OverAllKills = 0;
    public int Player4OverAllKills = 0;

    public int Player1Deaths = 0;
    public int Player2Deaths = 0;
    public int Player3Deaths = 0;
    public int Player4Deaths = 0;

    public int Player1OverallDeaths = 0;
    public int Player2OverallDeaths = 0;
    public int Player3OverallDeaths = 0;
    public int Player4OverallDeaths = 0;

    /// <summary>
    /// A player who reaches this many round wins ends the game in CheckForGameOver; the default is
    /// 3.
    /// </summary>
    public int PointsToWin = 3;
    public int Player1Points = 0;
    public int Player2Points = 0;
    public int Player3Points = 0;
    public int Player4Points = 0;

    /// <summary>
    /// Cleared at every RoundEnd and then set for each player whose round kills equal the top
    /// score, so ties mark several players.
    /// </summary>
    public bool P1GotPoints = false;
    public bool P2GotPoints = false;
    public bool P3GotPoints = false;
    public bool P4GotPoints = false;


    //TrackKill objact
    private GameObject DebugCollector;

    //Used to send round number
    private RoundTimer Timer;

    private bool FirstRun = true;

    void Start()
    {
        // GameObject.Find only finds active objects by exact name, so the scene needs a
        // DebugCollector object and a Terrain object with a RoundTimer; Timer supplies the round
        // number that NewRound sends.
        PlayerScores = new List<int>();
        DebugCollector = GameObject.Find("DebugCollector");
        Timer = GameObject.Find("Terrain").GetComponent<RoundTimer>();

        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        Player3 = GameObject.Find("Player3");
        Player4 = GameObject.Find("Player4");

        // A missing player leaves its field null and its Playing flag false.
        if (Player1 != null)
        {
            P1Playing = true;
        }
        if (Player2 != null)
        {
            P2Playing = true;
        }
        if (Player3 != null)
        {
            P3Playing = true;
        }
        if (Player4 != null)
        {
            P4Playing = true;
        }
    }

    void Update()
    {
        if (FirstRun == true)
        {
            FirstRun = false;
            if (P1Playing == true)
            {
                P1hud = Player1.GetComponent<Player1HUD>();

                // Each aggregator gets the other three players, any of which is null when that
                // player is absent.
                Player1.AddComponent<PointsAggregator>();
                PointsAggregator P1Score = Player1.GetComponent<PointsAggregator>();
                P1Score.OtherPlayer1 = Player2;
                P1Score.OtherPlayer2 = Player3;
                P1Score.OtherPlayer3 = Player4;
            }
            if (P2Playing == true)
            {
                P2hud = Player2.GetComponent<Player2HUD>();

                Player2.AddComponent<PointsAggregator>();
                PointsAggregator P2Score = Player2.GetComponent<PointsAggregator>();
                P2Score.OtherPlayer1 = Player1;
                P2Score.OtherPlayer2 = Player3;
                P2Score.OtherPlayer3 = Player4;
            }
            if (P3Playing == true)
            {
                P3hud = Player3.GetComponent<Player3HUD>();

                Player3.AddComponent<PointsAggregator>();
                PointsAggregator P3Score = Player3.GetComponent<PointsAggregator>();
                P3Score.OtherPlayer1 = Player1;
                P3Score.OtherPlayer2 = Player2;
                P3Score.OtherPlayer3 = Player4;
            }
            if (P4Playing == true)
            {
                P4hud = Player4.GetComponent<Player4HUD>();

                Player4.AddComponent<PointsAggregator>();
                PointsAggregator P4Score = Player4.GetComponent<PointsAggregator>();
                P4Score.OtherPlayer1 = Player1;
                P4Score.OtherPlayer2 = Player2;
                P4Score.OtherPlayer3 = Player3;

            }
        }
    }

    public void AddKill(GameObject Player, GameObject DeathPlayer, float TotalTime, float CurrentTime)
    {
        // Layout sent to TrackKill: killer number 1-4, victim number 1-4, and whole TotalTime
        // minus whole CurrentTime; the killer slot stays 0 on a self-kill, and either slot stays 0
        // for an object that is none of the four players.
        int[] SessionStats = new int[3];

        // A self-kill adds no kill and leaves places unchanged, but the death below is still
        // counted.
        if(Player != DeathPlayer)
        {
            int PlaceOrder = 0;
            if (Player == Player1)
            {
                Player1Kills++;
                P1hud.GotPoint = true;
                PlaceOrder = 1;
                SessionStats[0] = 1;
            }
            else if (Player == Player2)
            {
                Player2Kills++;
                P2hud.GotPoint = true;
                PlaceOrder = 2;
                SessionStats[0] = 2;
            }
            else if (Player == Player3)
            {
                Player3Kills++;
                P3hud.GotPoint = true;
                PlaceOrder = 3;
                SessionStats[0] = 3;
            }
            else if (Player == Player4)
            {
                Player4Kills++;
                P4hud.GotPoint = true;
                PlaceOrder = 4;
                SessionStats[0] = 4;
            }
            // Places are recomputed after every counted kill, so HUD positions and shoutouts
            // follow the live standings.
            UpdatePlayerPlaces(PlaceOrder);
        }

        if (DeathPlayer == Player1)
        {
            Player1Deaths++;
            SessionStats[1] = 1;
        }
        else if (DeathPlayer == Player2)
        {
            Player2Deaths++;
            SessionStats[1] = 2;
        }
        else if (DeathPlayer == Player3)
        {
            Player3Deaths++;
            SessionStats[1] = 3;
        }
        else if (DeathPlayer == Player4)
        {
            Player4Deaths++;
            SessionStats[1] = 4;
        }

        // Each time is truncated before subtracting: TotalTime 120.9 and CurrentTime 45.6 give 120
        // - 45 = 75.
        SessionStats[2] = (int)TotalTime - (int)CurrentTime;

        // SendMessage calls a method named TrackKill on the DebugCollector's components; by
        // default Unity logs an error if none has one.
        DebugCollector.SendMessage("TrackKill", SessionStats);
    }

    //Used for RoundStats
    public int GetPlayerPos(GameObject Player)
    {
        // Returns the player's 0-based rank from the sorted PlayerScores: scores [5, 2, 2, 0] give
        // index 1 to both 2-kill players and index 3 to the 0-kill one, because tied players share
        // the first matching index. Until RoundEnd fills the list, or for an object that is none
        // of the four players, it returns 3.
        if (Player == Player1)
        {
            for (int i = 0; i < PlayerScores.Count; i++)
            {
                if (PlayerScores[i] == Player1Kills)
                {
                    return i;
                }
            }
            return 3;
        }
        else if (Player == Player2)
        {
            for (int i = 0; i < PlayerScores.Count; i++)
            {
                if (PlayerScores[i] == Player2Kills)
                {
                    return i;
                }
            }
            return 3;
        }
        else if (Player == Player3)
        {
            for (int i = 0; i < PlayerScores.Count; i++)
            {
                if (PlayerScores[i] == Player3Kills)
                {
                    return i;
                }
            }
            return 3;
        }
        else if (Player == Player4)
        {
            for (int i = 0; i < PlayerScores.Count; i++)
            {
                if (PlayerScores[i] == Player4Kills)
                {
                    return i;
                }
            }
            return 3;
        }
        else
        {
            return 3;
        }
    }

    /// <summary>
    /// Must follow the round's AddKill calls and come before NewRound, since it reads the round
    /// counters that NewRound zeroes.
    /// </summary>
    public void RoundEnd()
    {
        PlayerScores.Add(Player1Kills);
        PlayerScores.Add(Player2Kills);
        PlayerScores.Add(Player3Kills);
        PlayerScores.Add(Player4Kills);

        // Sort is ascending, so Reverse leaves the highest kill count at index 0, which the point
        // award below compares against.
        PlayerScores.Sort();
        PlayerScores.Reverse();

        Player1OverAllKills += Player1Kills;
        Player2OverAllKills += Player2Kills;
        Player3OverAllKills += Player3Kills;
        Player4OverAllKills += Player4Kills;

        Player1OverallDeaths += Player1Deaths;
        Player2OverallDeaths += Player2Deaths;
        Player3OverallDeaths += Player3Deaths;
        Player4OverallDeaths += Player4Deaths;
        // The same two-element array is refilled for each player, so each SendMessage call sees
        // that player's values at the moment of the call.
        int[] RoundStats = new int[2];

        RoundStats[0] = Player1Kills;
        RoundStats[1] = Player1Deaths;
        DebugCollector.SendMessage("PlayerOneScore", RoundStats);

        RoundStats[0] = Player2Kills;
        RoundStats[1] = Player2Deaths;
        DebugCollector.SendMessage("PlayerTwoScore", RoundStats);

         RoundStats[0] = Player3Kills;
        RoundStats[1] = Player3Deaths;
        DebugCollector.SendMessage("PlayerThreeScore", RoundStats);

         RoundStats[0] = Player4Kills;
        RoundStats[1] = Player4Deaths;
        DebugCollector.SendMessage("PlayerFourScore", RoundStats);

        P1GotPoints = false;
        P2GotPoints = false;
        P3GotPoints = false;
        P4GotPoints = false;
        // Every player equal to the top score gains a point, so a tie gives several points; absent
        // players count with 0 kills, so a round where nobody scored adds a point to all four
        // counters.
        if (PlayerScores[0] == Player1Kills)
        {
            Player1Points++;
            P1GotPoints = true;
        }
        if (PlayerScores[0] == Player2Kills)
        {
            Player2Points++;
            P2GotPoints = true;
        }
        if (PlayerScores[0] == Player3Kills)
        {
            Player3Points++;
            P3GotPoints = true;
        }
        if (PlayerScores[0] == Player4Kills)
        {
            Player4Points++;
            P4GotPoints = true;
        }
        // A new four-element array carries every player's accumulated points after this round's
        // award.
        RoundStats = new int[4];
        RoundStats[0] = Player1Points;
        RoundStats[1] = Player2Points;
        RoundStats[2] = Player3Points;
        RoundStats[3] = Player4Points;
        DebugCollector.SendMessage("PointsAfterRound", RoundStats);
    }

    /// <summary>
    /// Resets round kills and deaths, which RoundEnd has already folded into the overall totals.
    /// </summary>
    public void NewRound()
    {
        Player1Kills = 0;
        Player2Kills = 0;
        Player3Kills = 0;
        Player4Kills = 0;

        Player1Deaths = 0;
        Player2Deaths = 0;
        Player3Deaths = 0;
        Player4Deaths = 0;

        // Cleared so the next RoundEnd does not mix in last round's scores; GetPlayerPos returns 3
        // until then.
        PlayerScores.Clear();

        // Resetting every present HUD to place 1 means a player still first after the next kill
        // hears no First shoutout, since AssignPlace only plays it when the place changes.
        if(P1hud != null)
        {
            P1hud.CurrentPlace = 1;
        }
        if (P2hud != null)
        {
            P2hud.CurrentPlace = 1;
        }
        if (P3hud != null)
        {
            P3hud.CurrentPlace = 1;
        }
        if (P4hud != null)
        {
            P4hud.CurrentPlace = 1;
        }
        
            // Sends the round number from the RoundTimer found in Start.
            DebugCollector.SendMessage("RoundStart",Timer.CurrentRound);
    }
    //Orders players by kills, highest first
    public List<KeyValuePair<int, string>> SortPlaces(List<KeyValuePair<int, string>> Places)
    {
        // The selection pass runs four times: each pass picks the not-yet-placed entry with the
        // largest key, and the strict > keeps the earlier list entry among equals. For example,
        // keys P1 2, P2 5, P3 2, P4 0 give the order P2, P1, P3, P4. RunningTotal starts at -1, so
        // only keys of 0 or more can be picked; entries are matched by name string, and each name
        // is taken once.
        int RunningTotal = -1;

        int PlayerNum = 0;
        bool P1Done = false;
        bool P2Done = false;
        bool P3Done = false;
        bool P4Done = false;
        List<KeyValuePair<int, string>> Ordered = new List<KeyValuePair<int, string>>();
        KeyValuePair<int, string> Highest = new KeyValuePair<int, string>();
        //Find Highest
        for (int j = 0; j < 4; j++)
        {
            foreach (KeyValuePair<int, string> Place in Places)
            {
                if (Place.Value == "Player1" && !P1Done && Place.Key > RunningTotal)
                {
                    RunningTotal = Place.Key;
                    PlayerNum = 1;
                    Highest = Place;
                }
                if (Place.Value == "Player2" && !P2Done && Place.Key > RunningTotal)
                {
                    RunningTotal = Place.Key;
                    PlayerNum = 2;
                    Highest = Place;
                }
                if (Place.Value == "Player3" && !P3Done && Place.Key > RunningTotal)
                {
                    RunningTotal = Place.Key;
                    PlayerNum = 3;
                    Highest = Place;
                }
                if (Place.Value == "Player4" && !P4Done && Place.Key > RunningTotal)
                {
                    RunningTotal = Place.Key;
                    PlayerNum = 4;
                    Highest = Place;
                }
            }
            if (PlayerNum == 1)
            {
                Ordered.Add(Highest);
                P1Done = true;
            }
            else if (PlayerNum == 2)
            {
                Ordered.Add(Highest);
                P2Done = true;
            }
            else if (PlayerNum == 3)
            {
                Ordered.Add(Highest);
                P3Done = true;
            }
            else if (PlayerNum == 4)
            {
                Ordered.Add(Highest);
                P4Done = true;
            }
            // Reset so the next pass compares afresh against the remaining entries.
            RunningTotal = -1;
        }
        return Ordered;
    }

    private void UpdatePlayerPlaces(int WhoGotPoints)
    {
        int Player1Value = Player1Kills;
        int Player2Value = Player2Kills;
        int Player3Value = Player3Kills;
        int Player4Value = Player4Kills;

        //List of players so we know which ones are added to queue aleady
        List<KeyValuePair<int, string>> PlayerValues = new List<KeyValuePair<int, string>>();

        //Add players to int-string objects
        PlayerValues.Add(new KeyValuePair<int, string>(Player1Value, "Player1"));
        PlayerValues.Add(new KeyValuePair<int, string>(Player2Value, "Player2"));
        PlayerValues.Add(new KeyValuePair<int, string>(Player3Value, "Player3"));
        PlayerValues.Add(new KeyValuePair<int, string>(Player4Value, "Player4"));

        //Sort the players
        PlayerValues = SortPlaces(PlayerValues);

        int Place = 1;

        //used to track how many starting from the top
        int TakenPlace = 0;

        //Keep track of who got a place
        bool P1Done = false;
        bool P2Done = false;
        bool P3Done = false;
        bool P4Done = false;

        // -5 is below any kill count, so the first unplaced entry always starts a new group.
        int CurrentTotalKills = -5;

        int Passes = 0;

        // Each iteration either places the next entry whose kills are at least the current group's
        // value or, when none remains, closes the group: Place advances by the group's size and
        // the threshold resets. Trace 5, 2, 2, 0: P2 gets 1 and the group closes to Place 2; P1
        // and P3 get 2 and Place becomes 4; P4 gets 4. Four closings end the loop, which is enough
        // for at most four distinct kill values.
        while (Passes < 4)
        {
            // The else-if order matters: the list is sorted in descending order, so the first
            // unplaced entry is the largest one remaining.
            if (PlayerValues[0].Key >= CurrentTotalKills && !P1Done)
            {
                CurrentTotalKills = PlayerValues[0].Key;
                AssignPlace(PlayerValues[0].Value, Place);
                P1Done = true;
                TakenPlace++;
            }
            else if (PlayerValues[1].Key >= CurrentTotalKills && !P2Done)
            {
                CurrentTotalKills = PlayerValues[1].Key;
                AssignPlace(PlayerValues[1].Value, Place);
                P2Done = true;
                TakenPlace++;
            }
            else if (PlayerValues[2].Key >= CurrentTotalKills && !P3Done)
            {
                CurrentTotalKills = PlayerValues[2].Key;
                AssignPlace(PlayerValues[2].Value, Place);
                P3Done = true;
                TakenPlace++;
            }
            else if (PlayerValues[3].Key >= CurrentTotalKills && !P4Done)
            {
                CurrentTotalKills = PlayerValues[3].Key;
                AssignPlace(PlayerValues[3].Value, Place);
                P4Done = true;
                TakenPlace++;
            }
            else
            {
                //Starting place = amount of people with the same ammount of kills
                Place += TakenPlace;

                TakenPlace = 0;
                CurrentTotalKills = -5;
                Passes++;
            }
        }
    }

    /// <summary>
    /// Plays a First or Last shoutout only when the player's stored place changes to 1 or 4, then
    /// stores the new place. Names with no present HUD are ignored, which skips absent players that
    /// still take part in the ranking. Place 4 only comes from a lone lowest scorer; a tie such as
    /// 5, 0, 0, 0 gives places 1, 2, 2, 2.
    /// </summary>
    private void AssignPlace(string name, int place)
    {
        if (name == "Player1" && P1hud != null)
        {
            if (P1hud.CurrentPlace != place && place == 1)
            {
                // The shoutout receives the player's number and either First or Last.
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(1,"First");
            }
            else if (P1hud.CurrentPlace != place && place == 4)
            {
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(1, "Last");
            }
            P1hud.CurrentPlace = place;
        }

        else if (name == "Player2" && P2hud != null)
        {
            if (P2hud.CurrentPlace != place && place == 1)
            {
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(2, "First");
            }
            else if (P2hud.CurrentPlace != place && place == 4)
            {
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(2, "Last");
            }
            P2hud.CurrentPlace = place;
        }

        else if (name == "Player3" && P3hud != null)
        {
            if (P3hud.CurrentPlace != place && place == 1)
            {
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(3, "First");
            }
            else if (P3hud.CurrentPlace != place && place == 4)
            {
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(3, "Last");
            }
            P3hud.CurrentPlace = place;
        }

        else if (name == "Player4" && P4hud != null)
        {
            if (P4hud.CurrentPlace != place && place == 1)
            {
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(4, "First");
            }
            else if (P4hud.CurrentPlace != place && place == 4)
            {
                GameObject.Find("VOManager").GetComponent<SoundManager>().PlacementShoutout(4, "Last");
            }
            P4hud.CurrentPlace = place;
        }
    }

    /// <summary>
    /// True once any player's round-win points reach PointsToWin: with the default of 3, points 2,
    /// 3, 0, 1 end the game. Several players can reach it together after tied rounds.
    /// </summary>
    public bool CheckForGameOver()
    {
        if(Player1Points >= PointsToWin || Player2Points >= PointsToWin || Player3Points >= PointsToWin || Player4Points >= PointsToWin)
        {
            return true;
        }
        return false;
    }
}
