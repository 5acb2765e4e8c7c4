/*
 * Queues spoken time announcements and plays them one after another on an AudioSource. Shout fills
 * the seven-slot queue and sets Playing. A countdown fills every slot, starting with an
 * announcement; any other call puts a time clip in slot 1 and a random short line in slot 0.
 * Update then plays the slots in order, waiting a number of frames between clips, and resets the
 * queue when it is done.
 */
using UnityEngine;

public class TimeShouts : MonoBehaviour {

    public AudioSource Source;
    public AudioClip[] aClips;
    /// <summary>
    /// Counted in frames by Update, not in seconds.
    /// </summary>
    public int BetweenSoundsPause;
    private AudioClip TenMinutes;
    private AudioClip NineMinutes;
    private AudioClip EightMinutes;
    private AudioClip SevenMinutes;
    private AudioClip SixMinutes;
    private AudioClip FiveMinutes;
    private AudioClip FourMinutes;
    private AudioClip ThreeMinutes;
    private AudioClip TwoMinutes;
    private AudioClip OneMinute;
    private AudioClip ThirtySeconds;
    private AudioClip TenSeconds;
    private AudioClip FiveSeconds;
    private AudioClip FourSeconds;
    private AudioClip ThreeSeconds;
    private AudioClip TwoSeconds;
    private AudioClip OneSecond;
    private AudioClip TimeUp;
    private AudioClip StartThatCountdown;
    private AudioClip SoYouKnow;
    private AudioClip LookAtThatTimer;
    private AudioClip KeepItUp;
    private AudioClip KeepScrapping;
    private AudioClip HeadsUp;
    private AudioClip DownToTheWire;
    private int NumOfSounds;
    private bool Playing;
    private AudioClip[] SoundQueue;
    private int QueueIndex;
    private bool PauseBool;
    /// <summary>
    /// Counts idle frames during the pause between clips.
    /// </summary>
    private int Timer;

	// Use this for initialization

    void Start()
    {
        // aClips must hold at least 25 clips in this order, or Start throws on the first missing
        // index.
        TenMinutes = aClips[0];
        NineMinutes = aClips[1];
        EightMinutes = aClips[2];
        SevenMinutes = aClips[3];
        SixMinutes = aClips[4];
        FiveMinutes = aClips[5];
        FourMinutes = aClips[6];
        ThreeMinutes = aClips[7];
        TwoMinutes = aClips[8];
        OneMinute = aClips[9];
        ThirtySeconds = aClips[10];
        TenSeconds = aClips[11];
        FiveSeconds = aClips[12];
        FourSeconds = aClips[13];
        ThreeSeconds = aClips[14];
        TwoSeconds = aClips[15];
        OneSecond = aClips[16];
        TimeUp = aClips[17];
        StartThatCountdown = aClips[18];

        SoYouKnow = aClips[19];
        LookAtThatTimer = aClips[20];
        KeepItUp = aClips[21];
        KeepScrapping = aClips[22];
        HeadsUp = aClips[23];
        DownToTheWire = aClips[24];

        // Seven slots fit the longest queue, the countdown: announcement, five, four, three, two,
        // one, time up.
        SoundQueue = new AudioClip[7];

        // Clips 19 to 24 are the random short lines, cases 0 to 5 in Shout; extra clips are not
        // picked from.
        NumOfSounds = 6;

        Timer = 0;
        QueueIndex = 0;
        Playing = false;
        PauseBool = false;
    }
    void Update()
    {
        // While Playing is true, each frame with the source idle does one of two things: it plays
        // the next slot, or it counts one frame of the pause between clips.
        if (Playing)
        { 
            
            if(!Source.isPlaying)
            {
                if(!PauseBool)
                {
                    // A short queue reaches slot 1 after slot 0, so it plays the random line first
                    // and then the time clip that Shout stored there.
                    Source.clip = SoundQueue[QueueIndex];
                    Source.Play();
                    QueueIndex++;
                }

                if(PauseBool)
                {
                    // For example, with BetweenSoundsPause 2, Timer counts 1, 2 and 3 on the first
                    // three idle frames and is reset on the fourth. The next clip then starts on
                    // the fifth.
                    if(Timer <= BetweenSoundsPause)
                    { Timer++; }
                    else
                    { Timer = 0; PauseBool = false; }
                }
            }

            // If slot 0 still holds the announcement, this is a countdown queue, which ends once
            // the last of its seven slots has played; any other queue ends after two. Ending also
            // clears CurrentlyPlaying on a SoundManager that must sit on the same GameObject.
            if (SoundQueue[0] == StartThatCountdown)
            {
                if (QueueIndex > 6 && !Source.isPlaying) //countdown audio with the StartThatCountdown announcement
                { QueueIndex = 0; Playing = false; gameObject.GetComponent<SoundManager>().CurrentlyPlaying = false;}
            }
            else if (QueueIndex > 1 && !Source.isPlaying)
            { QueueIndex = 0; Playing = false; gameObject.GetComponent<SoundManager>().CurrentlyPlaying = false; }


            // Starts the pause as soon as a clip is playing, so it is counted once that clip has
            // finished.
            if (Source.isPlaying && !PauseBool)
            {
                PauseBool = true;
            }

        }
    }


    /// <summary>
    /// An unmatched string leaves slot 1 as it was, so the previous time clip is repeated after the
    /// random line.
    /// </summary>
    public void Shout(string ShoutOut)
    {
        int rand;
        switch(ShoutOut)
        {
            case "TenMinutes":
                SoundQueue[1] = TenMinutes;
                break;
            case "NineMinutes":
                SoundQueue[1] = NineMinutes;
                break;
            case "EightMinutes":
                SoundQueue[1] = EightMinutes;
                break;
            case "SevenMinutes":
                SoundQueue[1] = SevenMinutes;
                break;
            case "SixMinutes":
                SoundQueue[1] = SixMinutes;
                break;
            case "FiveMinutes":
                SoundQueue[1] = FiveMinutes;
                break;
            case "FourMinutes":
                SoundQueue[1] = FourMinutes;
                break;
            case "ThreeMinutes":
                SoundQueue[1] = ThreeMinutes;
                break;
            case "TwoMinutes":
                SoundQueue[1] = TwoMinutes;
                break;
            case "OneMinute":
                SoundQueue[1] = OneMinute;
                break;
            case "ThirtySeconds":
                SoundQueue[1] = ThirtySeconds;
                break;
            case "TenSeconds":
                SoundQueue[1] = TenSeconds;
                break;
            case "CountDown":
                // Setting Playing here skips the random line below, so slot 0 keeps the
                // announcement and Update treats the queue as a countdown.
                SoundQueue[0] = StartThatCountdown;
                SoundQueue[1] = FiveSeconds;
                SoundQueue[2] = FourSeconds;
                SoundQueue[3] = ThreeSeconds;
                SoundQueue[4] = TwoSeconds;
                SoundQueue[5] = OneSecond;
                SoundQueue[6] = TimeUp;
                Playing = true;
                break;

            default:
                break;
        }

        // If a queue is already playing, a time shout only replaces slot 1 and adds no new random
        // line.
        if(Playing == false)
        {
            //pick one of the short ones randomly
            rand = Random.Range(0, NumOfSounds);
            switch (rand)
            {
                case 0:
                    SoundQueue[0] = SoYouKnow;
                    Playing = true;
                    break;
                case 1:
                    SoundQueue[0] = LookAtThatTimer;
                    Playing = true;
                    break;
                case 2:
                    SoundQueue[0] = KeepItUp;
                    Playing = true;
                    break;
                case 3:
                    SoundQueue[0] = KeepScrapping;
                    Playing = true;
                    break;
                case 4:
                    SoundQueue[0] = HeadsUp;
                    Playing = true;
                    break;
                case 5:
                    SoundQueue[0] = DownToTheWire;
                    Playing = true;
                    break;
                default:
                    break;
            }
        }
    }
}
