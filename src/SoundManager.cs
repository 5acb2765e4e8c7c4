/*
 * Serializes spoken callouts so only one plays at a time, with a gap between them, and fills long
 * silences with a bored callout. Each public callout method plays through a shout component on the
 * same GameObject when CanPlay is set, or else queues a DataStoredCalls record. When the playing
 * component clears CurrentlyPlaying, Update counts TimeBetweenCallouts idle frames, sets CanPlay
 * again and handles the head of the queue. All timing is in frames, so durations depend on frame
 * rate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

    //A stored call so we can queue it if another one is playing
    public class DataStoredCalls
    {
        public string CalloutName;
        public int Killer;
        public int Killed;
        public string CurTime;
        public int Player;
        public string Place;
        /// <summary>
        /// Counted down once per Update frame, even while a clip plays, and an entry that has
        /// reached 0 by the time it is at the head is dropped unplayed. At 60 frames per second,
        /// 2015 frames is about 33.6 seconds.
        /// </summary>
        public int Lifetime = 2015;
    }

    public int TimeBetweenCallouts;
    public int TimeBeforeBoredCallout;

    /// <summary>
    /// Set here when a callout starts and cleared by the shout component; while it is true, Update
    /// neither counts the gap nor plays queued calls.
    /// </summary>
    public bool CurrentlyPlaying;

    private bool CanPlay;
    private int Timer;

    private List<DataStoredCalls> Queue = new List<DataStoredCalls>();

    private int TimeSinceLast;
	// Use this for initialization
	void Start () {
        CanPlay = true;
        CurrentlyPlaying = false;
        Timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (Queue.Count > 0)
        {
            for (int i = 0; i < Queue.Count; i++)
            {
                Queue[i].Lifetime--;
            }
        }
        if(CurrentlyPlaying == false)
        {
            if (CanPlay == false)
            {
                Timer++;
                // Equality test: TimeBetweenCallouts must be at least 1, or Timer passes it and
                // CanPlay never comes back.
                if (Timer == TimeBetweenCallouts)
                {
                    Timer = 0;
                    CanPlay = true;
                }
            }

            if (CanPlay)
            {
                if (Queue.Count > 0)
                {
                    // Only one head entry is handled per frame, so an expired one is just removed
                    // and the next entry waits for a later frame.
                    if (Queue[0].Lifetime <= 0)
                    {
                        Queue.RemoveAt(0);
                    }
                    else if (Queue[0].CalloutName == "ScrapShoutout")
                    {
                        ScrapShoutout(Queue[0].Killer, Queue[0].Killed);
                        Queue.RemoveAt(0);
                    }
                    else if (Queue[0].CalloutName == "TimeShoutout")
                    {
                        TimeShoutout(Queue[0].CurTime);
                        Queue.RemoveAt(0);
                    }
                    else if (Queue[0].CalloutName == "PlacementShoutout")
                    {
                        PlacementShoutout(Queue[0].Player, Queue[0].Place);
                        Queue.RemoveAt(0);
                    }
                    else if (Queue[0].CalloutName == "EndRoundShoutout")
                    {
                        EndRoundShoutout();
                        Queue.RemoveAt(0);
                    }
                    else if (Queue[0].CalloutName == "BoredShoutout")
                    {
                        BoredShoutout();
                        Queue.RemoveAt(0);
                    }
                }

                // Counts only frames with nothing playing and the gap over. Each callout resets
                // it, so a bored callout fires after TimeBeforeBoredCallout such quiet frames.
                TimeSinceLast++;
                if (TimeSinceLast == TimeBeforeBoredCallout)
                {
                    BoredShoutout();
                }
            }
        }
	}

    //called when a player scraps another
    public void ScrapShoutout(int Killer, int Killed)
    {
        if (CanPlay)
        {
            CurrentlyPlaying = true;
            CanPlay = false;
            this.GetComponent<ScrapShouts>().Shout(Killer, Killed);
            TimeSinceLast = 0;
        }
        else
        {
            DataStoredCalls S = new DataStoredCalls();
            S.CalloutName = "ScrapShoutout";
            S.Killer = Killer;
            S.Killed = Killed;
            Queue.Add(S);
        }
    }

    //called when a certain amount of time passes in the level
    public void TimeShoutout(string ShoutOut)
    {
        if (CanPlay)
        {
            CurrentlyPlaying = true;
            CanPlay = false;
            this.GetComponent<TimeShouts>().Shout(ShoutOut);
            TimeSinceLast = 0;
        }
        else
        {
            DataStoredCalls S = new DataStoredCalls();
            S.CalloutName = "TimeShoutout";
            S.CurTime = ShoutOut;
            Queue.Add(S);
        }
    }

    //called when placement during actionstage changes, and there's a respawn
    public void PlacementShoutout(int Player, string Place)
    {
        if (CanPlay)
        {
            CurrentlyPlaying = true;
            CanPlay = false;
            this.GetComponent<PlacementShouts>().Shout(Player, Place);
            TimeSinceLast = 0;
        }
        else
        {
            DataStoredCalls S = new DataStoredCalls();
            S.CalloutName = "PlacementShoutout";
            S.Player = Player;
            S.Place = Place;
            Queue.Add(S);
            // Moves the gap counter two frames short of done, so the queue head plays on the
            // second idle frame after the current callout ends; that head may be an earlier queued
            // call rather than this one.
            Timer = TimeBetweenCallouts - 2;
        }
    }

    public void BoredShoutout()
    {
        if (CanPlay)
        {
            // Returns without playing or queuing until enough quiet frames have passed; a queued
            // bored call that reaches here from Update is removed anyway and lost.
            if (TimeSinceLast < TimeBeforeBoredCallout)
            {
                return;
            }
            CurrentlyPlaying = true;
            CanPlay = false;
            this.GetComponent<BoredShouts>().Shout();
            TimeSinceLast = 0;
        }
        else
        {
            DataStoredCalls S = new DataStoredCalls();
            S.CalloutName = "BoredShoutout";
            Queue.Add(S);
        }
    }

    public void EndRoundShoutout()
    {
        if (CanPlay)
        {
            CurrentlyPlaying = true;
            CanPlay = false;
            this.GetComponent<EndRoundShoutouts>().Shout();
            TimeSinceLast = 0;
        }
        else
        {
            DataStoredCalls S = new DataStoredCalls();
            S.CalloutName = "EndRoundShoutout";
            Queue.Add(S);
        }
    }
}
