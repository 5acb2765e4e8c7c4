/*
 * Plays one of four clips at random on Source when Shout is called, then polls in Update and
 * clears CurrentlyPlaying on the SoundManager of the same GameObject once that clip stops. Start
 * must run first, since Shout reads the clip fields and the count it sets.
 */
using UnityEngine;

public class EndRoundShoutouts : MonoBehaviour {

    public AudioSource Source;
    public AudioClip[] aClips;

    private AudioClip ExceptYou;
    private AudioClip GrandmaCanScoreMore;
    private AudioClip MyFavorite;
    private AudioClip TallyUp;
    private int NumOfSounds;

    /// <summary>
    /// Stays true from Shout until Update sees Source stop, so the manager is released only for
    /// this component's own clip.
    /// </summary>
    private bool Playing;

	// Use this for initialization
	void Start () {
        // Needs at least four clips in this order; only these four are picked from.
        ExceptYou = aClips[0];
        GrandmaCanScoreMore = aClips[1];
        MyFavorite = aClips[2];
        TallyUp = aClips[3];
        NumOfSounds = 4;

        Playing = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(Playing && Source.isPlaying == false)
        {
            Playing = false ;
            this.gameObject.GetComponent<SoundManager>().CurrentlyPlaying = false;
        }
	}

    public void Shout()
    {
        int RandNum = UnityEngine.Random.Range(0, NumOfSounds);
        switch(RandNum)
        {
            case 0:
                Source.clip = ExceptYou;
                Source.Play();
                Playing = true;
                break;
            case 1:
                Source.clip = GrandmaCanScoreMore;
                Source.Play();
                Playing = true;
                break;
            case 2:
                Source.clip = MyFavorite;
                Source.Play();
                Playing = true;
                break;
            case 3:
                Source.clip = TallyUp;
                Source.Play();
                Playing = true;
                break;
        }
    }
}
