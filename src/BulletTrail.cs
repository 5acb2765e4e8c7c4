using UnityEngine;

public class BulletTrail : MonoBehaviour{
    Vector3 temp;

    //For adding to the score system
    ///<summary>
    ///Decides how many points a trail is give when it hits player
    ///Should be higher then 0
    ///</summary>
    public int PointValue;

    //modify as necessary for the trail you want
    public int TimeToSpawn;

    //is this the orginal bullet? First bullet should not have this flag.
    private bool IsSpawnedBullet = false;
    //for particles to spawn
    private int SpawnTimer;

    //basebullet to st owner
    private BaseBullet Bullet;
	// Use this for initialization
	void Start (){
        Bullet = gameObject.GetComponent<BaseBullet>();
        TimeToSpawn = 30;
        SpawnTimer = 0;
        // A trail piece keeps the value it was given when spawned.
        if (!IsSpawnedBullet)
            PointValue = 1;
	}
	
	// Update is called once per frame
	void Update () {
        //Don't spawn trail if bullet doesn't exist!!!
        //only spawn when spawned particle doesn't exist
        if (Bullet.Activated && !IsSpawnedBullet)
        {
            SpawnTimer++;
            // Spawns one copy every 30 frames while the bullet is active. SpawnTimer is reset
            // afterwards so the count starts again.
            if (SpawnTimer == TimeToSpawn)
            {
                //spawn new object when timer runs out
                GameObject newobject = Instantiate(gameObject, transform.position, transform.rotation) as GameObject;
                // The copy is stopped and marked StayInPlace so it remains on the path as a
                // stationary trail piece.
                newobject.rigidbody.velocity = new Vector3(0, 0, 0);
                //remove the particle spawning script to prevent infinite spawns
                BulletTrail newobjscript = newobject.GetComponent<BulletTrail>();

                //Set particle tag
                newobjscript.IsSpawnedBullet = true;

                //Set particle point to 5x orginal value
                newobjscript.PointValue = 5;

                //set up basebullet to get transfered attributes
                BaseBullet newobjbase = newobject.GetComponent<BaseBullet>();
                newobjbase.WM = Bullet.WM;
                newobjbase.Owner = Bullet.Owner;
                newobjbase.StayInPlace = true;
                //ignore col of player that shot it
                if(Bullet.WM != null)
                for (int i = 0; i < Bullet.WM.Data.Colliders.Length; i++)
                {
                    if (Bullet.WM.Data.Colliders[i].gameObject.activeInHierarchy)
                        Physics.IgnoreCollision(newobject.collider, Bullet.WM.Data.Colliders[i]);
                }
                SpawnTimer = 0;
            }
        }
	}

    /// <summary>
    /// Called by Hurt, Assigns points
    /// </summary>
    /// <param name="Players"></param>
    public void AssignPoints(GameObject[] Players)
    {
        //Only Parent should have points!
        int points = PointValue;
        // Players[0] receives the points and Players[1] is passed along with them, so the array
        // needs at least two entries.
        Players[0].GetComponent<PointsAggregator>().AddAllPoints(points, Players[1]);
    }
}
