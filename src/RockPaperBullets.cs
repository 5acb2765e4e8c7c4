/*
 * Gives the bullet one of three effects at random when it starts. The integer form of
 * Random.Range(0, 3) returns 0, 1 or 2, each equally likely. A 2 adds HighImpactBullet, a 1 adds
 * ExplodingBullet and a 0 adds FireDmg.
 */
using UnityEngine;

public class RockPaperBullets : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        int TypeOfDamage = UnityEngine.Random.Range(0, 3);
        if (TypeOfDamage >= 2)
        {
            gameObject.AddComponent("HighImpactBullet");
        }
        else if (TypeOfDamage >= 1)
        {
            gameObject.AddComponent("ExplodingBullet");
        }
        else if (TypeOfDamage >= 0)
        {
            gameObject.AddComponent("FireDmg");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
