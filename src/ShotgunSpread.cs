/*
 * Turns one fired bullet into a spread of pellets. Start clones the bullet PelletCount - 1 times
 * and gives each clone the same weapon manager and owner. Each clone ignores collisions with the
 * weapon's colliders and is turned by a random amount within the spread limits.
 */
using UnityEngine;

public class ShotgunSpread : MonoBehaviour
{

    public int PelletCount;
    public float maxspreadX;
    public float maxspreadY;
    Vector3 temp;
    BaseBullet Bullet;
    // Use this for initialization
    void Start()
    {
        Bullet = gameObject.GetComponent<BaseBullet>();
        // The original bullet counts as one pellet, so a PelletCount of 5 makes 4 clones.
        PelletCount -= 1;
        while (PelletCount > 0)
        {
            GameObject PS = Instantiate(gameObject, transform.position, transform.rotation) as GameObject;
            // The clone copies the whole object, ShotgunSpread included. That copy is destroyed so
            // the pellet carries no spread logic of its own.
            Destroy(PS.GetComponent<ShotgunSpread>());
            BaseBullet BB = PS.GetComponent<BaseBullet>();
            BB.WM = Bullet.WM;
            BB.Owner = Bullet.Owner;
            for (int i = 0; i < Bullet.WM.Data.Colliders.Length; i++)
            {
                Physics.IgnoreCollision(PS.collider, Bullet.WM.Data.Colliders[i]);
            }
            // The integer Range(1, 10) returns 1 to 9, so values 6 to 9 flip the sign, a chance of
            // 4 in 9. The flip is stored in the field, so it carries over to later pellets.
            int R1 = UnityEngine.Random.Range(1, 10);
            int R2 = UnityEngine.Random.Range(1, 10);
            if(R1 > 5)
            {
                maxspreadX = maxspreadX * -1;
            }
            if (R2 > 5)
            {
                maxspreadY = maxspreadY * -1;
            }
            // The angle runs from 0 up to the signed limit. A limit of -10 turns a pellet by 0 to
            // -10 degrees around X.
            PS.transform.Rotate(new Vector3(UnityEngine.Random.Range(0.0f, maxspreadX), UnityEngine.Random.Range(0.0f, maxspreadY), 0.0f));
            PelletCount -= 1;
            
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void AssignPoints(GameObject[] Players)
    {

    }

}
