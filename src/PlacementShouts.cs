/*
 * Announces a placement change as two clips in a row: the player's name clip, then a random
 * first-place or last-place line, with a pause between them. Shout only fills the two-slot
 * SoundQueue and raises Playing. Update does the playing: it advances QueueIndex each time Source
 * falls silent and counts BetweenSoundsPause frames of silence before the next clip. When both
 * clips have played, it clears CurrentlyPlaying on the SoundManager of the same GameObject. Start
 * must run before Shout, which writes into the queue Start creates.
 */
using UnityEngine;

public class PlacementShouts : MonoBehaviour {

    public AudioSource Source;
    public AudioClip[] aClips;
    public int BetweenSoundsPause;

    private AudioClip Player1;
    private AudioClip Player2;
    private AudioClip Player3;
    private AudioClip Player4;

    private AudioClip BarrelingIntoFirst;
    private AudioClip BlastedTheirWay;
    private AudioClip JustTookFirst;
    private AudioClip PackingSomeMoves;
    private AudioClip WinnersCirclePlay;

    private AudioClip BottomOfTheHeap;
    private AudioClip DeadLast;
    private AudioClip DifferentParts;
    private AudioClip IsntDoingSoHot;
    private AudioClip NowInLast;
    private AudioClip SpareParts;
    private AudioClip TargetPainted;

    private int NumOfSounds;

    private bool Playing;

    private AudioClip[] SoundQueue;
    private int QueueIndex;

    private bool PauseBool;
    private int Timer;

	// Use this for initialization
	void Start () {
        // aClips needs at least 16 entries: 0 to 3 are the name clips read by Shout, 4 to 8 are
        // the first-place lines and 9 to 15 are the last-place lines.
        BarrelingIntoFirst = aClips[4];
        BlastedTheirWay = aClips[5];
        JustTookFirst = aClips[6];
        PackingSomeMoves = aClips[7];
        WinnersCirclePlay = aClips[8];

        BottomOfTheHeap = aClips[9];
        DeadLast = aClips[10];
        DifferentParts = aClips[11];
        IsntDoingSoHot = aClips[12];
        NowInLast = aClips[13];
        SpareParts = aClips[14];
        TargetPainted = aClips[15];

        SoundQueue = new AudioClip[2];
        Timer = 0;
        QueueIndex = 0;

        Playing = false;
        PauseBool = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Playing)
        {
            // Trace with BetweenSoundsPause 2, if Source reports playing as soon as Play is
            // called: the first silent frame plays slot 0 and the check below sets PauseBool. When
            // that clip ends, Timer goes 1, 2, 3 over three frames, the fourth frame resets it and
            // clears PauseBool, and the fifth plays slot 1. The gap is therefore the setting plus
            // two frames, and its length in seconds depends on frame rate.
            if (Source.isPlaying == false)
            {
                if(PauseBool == false)
                {
                    Source.clip = SoundQueue[QueueIndex];
                    Source.Play();
                    QueueIndex++;
                }
                if(PauseBool == true)
                {
                    if(Timer <= BetweenSoundsPause)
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
            // Once the second clip has played the queue is done and SoundManager is told it is free.
            if (QueueIndex > 1 && Source.isPlaying == false)
            {
                // PauseBool and Timer are left as they are; after the last clip the pause has
                // already begun, so the next Shout waits out the rest of it before its name clip.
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

    public void Shout(int Player, string Place)
    {
        // Player is 1-based: player 1 reads aClips[0], and only 1 to 4 reach the name clips.
        SoundQueue[0] = aClips[Player - 1];
        // Place must be exactly "First" or "Last"; any other string leaves Playing false, so
        // Update plays nothing.
        if (Place == "First")
        {
            int RandNum = UnityEngine.Random.Range(0, 5);
            switch (RandNum)
            {
                case 0:
                    SoundQueue[1] = BarrelingIntoFirst;
                    Playing = true;
                    break;
                case 1:
                    SoundQueue[1] = BlastedTheirWay;
                    Playing = true;
                    break;
                case 2:
                    SoundQueue[1] = JustTookFirst;
                    Playing = true;
                    break;
                case 3:
                    SoundQueue[1] = PackingSomeMoves;
                    Playing = true;
                    break;
                case 4:
                    SoundQueue[1] = WinnersCirclePlay;
                    Playing = true;
                    break;
            }
        }

        if (Place == "Last")
        {
            int RandNum = UnityEngine.Random.Range(0, 7);
            switch (RandNum)
            {
                case 0:
                    SoundQueue[1] = BottomOfTheHeap;
                    Playing = true;
                    break;
                case 1:
                    SoundQueue[1] = DeadLast;
                    Playing = true;
                    break;
                case 2:
                    SoundQueue[1] = DifferentParts;
                    Playing = true;
                    break;
                case 3:
                    SoundQueue[1] = IsntDoingSoHot;
                    Playing = true;
                    break;
                case 4:
                    SoundQueue[1] = NowInLast;
                    Playing = true;
                    break;
                case 5:
                    SoundQueue[1] = SpareParts;
                    Playing = true;
                    break;
                case 6:
                    SoundQueue[1] = TargetPainted;
                    Playing = true;
                    break;
            }
        }
    }
}
