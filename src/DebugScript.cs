/*
 * Writes a per-session plain-text log of match events for up to four players. One file is opened
 * in Start and closed when the object is destroyed or the application quits. Event handlers update
 * per-player counters and append lines. The shot and hit handlers only count, while the round,
 * kill, burnout, choice and score handlers write. Counters come in two kinds fed by the same
 * events: round counters, which RoundStart zeroes, and session totals, which are never reset. The
 * score handlers report a round's shot and burnout counts only if they run after that round's
 * events.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class DebugScript : MonoBehaviour {
    /// <summary>
    /// When false, Start opens no file and every handler returns before touching CurrFile, so the
    /// writer stays null.
    /// </summary>
    public bool CollectDebugInfo;
    /// <summary>
    /// Opened once in Start and shared by every handler. StreamWriter buffers by default, so text
    /// may only reach disk when the Close in OnApplicationQuit or OnDestroy runs.
    /// </summary>
    StreamWriter CurrFile;

    /// <summary>
    /// Counters ending in R, RH, RM or BurntR are zeroed by RoundStart, while the T, TH, TM and
    /// BurntT counters keep counting for the whole session. The player 2 to 4 fields below follow
    /// the same scheme.
    /// </summary>
    private int P1ShotsR, P1ShotsT, P1ShotsRM, P1ShotsTM, P1ShotsRH, P1ShotsTH, P1BurntR, P1BurntT;
    List<string> P1Powerups, P1Options;

    private int P2ShotsR, P2ShotsT, P2ShotsRM, P2ShotsTM, P2ShotsRH, P2ShotsTH, P2BurntR, P2BurntT;
    List<string> P2Powerups, P2Options;

    private int P3ShotsR, P3ShotsT, P3ShotsRM, P3ShotsTM, P3ShotsRH, P3ShotsTH, P3BurntR, P3BurntT;
    List<string> P3Powerups, P3Options;

    private int P4ShotsR, P4ShotsT, P4ShotsRM, P4ShotsTM, P4ShotsRH, P4ShotsTH, P4BurntR, P4BurntT;
    List<string> P4Powerups, P4Options;

    SplitscreenManager SSM;
    RemadeBuyMenus Timer;

    void Start ()
    {
        // Runs before the CollectDebugInfo check, so the object survives scene loads whether or
        // not logging is on, and one file spans all rounds of the session.
        DontDestroyOnLoad(gameObject);

        if (!CollectDebugInfo)
            return;

        string path = Application.dataPath;
        path = path + "/DEBUGINFO";

        System.DateTime now = System.DateTime.Now;
        // Folder and file names join unpadded month, day and year (and hour, minute, second below)
        // with dashes, so each day's logs share one folder.
        string date = now.Month.ToString() + "-" + now.Day.ToString() + "-" + now.Year.ToString();
        path = path + "/" + date;
        
        //Check to see if directory with certain name exists
        if (!Directory.Exists(path))
            Directory.CreateDirectory(path);

        string time = now.Hour.ToString() + "-" + now.Minute.ToString() + "-" + now.Second.ToString();

        string filename = path + "/" + time + ".txt";
        
        // A file of that name already there (another start in the same second) gets a numbered
        // name beside it.
        for (int i = 2; File.Exists (filename); i++)
            filename = path + "/" + time + "-" + i + ".txt";
		// CreateText truncates an existing file of that name, which the numbering loop above
		// prevents.
		CurrFile = File.CreateText (filename);
    }
	
	void Update ()
    {
		
	}
    
    void RoundStart(int RoundNumber)
    {
        if (!CollectDebugInfo)
            return;

        // Only the round counters are cleared. Totals carry over, so each score handler's Total
        // Stats line covers every round so far.
        P1ShotsR = 0; P1ShotsRH = 0; P1ShotsRM = 0; P1BurntR = 0;
        P2ShotsR = 0; P2ShotsRH = 0; P2ShotsRM = 0; P2BurntR = 0;
        P3ShotsR = 0; P3ShotsRH = 0; P3ShotsRM = 0; P3BurntR = 0;
        P4ShotsR = 0; P4ShotsRH = 0; P4ShotsRM = 0; P4BurntR = 0;

        string str = "\n-------------------------------------\n--------------Round " + RoundNumber + "----------------\n-------------------------------------\n";
        CurrFile.WriteLine(str);
    }
    

    void PlayerOneScore(int[] KDP)
    {
        if (!CollectDebugInfo)
            return;

        // KDP needs at least two entries: kills at index 0 and deaths at index 1.
        string str = "\n\nPlayer 1 Score:\n\tKills: " + KDP[0] + "\tDeaths: " + KDP[1] + "\tBurnt Out This Round: " + P1BurntR + "\tTotal Burn Outs: " + P1BurntT;
        CurrFile.WriteLine(str);
        // Float division by a zero count gives NaN or infinity instead of throwing, and the checks
        // below replace that with 0. Example: 8 fired and 4 hit gives 0.5, which becomes 50 after
        // scaling.
        float RoundPerAccuracy = (float)P1ShotsRH / (float)P1ShotsR;
        float TotalPerAccuracy = (float)P1ShotsTH / (float)P1ShotsT;

        if (P1ShotsR == 0)
            RoundPerAccuracy = 0;
        else
            RoundPerAccuracy = RoundPerAccuracy * 100;
        
        if (P1ShotsT == 0)
            TotalPerAccuracy = 0;
        else
            TotalPerAccuracy = TotalPerAccuracy * 100;

        // Fired, hit and missed come from separate handlers, PlayerShot and ShotResult, so they
        // are printed as counted.
        CurrFile.WriteLine("\tFired: " + P1ShotsR + "\t\tHit: " + P1ShotsRH + "\t\tMissed: " + P1ShotsRM + "\t\tAccuracy: " + RoundPerAccuracy + "% - Round Stats");
        CurrFile.WriteLine("\tFired: " + P1ShotsT + "\t\tHit: " + P1ShotsTH + "\t\tMissed: " + P1ShotsTM + "\t\tAccuracy: " + TotalPerAccuracy + "% - Total Stats");
    }

    /// <summary>
    /// Same layout as PlayerOneScore using player 2 counters, except the header starts with one
    /// newline instead of two.
    /// </summary>
    void PlayerTwoScore(int[] KDP)
    {
        if (!CollectDebugInfo)
            return;

        string str = "\nPlayer 2 Score:\n\tKills: " + KDP[0] + "\tDeaths: " + KDP[1] + "\tBurnt Out This Round: " + P2BurntR + "\tTotal Burn Outs: " + P2BurntT;
        CurrFile.WriteLine(str);
        float RoundPerAccuracy = (float)P2ShotsRH / (float)P2ShotsR;
        float TotalPerAccuracy = (float)P2ShotsTH / (float)P2ShotsT;

        if (P2ShotsR == 0)
            RoundPerAccuracy = 0;
        else
            RoundPerAccuracy = RoundPerAccuracy * 100;

        if (P2ShotsT == 0)
            TotalPerAccuracy = 0;
        else
            TotalPerAccuracy = TotalPerAccuracy * 100;

        CurrFile.WriteLine("\tFired: " + P2ShotsR + "\t\tHit: " + P2ShotsRH + "\t\tMissed: " + P2ShotsRM + "\t\tAccuracy: " + RoundPerAccuracy + "% - Round Stats");
        CurrFile.WriteLine("\tFired: " + P2ShotsT + "\t\tHit: " + P2ShotsTH + "\t\tMissed: " + P2ShotsTM + "\t\tAccuracy: " + TotalPerAccuracy + "% - Total Stats");
    }

    /// <summary>
    /// Same as PlayerTwoScore using player 3 counters.
    /// </summary>
    void PlayerThreeScore (int[] KDP)
    {
        if (!CollectDebugInfo)
            return;

        string str = "\nPlayer 3 Score:\n\tKills: " + KDP[0] + "\tDeaths: " + KDP[1] + "\tBurnt Out This Round: " + P3BurntR + "\tTotal Burn Outs: " + P3BurntT;
        CurrFile.WriteLine(str);
        float RoundPerAccuracy = (float)P3ShotsRH / (float)P3ShotsR;
        float TotalPerAccuracy = (float)P3ShotsTH / (float)P3ShotsT;

        if (P3ShotsR == 0)
            RoundPerAccuracy = 0;
        else
            RoundPerAccuracy = RoundPerAccuracy * 100;

        if (P3ShotsT == 0)
            TotalPerAccuracy = 0;
        else
            TotalPerAccuracy = TotalPerAccuracy * 100;

        CurrFile.WriteLine("\tFired: " + P3ShotsR + "\t\tHit: " + P3ShotsRH + "\t\tMissed: " + P3ShotsRM + "\t\tAccuracy: " + RoundPerAccuracy + "% - Round Stats");
        CurrFile.WriteLine("\tFired: " + P3ShotsT + "\t\tHit: " + P3ShotsTH + "\t\tMissed: " + P3ShotsTM + "\t\tAccuracy: " + TotalPerAccuracy + "% - Total Stats");
    }

    /// <summary>
    /// Same as PlayerTwoScore using player 4 counters.
    /// </summary>
    void PlayerFourScore (int[] KDP)
    {
        if (!CollectDebugInfo)
            return;

        string str = "\nPlayer 4 Score:\n\tKills: " + KDP[0] + "\tDeaths: " + KDP[1] + "\tBurnt Out This Round: " + P4BurntR + "\tTotal Burn Outs: " + P4BurntT;
        CurrFile.WriteLine(str);
        float RoundPerAccuracy = (float)P4ShotsRH / (float)P4ShotsR;
        float TotalPerAccuracy = (float)P4ShotsTH / (float)P4ShotsT;

        if (P4ShotsR == 0)
            RoundPerAccuracy = 0;
        else
            RoundPerAccuracy = RoundPerAccuracy * 100;

        if (P4ShotsT == 0)
            TotalPerAccuracy = 0;
        else
            TotalPerAccuracy = TotalPerAccuracy * 100;

        CurrFile.WriteLine("\tFired: " + P4ShotsR + "\t\tHit: " + P4ShotsRH + "\t\tMissed: " + P4ShotsRM + "\t\tAccuracy: " + RoundPerAccuracy + "% - Round Stats");
        CurrFile.WriteLine("\tFired: " + P4ShotsT + "\t\tHit: " + P4ShotsTH + "\t\tMissed: " + P4ShotsTM + "\t\tAccuracy: " + TotalPerAccuracy + "% - Total Stats");
    }

    void PointsAfterRound(int[] Points)
    {
        if (!CollectDebugInfo)
            return;

        string str = "\nTotal Points including this round";
        CurrFile.WriteLine(str);
        // Points needs at least four entries, one per player in order, and they are printed as
        // given.
        str = "\t\tPlayer 1 Points: " + Points[0] + "\n\t\tPlayer 2 Points: " + Points[1] + "\n\t\tPlayer 3 Points: " + Points[2] + "\n\t\tPlayer 4 Points: " + Points[3];
        CurrFile.WriteLine(str);
    }

    /// <summary>
    /// Counts a fired shot for both round and total. Whether it hit is recorded separately by
    /// ShotResult.
    /// </summary>
    void PlayerShot(int playerNumber)
    {
        if (!CollectDebugInfo)
            return;

        // A player number outside 1 to 4 is ignored.
        if (playerNumber == 1)
        {
            P1ShotsR++;
            P1ShotsT++;
        }
        else if (playerNumber == 2)
        {
            P2ShotsR++;
            P2ShotsT++;
        }
        else if (playerNumber == 3)
        {
            P3ShotsR++;
            P3ShotsT++;
        }
        else if (playerNumber == 4)
        {
            P4ShotsR++;
            P4ShotsT++;
        }
    }

    /// <summary>
    /// Key is the player number and Value is true for a hit and false for a miss. A key outside 1
    /// to 4 changes nothing.
    /// </summary>
    void ShotResult(System.Collections.Generic.KeyValuePair <int, bool> kvp)
    {
        if (!CollectDebugInfo)
            return;

        if (kvp.Key == 1)
        {
            if (kvp.Value)
            {
                P1ShotsRH++;
                P1ShotsTH++;
            }
            else
            {
                P1ShotsRM++;
                P1ShotsTM++;
            }
        }
        else if (kvp.Key == 2)
        {
            if (kvp.Value)
            {
                P2ShotsRH++;
                P2ShotsTH++;
            }
            else
            {
                P2ShotsRM++;
                P2ShotsTM++;
            }
        }
        else if (kvp.Key == 3)
        {
            if (kvp.Value)
            {
                P3ShotsRH++;
                P3ShotsTH++;
            }
            else
            {
                P3ShotsRM++;
                P3ShotsTM++;
            }
        }
        else if (kvp.Key == 4)
        {
            if (kvp.Value)
            {
                P4ShotsRH++;
                P4ShotsTH++;
            }
            else
            {
                P4ShotsRM++;
                P4ShotsTM++;
            }
        }
    }

    void TrackKill(int[] WhoWhen)
    {
        if (!CollectDebugInfo)
            return;
        
        // Index 0 is the shooter, 1 the victim and 2 the time in whole seconds. A number outside 1
        // to 4 leaves the matching name empty.
        string WhoWhoShooter = string.Empty;
        string WhoWhoShootee = string.Empty;
        string WhenShot = string.Empty;
        if (WhoWhen[0] == 1)
            WhoWhoShooter = "Player 1";
        else if (WhoWhen[0] == 2)
            WhoWhoShooter = "Player 2";
        else if (WhoWhen[0] == 3)
            WhoWhoShooter = "Player 3";
        else if (WhoWhen[0] == 4)
            WhoWhoShooter = "Player 4";

        if (WhoWhen[1] == 1)
            WhoWhoShootee = "Player 1";
        else if (WhoWhen[1] == 2)
            WhoWhoShootee = "Player 2";
        else if (WhoWhen[1] == 3)
            WhoWhoShootee = "Player 3";
        else if (WhoWhen[1] == 4)
            WhoWhoShootee = "Player 4";

        int Minutes = 0;
        // Splits seconds into minutes and leftover seconds by repeated subtraction, writing the
        // leftover back into the caller's array. Example: 125 gives 2 minutes and 5 seconds,
        // printed as 2:5 with no zero padding.
        while (WhoWhen[2] >= 60)
        {
            WhoWhen[2] -= 60;
            Minutes++;
        }
        
        WhenShot = Minutes.ToString() + ":" + WhoWhen[2];

        // A shooter of 0 marks a death with no other player credited, logged as the victim killing
        // themself.
        if (WhoWhen[0] == 0)
            CurrFile.WriteLine(WhoWhoShootee + " killed himself/herself at " + WhenShot);
        else
            CurrFile.WriteLine(WhoWhoShooter + " killed " + WhoWhoShootee + " at " + WhenShot);
    }

    /// <summary>
    /// Key is the player number and Value a time in seconds. The time is formatted for any key, but
    /// counters and the log line change only for keys 1 to 4.
    /// </summary>
    void PlayerBurntOut(System.Collections.Generic.KeyValuePair <int, float> kvp)
    {
        if (!CollectDebugInfo)
            return;

        string TimeBurnt = string.Empty;

        int Minutes = 0;

        // The cast drops the fraction, so 61.9 seconds prints as 1:1.
        int temp = (int)kvp.Value;

        while (temp >= 60)
        {
            temp -= 60;
            Minutes++;
        }

        TimeBurnt = Minutes.ToString() + ":" + temp;
        
        if (kvp.Key == 1)
        {
            P1BurntR++;
            P1BurntT++;
            CurrFile.WriteLine("Player 1 Burnt Out at " + TimeBurnt);
        }
        else if (kvp.Key == 2)
        {
            P2BurntR++;
            P2BurntT++;
            CurrFile.WriteLine("Player 2 Burnt Out at " + TimeBurnt);
        }
        else if (kvp.Key == 3)
        {
            P3BurntR++;
            P3BurntT++;
            CurrFile.WriteLine("Player 3 Burnt Out at " + TimeBurnt);
        }
        else if (kvp.Key == 4)
        {
            P4BurntR++;
            P4BurntT++;
            CurrFile.WriteLine("Player 4 Burnt Out at " + TimeBurnt);
        }
    }

    /// <summary>
    /// Logs the given string for players 1 to 4 without counting anything. Any other key writes
    /// nothing.
    /// </summary>
    void ActivatePower(System.Collections.Generic.KeyValuePair<int, string> kvp)
    {
        if (!CollectDebugInfo)
            return;

        if (kvp.Key == 1)
        {
            CurrFile.WriteLine("Player 1 Chose: " + kvp.Value);
        }
        else if (kvp.Key == 2)
        {
            CurrFile.WriteLine("Player 2 Chose: " + kvp.Value);
        }
        else if (kvp.Key == 3)
        {
            CurrFile.WriteLine("Player 3 Chose: " + kvp.Value);
        }
        else if (kvp.Key == 4)
        {
            CurrFile.WriteLine("Player 4 Chose: " + kvp.Value);
        }
    }
    
    /// <summary>
    /// Value 1, 2 or 3 selects one of three fixed choices. Any other value, or a key outside 1 to
    /// 4, writes nothing.
    /// </summary>
    void WhatType(System.Collections.Generic.KeyValuePair<int, int> kvp)
    {
        if (!CollectDebugInfo)
            return;

        if (kvp.Key == 1)
        {
            if (kvp.Value == 1)
                CurrFile.WriteLine("Player 1 Chose Medium Bot");
            else if (kvp.Value == 2)
                CurrFile.WriteLine("Player 1 Chose Four Arms");
            else if (kvp.Value == 3)
                CurrFile.WriteLine("Player 1 Chose Four Legs");
        }
        else if (kvp.Key == 2)
        {
            if (kvp.Value == 1)
                CurrFile.WriteLine("Player 2 Chose Medium Bot");
            else if (kvp.Value == 2)
                CurrFile.WriteLine("Player 2 Chose Four Arms");
            else if (kvp.Value == 3)
                CurrFile.WriteLine("Player 2 Chose Four Legs");
        }
        else if (kvp.Key == 3)
        {
            if (kvp.Value == 1)
                CurrFile.WriteLine("Player 3 Chose Medium Bot");
            else if (kvp.Value == 2)
                CurrFile.WriteLine("Player 3 Chose Four Arms");
            else if (kvp.Value == 3)
                CurrFile.WriteLine("Player 3 Chose Four Legs");
        }
        else if (kvp.Key == 4)
        {
            if (kvp.Value == 1)
                CurrFile.WriteLine("Player 4 Chose Medium Bot");
            else if (kvp.Value == 2)
                CurrFile.WriteLine("Player 4 Chose Four Arms");
            else if (kvp.Value == 3)
                CurrFile.WriteLine("Player 4 Chose Four Legs");
        }
    }


    /// <summary>
    /// Both this and OnDestroy close the writer. The null check covers sessions where collection
    /// was off and no file was opened.
    /// </summary>
    void OnApplicationQuit()
    {
        if (CurrFile != null)
            CurrFile.Close ();
    }

    void OnDestroy()
    {
        if (CurrFile != null)
            CurrFile.Close();
    }
}
