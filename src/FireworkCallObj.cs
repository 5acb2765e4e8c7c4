/*
 * Drives an intro sequence on seven scene sprites. Start looks them up by name, and each public
 * step method swaps their images, positions and scales; most steps also play one of the fifteen
 * assigned clips through the object's AudioSource. The steps share the sprite state, so a step
 * that sets only some sprites relies on what an earlier step left behind; part3, part4 and part5
 * build up three icons one by one this way. Update watches every frame for a skip input and loads
 * the CharacterSetup scene, as SkipCutscene and CallCameras also do. ShortIntro silences only the
 * voice and firework steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class FireworkCallObj : MonoBehaviour {

    public AudioClip Intro1;
    public AudioClip Intro2;
    public AudioClip Intro3;
    public AudioClip Intro4;
    public AudioClip Intro5;
    public AudioClip Intro6;
    public AudioClip Intro7;
    public AudioClip Intro8;
    public AudioClip Intro9;
    public AudioClip Intro10;
    public AudioClip Intro11;
    public AudioClip Intro12;
    public AudioClip Intro13;
    public AudioClip Intro14;
    public AudioClip Intro15;

    /// <summary>
    /// When true, Voice1 to Voice3 and FireworkCall do nothing; every other step still changes
    /// sprites and plays its clip.
    /// </summary>
    public bool ShortIntro = false;

    List<AudioClip> IntroSounds;

    /// <summary>
    /// Holds the SpawnFirework component that FireworkCall asks for the particle effect.
    /// </summary>
    GameObject FireworkObj;

    /// <summary>
    /// Seven display slots shared by all steps; a slot is hidden by setting its sprite to null, and
    /// the object itself stays as it is.
    /// </summary>
    GameObject Sprite1;
    GameObject Sprite2;
    GameObject Sprite3;
    GameObject Sprite4;
    GameObject Sprite5;
    GameObject Sprite6;
    GameObject Sprite7;

    //Firework Positions
    Vector3 Center = new Vector3(121f, 225f, 714f);

    /// <summary>
    /// World-space anchors, applied through transform.position, so the placement does not depend on
    /// the slots' parents.
    /// </summary>
    Vector3 TopLeft = new Vector3(60f, 278f, 790f);
    Vector3 TopRight = new Vector3(145f, 278f, 640f);
    Vector3 BottomLeft = new Vector3(100f, 200f, 811f);
    Vector3 BottomRight = new Vector3(185f, 200f, 650f);

    //Sprites
    Vector3 Big = new Vector3(10f, 10f, 10f);
    Vector3 NotThatBig = new Vector3(7f, 7f, 7f);

    Vector3 PlayerSize = new Vector3(55f, 55f, 55f);
    Vector3 SmallPlayerSize = new Vector3(38f, 38f, 38f);
    Vector3 ExplosionSize = new Vector3(40f, 40f, 40f);
    Vector3 ExplosionSizeSmall = new Vector3(25f, 25f, 25f);
    Vector3 NumberSize = new Vector3(5f, 5f, 5f);

    /// <summary>
    /// Sprite7 shows the kill count digit here at NumberSize in every DestroyPlayer step.
    /// </summary>
    Vector3 NumberPos = new Vector3(140f, 290f, 637f);

    Vector3 BigPlayerSize = new Vector3(120f, 120f, 120f);
    Vector3 BigPlayerPos = new Vector3(94f, 220f, 795f);

    /// <summary>
    /// Filled by PlayerKills in order with Sprite2 to Sprite6; DestroyPlayer1 to DestroyPlayer5
    /// reuse them in the same order.
    /// </summary>
    Vector3 SmallPlayerPos1 = new Vector3(134f, 188f, 757f);
    Vector3 SmallPlayerPos2 = new Vector3(188f, 188f, 662f);
    Vector3 SmallPlayerPos3 = new Vector3(207f, 188f, 629f);
    Vector3 SmallPlayerPos4 = new Vector3(152f, 188f, 725f);
    Vector3 SmallPlayerPos5 = new Vector3(170f, 188f, 694f);

	// Use this for initialization
	void Start () {

        // GameObject.Find returns only active objects and null otherwise, so each of these names
        // must be active when the scene starts, or the steps that use it throw.
        FireworkObj = GameObject.Find("FireworkLoc1");

        Sprite1 = GameObject.Find("1Sprite");
        Sprite2 = GameObject.Find("2Sprite");
        Sprite3 = GameObject.Find("3Sprite");
        Sprite4 = GameObject.Find("4Sprite");
        Sprite5 = GameObject.Find("5Sprite");
        Sprite6 = GameObject.Find("6Sprite");
        Sprite7 = GameObject.Find("7Sprite");
	}

    void Update()
    {
        // Checked every frame while the object is enabled, so a skip works at any point of the
        // sequence, even before the first step.
        if(FastForwardIntro())
        {
            SkipCutscene();
        }
    }

    private bool FastForwardIntro()
    {
        // Keyboard Space or Return, or the A or Start button of any of four players; each button
        // name must exist in the Input Manager, or GetButtonDown throws.
        return (Input.GetKeyDown(KeyCode.Space) ||
            Input.GetKeyDown(KeyCode.Return) ||
            Input.GetButtonDown("A1") ||
            Input.GetButtonDown("Start1") ||
            Input.GetButtonDown("A2") ||
            Input.GetButtonDown("Start2") ||
            Input.GetButtonDown("A3") ||
            Input.GetButtonDown("Start3") ||
            Input.GetButtonDown("A4") ||
            Input.GetButtonDown("Start4"));
                    
    }

    public void SkipCutscene()
    {
            // Loading a level by name replaces the current scene, which ends the intro along with
            // this object.
            Application.LoadLevel("CharacterSetup");
    }

    //Sound
    public void Voice1()
    {
        if (!ShortIntro)
        {
            audio.PlayOneShot(Intro1);
        }
    }

    public void Voice2()
    {
        if (!ShortIntro)
        {
            audio.PlayOneShot(Intro2);
        }
    }
    public void Voice3()
    {
        if (!ShortIntro)
        {
            audio.PlayOneShot(Intro3);
        }
    }


    public void FireworkCall()
    {
        if (!ShortIntro)
        {
            // Fetched on each call; FireworkObj needs a SpawnFirework component, or this throws.
            FireworkObj.GetComponent<SpawnFirework>().ParticleSpawn();
        }
    }


    //E!!!!
    public void SetEMark()
    {
        // Only Sprite2 to Sprite4 are cleared, so Sprite5 to Sprite7 must already be empty for the
        // single mark to show alone.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/EMark");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = Big;
        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;

        audio.PlayOneShot(Intro4);
    }

    //Turn everything into "PLAYERS"
    public void ShowPlayers()
    {
        // Puts one player image in each corner anchor; Sprite5 to Sprite7 are left as they were.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player1");
        Sprite1.transform.position = TopLeft;
        Sprite1.transform.localScale = PlayerSize;
        Sprite2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player2");
        Sprite2.transform.position = TopRight;
        Sprite2.transform.localScale = PlayerSize;
        Sprite3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player3");
        Sprite3.transform.position = BottomLeft;
        Sprite3.transform.localScale = PlayerSize;
        Sprite4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player4");
        Sprite4.transform.position = BottomRight;
        Sprite4.transform.localScale = PlayerSize;
        audio.PlayOneShot(Intro5);
    }

    public void ExplodeAll()
    {
        // Uses the same slots and corners as ShowPlayers, so each player image is replaced in
        // place by an explosion.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite1.transform.position = TopLeft;
        Sprite1.transform.localScale = ExplosionSize;
        Sprite2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite2.transform.position = TopRight;
        Sprite2.transform.localScale = ExplosionSize;
        Sprite3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite3.transform.position = BottomLeft;
        Sprite3.transform.localScale = ExplosionSize;
        Sprite4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite4.transform.position = BottomRight;
        Sprite4.transform.localScale = ExplosionSize;
        audio.PlayOneShot(Intro6);
    }

    public void SmileFace()
    {
        // Same clearing pattern as SetEMark: only Sprite2 to Sprite4 are blanked.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/smile");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = PlayerSize;
        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        audio.PlayOneShot(Intro7);
    }

    public void PlayerKills()
    {
        // One large player1 image and five small ones; player2 and player3 each appear twice
        // (Sprite2 and Sprite3, Sprite4 and Sprite5), and player4 once in Sprite6.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player1");
        Sprite1.transform.position = BigPlayerPos;
        Sprite1.transform.localScale = BigPlayerSize;
        Sprite2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player2");
        Sprite2.transform.position = SmallPlayerPos1;
        Sprite2.transform.localScale = SmallPlayerSize;
        Sprite3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player2");
        Sprite3.transform.position = SmallPlayerPos2;
        Sprite3.transform.localScale = SmallPlayerSize;
        Sprite4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player3");
        Sprite4.transform.position = SmallPlayerPos3;
        Sprite4.transform.localScale = SmallPlayerSize;
        Sprite5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player3");
        Sprite5.transform.position = SmallPlayerPos4;
        Sprite5.transform.localScale = SmallPlayerSize;
        Sprite6.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/player4");
        Sprite6.transform.position = SmallPlayerPos5;
        Sprite6.transform.localScale = SmallPlayerSize;

        audio.PlayOneShot(Intro8);
    }

    public void DestroyPlayer1()
    {
        // Each DestroyPlayerN swaps the small image at SmallPlayerPosN for an explosion and shows
        // digit N in Sprite7, so calling them 1 to 5 counts up the kills; none of them plays a
        // clip.
        Sprite7.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/1");
        Sprite2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite2.transform.position = SmallPlayerPos1;
        Sprite2.transform.localScale = SmallPlayerSize;
        Sprite7.transform.localScale = NumberSize;
        Sprite7.transform.position = NumberPos;
    }

    public void DestroyPlayer2()
    {
        Sprite7.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/2");
        Sprite3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite3.transform.position = SmallPlayerPos2;
        Sprite3.transform.localScale = SmallPlayerSize;
        Sprite7.transform.localScale = NumberSize;
        Sprite7.transform.position = NumberPos;
    }

    public void DestroyPlayer3()
    {
        Sprite7.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/3");
        Sprite4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite4.transform.position = SmallPlayerPos3;
        Sprite4.transform.localScale = SmallPlayerSize;
        Sprite7.transform.localScale = NumberSize;
        Sprite7.transform.position = NumberPos;
    }

    public void DestroyPlayer4()
    {
        Sprite7.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/4");
        Sprite5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite5.transform.position = SmallPlayerPos4;
        Sprite5.transform.localScale = SmallPlayerSize;
        Sprite7.transform.localScale = NumberSize;
        Sprite7.transform.position = NumberPos;
    }

    public void DestroyPlayer5()
    {
        // Last of the count, replacing the fifth small slot, Sprite6.
        Sprite7.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/5");
        Sprite6.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Explosion");
        Sprite6.transform.position = SmallPlayerPos5;
        Sprite6.transform.localScale = SmallPlayerSize;
        Sprite7.transform.localScale = NumberSize;
        Sprite7.transform.position = NumberPos;
    }

    public void SetQMark()
    {
        // Blanks all six other slots, clearing whatever the kill steps left on screen.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/questionMark");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = Big;
        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
        audio.PlayOneShot(Intro9);
    }

    public void part1()
    {
        // part1, part2, part7, part8 and part9 all show one centred image in Sprite1 and blank the
        // other six slots.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/FireBullets");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = ExplosionSize;

        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }
    
    public void part2()
    {
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Jetpack");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = ExplosionSize;

        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void part3()
    {
        // Starts the build-up: part3 places an icon top left, part4 adds one in the centre via
        // Sprite2, and part5 adds a third at bottom right via Sprite3.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/upgrade3");
        Sprite1.transform.position = TopLeft;
        Sprite1.transform.localScale = NotThatBig;

        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void part4()
    {
        // Sprite1 is not touched, so the icon from part3 stays visible.
        Sprite2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/upgrade3");
        Sprite2.transform.position = Center;
        Sprite2.transform.localScale = NotThatBig;

        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void part5()
    {
        // Keeps Sprite1 and Sprite2 from part3 and part4 and clears only the slots after Sprite3.
        Sprite3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/upgrade3");
        Sprite3.transform.position = BottomRight;
        Sprite3.transform.localScale = NotThatBig;

        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void part6()
    {
        // Rearranges the three build-up slots into one centred icon with smaller FireBullets and
        // Jetpack images on opposite corners.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/upgrade3");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = NotThatBig;

        Sprite2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/FireBullets");
        Sprite2.transform.position = TopLeft;
        Sprite2.transform.localScale = ExplosionSizeSmall;

        Sprite3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/Jetpack");
        Sprite3.transform.position = BottomRight;
        Sprite3.transform.localScale = ExplosionSizeSmall;

        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
        audio.PlayOneShot(Intro10);
        
    }

    public void part7()
    {
        audio.PlayOneShot(Intro11);
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/upgradeScreen");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = ExplosionSizeSmall;

        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void part8()
    {
        audio.PlayOneShot(Intro12);
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/FireBullets");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = ExplosionSize;

        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void part9()
    {
        audio.PlayOneShot(Intro13);
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/BlackHole");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = ExplosionSize;

        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void part10()
    {
        audio.PlayOneShot(Intro14);
        // Changes only Sprite1; when run right after part9, the other slots are still blank.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/smile");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = PlayerSize;
    }

    public void part11()
    {
        audio.PlayOneShot(Intro15);
        // Final picture step: one centred image at the Big scale, with every other slot blanked.
        Sprite1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Intro/bigBot");
        Sprite1.transform.position = Center;
        Sprite1.transform.localScale = Big;

        Sprite2.GetComponent<SpriteRenderer>().sprite = null;
        Sprite3.GetComponent<SpriteRenderer>().sprite = null;
        Sprite4.GetComponent<SpriteRenderer>().sprite = null;
        Sprite5.GetComponent<SpriteRenderer>().sprite = null;
        Sprite6.GetComponent<SpriteRenderer>().sprite = null;
        Sprite7.GetComponent<SpriteRenderer>().sprite = null;
    }

    public void CallCameras()
    {
        // Same exit as a skip: CharacterSetup loads immediately.
        SkipCutscene();
    }

    
}
