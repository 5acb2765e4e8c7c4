/*
 * Plays one of eight clips, picked at random, on Source whenever Shout is called, and tells the
 * SoundManager on the same GameObject when it has finished. Start must run before Shout, since
 * Shout picks from the clip fields and the count that Start fills. Update polls Source each frame.
 * Once a clip this component started has stopped, it clears Playing and sets the manager's
 * CurrentlyPlaying to false, which is what lets the manager move on to its next callout.
 */
using UnityEngine;

public class BoredShouts : MonoBehaviour {

    public AudioSource Source;
    public AudioClip[] aClips;

    private AudioClip BeReallyBoring;
    private AudioClip BORING;
    private AudioClip GetFired;
    private AudioClip PlayingCards;
    private AudioClip RatingsPlummet;
    private AudioClip SomebodyShoot;
    private AudioClip TurnOnTheTraps;
    private AudioClip WhatHappened;
    /// <summary>
    /// Exclusive upper bound for the pick in Shout; it has to match the number of switch cases, or
    /// some picks would play nothing.
    /// </summary>
    private int NumOfSounds;

    /// <summary>
    /// Set only after Play, so Update releases the manager only for a clip this component started.
    /// </summary>
    private bool Playing;
    
	// Use this for initialization
	void Start () {
        // aClips needs at least eight clips in this fixed order, or Start throws; only these eight
        // are picked from.
        BeReallyBoring = aClips[0];
        BORING = aClips[1];
        GetFired = aClips[2];
        PlayingCards = aClips[3];
        RatingsPlummet = aClips[4];
        SomebodyShoot = aClips[5];
        TurnOnTheTraps = aClips[6];
        WhatHappened = aClips[7];
        NumOfSounds = 8;

        Playing = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(Playing && Source.isPlaying == false)
        {
            Playing = false;
            // GetComponent returns null if no SoundManager shares this GameObject, and this
            // assignment then throws.
            this.gameObject.GetComponent<SoundManager>().CurrentlyPlaying = false;
        }
	}

    public void Shout()
    {
        // The upper bound is exclusive, so this picks one of the eight cases.
        int RandNum = UnityEngine.Random.Range(0, NumOfSounds);
        switch (RandNum)
        {
            case 0:
                Source.clip = BeReallyBoring;
                Source.Play();
                Playing = true;
                break;
            case 1:
                Source.clip = BORING;
                Source.Play();
                Playing = true;
                break;
            case 2:
                Source.clip = GetFired;
                Source.Play();
                Playing = true;
                break;
            case 3:
                Source.clip = PlayingCards;
                Source.Play();
                Playing = true;
                break;
            case 4:
                Source.clip = RatingsPlummet;
                Source.Play();
                Playing = true;
                break;
            case 5:
                Source.clip = SomebodyShoot;
                Source.Play();
                Playing = true;
                break;
            case 6:
                Source.clip = TurnOnTheTraps;
                Source.Play();
                Playing = true;
                break;
            case 7:
                Source.clip = WhatHappened;
                Source.Play();
                Playing = true;
                break;
        }
    }
}
