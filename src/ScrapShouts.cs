/*
 * Announces a scrap as three clips in a row (the killer's name, a random line, then the scrapped
 * player's name) with a frame-counted pause before each clip after the first. Shout fills the
 * three-slot SoundQueue and sets Playing. Update plays each slot once Source is silent and the
 * pause has run out. After the third clip it clears CurrentlyPlaying on the SoundManager of the
 * same GameObject. Start must run before Shout.
 */
using UnityEngine;

public class ScrapShouts : MonoBehaviour {

    public AudioSource Source;
    public AudioClip[] aClips;
    public int BetweenSoundsPause;

    private AudioClip Player1;
    private AudioClip Player2;
    private AudioClip Player3;
    private AudioClip Player4;

    private AudioClip JustScrapped;
    private AudioClip Destroyed;
    private AudioClip BlewUp;
    private AudioClip BlewOffTheir;
    private AudioClip MinceMetal;
    private AudioClip SpareParts;
    private AudioClip DayRuined;
    private int NumOfSounds;

    private bool Playing;

    private AudioClip[] SoundQueue;
    private int QueueIndex;

    private bool PauseBool;
    private int Timer;

	// Use this for initialization
	void Start () {
        // aClips needs at least 11 entries: 0 to 3 are the name clips and 4 to 10 are the seven
        // lines Shout picks from.
        JustScrapped = aClips[4];
        Destroyed = aClips[5];
        BlewUp = aClips[6];
        BlewOffTheir = aClips[7];
        MinceMetal = aClips[8];
        SpareParts = aClips[9];
        DayRuined = aClips[10];

        SoundQueue = new AudioClip[3];
        NumOfSounds = aClips.Length - 4;
        Timer = 0;
        QueueIndex = 0;

        Playing = false;
        PauseBool = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(Playing)
        {
            if (Source.isPlaying == false)
            {
                if (PauseBool == false)
                {
                    Source.clip = SoundQueue[QueueIndex];
                    Source.Play();
                    QueueIndex++;
                }
                if (PauseBool == true)
                {
                    // Counts frames of silence, not seconds: with BetweenSoundsPause 2, the next
                    // clip starts on the fifth frame after the previous one ends.
                    if (Timer <= BetweenSoundsPause)
                    {
                        Timer++;
                    }
                    else
                    {
                        Timer = 0;
                        PauseBool = false;
                    }
                }
            }
            // Stops once the third clip has played.
            if (QueueIndex > 2 && Source.isPlaying == false)
            {
                // Only QueueIndex is reset here; PauseBool stays set, so the next Shout first
                // waits out the rest of the pause before the killer's name plays.
                QueueIndex = 0;
                Playing = false;
                this.gameObject.GetComponent<SoundManager>().CurrentlyPlaying = false;
            }
            if (Source.isPlaying && PauseBool == false)
            {
                PauseBool = true;
            }
        }
	}

    /// <summary>
    /// Killer and Killed must be 1 to 4: the killer's name clip, a random line, then the scrapped
    /// player's name clip.
    /// </summary>
    public void Shout(int Killer, int Killed)
    {
        SoundQueue[0] = aClips[Killer - 1];
        // Exclusive bound of 7, one case for each line clip in aClips 4 to 10.
        switch (UnityEngine.Random.Range(0, 7))
        {
            case 0:
                SoundQueue[1] = JustScrapped;
                break;
            case 1:
                SoundQueue[1] = Destroyed;
                break;
            case 2:
                SoundQueue[1] = BlewUp;
                break;
            case 3:
                SoundQueue[1] = BlewOffTheir;
                break;
            case 4:
                SoundQueue[1] = MinceMetal;
                break;
            case 5:
                SoundQueue[1] = SpareParts;
                break;
            case 6:
                SoundQueue[1] = DayRuined;
                break;
        }
        SoundQueue[2] = aClips[Killed - 1];
        Playing = true;
    }
}
