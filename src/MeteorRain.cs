using UnityEngine;
using System.Collections.Generic;

public class MeteorRain : MonoBehaviour
{
    /// <summary>
    /// Cap applies per player. The lists and counts are static, so they are shared by every
    /// MeteorRain and outlive any one bullet.
    /// </summary>
    static int MaxMeteorCount = 20;

    //keeps track of current meteors that player has fired for players 1-4 (will begin to destroy
    //the oldest meteors once the player reaches max meteor count
    static int P1MeteorCount = 0;
    static List<GameObject> P1Meteors = new List<GameObject>();

    static int P2MeteorCount = 0;
    static List<GameObject> P2Meteors = new List<GameObject>();

    static int P3MeteorCount = 0;
    static List<GameObject> P3Meteors = new List<GameObject>();

    static int P4MeteorCount = 0;
    static List<GameObject> P4Meteors = new List<GameObject>();

    GameObject Bullet;
    int PNum;


    void Start()
    {
        //load bullet
        Bullet = Resources.Load<GameObject>("MeteorBullet");
        // The owner's player number is read once. Any value other than 1–4 makes collisions do
        // nothing.
        PNum = GetComponent<BaseBullet>().Owner.GetComponent<PlayerNumber>().PlayerNum;
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Every collision of the carrying bullet either spawns a new meteor or, at the cap, recycles
    /// that player's oldest one.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (PNum == 1)
        {
            if (P1MeteorCount < MaxMeteorCount) //normal spawning of meteors until player reaches max bullet count
            {
                GameObject newMeteor = CreateNewMeteor();

                newMeteor.name = "Player1Meteor";
                P1MeteorCount++;
                P1Meteors.Add(newMeteor);
            }
            else //instead of spawning new meteor, reposition the oldest meteor and add to end of list
            {
                // The list is kept oldest-first, so recycling takes index 0 and appends it again.
                // The count stays equal to the list size.
                GameObject oldestMet = P1Meteors[0];
                P1Meteors.RemoveAt(0);
                ResetMeteorPos(oldestMet);
                P1Meteors.Add(oldestMet);
            }
        }
        else if (PNum == 2)
        {
            if (P2MeteorCount < MaxMeteorCount) //normal spawning of meteors until player reaches max bullet count
            {
                GameObject newMeteor = CreateNewMeteor();

                newMeteor.name = "Player2Meteor";
                P2MeteorCount++;
                P2Meteors.Add(newMeteor);
            }
            else //instead of spawning new meteor, reposition the oldest meteor and add to end of list
            {
                GameObject oldestMet = P2Meteors[0];
                P2Meteors.RemoveAt(0);
                ResetMeteorPos(oldestMet);
                P2Meteors.Add(oldestMet);
            }
        }
        else if (PNum == 3)
        {
            if (P3MeteorCount < MaxMeteorCount) //normal spawning of meteors until player reaches max bullet count
            {
                GameObject newMeteor = CreateNewMeteor();

                newMeteor.name = "Player3Meteor";
                P3MeteorCount++;
                P3Meteors.Add(newMeteor);
            }
            else //instead of spawning new meteor, reposition the oldest meteor and add to end of list
            {
                GameObject oldestMet = P3Meteors[0];
                P3Meteors.RemoveAt(0);
                ResetMeteorPos(oldestMet);
                P3Meteors.Add(oldestMet);
            }
        }
        else if (PNum == 4)
        {
            if (P4MeteorCount < MaxMeteorCount) //normal spawning of meteors until player reaches max bullet count
            {
                GameObject newMeteor = CreateNewMeteor();

                newMeteor.name = "Player4Meteor";
                P4MeteorCount++;
                P4Meteors.Add(newMeteor);
            }
            else //instead of spawning new meteor, reposition the oldest meteor and add to end of list
            {
                GameObject oldestMet = P4Meteors[0];
                P4Meteors.RemoveAt(0);
                ResetMeteorPos(oldestMet);
                P4Meteors.Add(oldestMet);
            }
        }

    }

    //meteor that is already have been fired will be recycled
    void ResetMeteorPos(GameObject meteor)
    {   //sets meteor position
        // Meteors start 90 units straight above this bullet's position and are turned to face it.
        Vector3 trans = transform.position;
        trans.y = trans.y + 90;
        meteor.transform.position = trans;
        //sets meteor rotation to circle the atlas
        meteor.transform.LookAt(transform.position);
    }

    GameObject CreateNewMeteor()
    {
        //spawn meteor object
        Vector3 trans = transform.position;
        trans.y = trans.y + 90;
        // A new meteor is spawned 90 units above the bullet.
        GameObject PS = Instantiate(Bullet, trans, transform.rotation) as GameObject;

        //bug fixes
        Destroy(PS.GetComponent<MeteorRain>());//remove meteor script
        PS.GetComponent<BaseBullet>().Owner = gameObject.GetComponent<BaseBullet>().Owner;
        PS.rigidbody.useGravity = true;
        // Reading materials gives this meteor its own material copy, so the red tint affects only
        // this meteor.
        PS.GetComponent<MeshRenderer>().materials[0].color = Color.red;

        //use bullet abilities
        PS.GetComponent<BaseBullet>().ActivateBullet();
        //fired the bullets to atlas
        PS.transform.LookAt(transform.position);

        //meteor specific script for removal on destruction
        PS.AddComponent<MeteorSupport>();
        // MeteorSupport uses this number to call the matching RemoveP#Meteor.
        PS.GetComponent<MeteorSupport>().PNumOfOwner = PNum;

        return PS;
    }

    //hooks so that meteors can remove themselves from respective player list
    static public void RemoveP1Meteor(GameObject meteor)
    {
        // The meteor must be in the list. If it is missing, i ends at Count and RemoveAt throws
        // ArgumentOutOfRangeException.
        int i;

        for (i = 0; i < P1Meteors.Count; i++)
        {
            if (P1Meteors[i] == meteor)
            {
                break;
            }
        }
        P1Meteors.RemoveAt(i);
        P1MeteorCount--;
    }

    /// <summary>
    /// The same rule applies as for player 1: a meteor that is not listed throws.
    /// </summary>
    static public void RemoveP2Meteor(GameObject meteor)
    {
        int i;

        for (i = 0; i < P2Meteors.Count; i++)
        {
            if (P2Meteors[i] == meteor)
            {
                break;
            }
        }
        P2Meteors.RemoveAt(i);
        P2MeteorCount--;
    }

    /// <summary>
    /// The same rule applies as for player 1: a meteor that is not listed throws.
    /// </summary>
    static public void RemoveP3Meteor(GameObject meteor)
    {
        int i;

        for (i = 0; i < P3Meteors.Count; i++)
        {
            if (P3Meteors[i] == meteor)
            {
                break;
            }
        }
        P3Meteors.RemoveAt(i);
        P3MeteorCount--;
    }

    /// <summary>
    /// The same rule applies as for player 1: a meteor that is not listed throws.
    /// </summary>
    static public void RemoveP4Meteor(GameObject meteor)
    {
        int i;

        for (i = 0; i < P4Meteors.Count; i++)
        {
            if (P4Meteors[i] == meteor)
            {
                break;
            }
        }
        P4Meteors.RemoveAt(i);
        P4MeteorCount--;
    }

}
