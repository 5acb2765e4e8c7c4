/*
 * The same component plays two roles, chosen by the object's layer. On an object in layers 25–28,
 * it cuts GroundMoveSpeed to a quarter for a while and then restores it. On any other object it is
 * a bullet that expires after Lifetime frames. When it hits a layer 25–28 object that has no
 * StickyScript, it adds one to that object and destroys itself.
 */
using UnityEngine;

public class StickyScript : MonoBehaviour{

	public int Lifetime;
	float SavedPlayerSpeed;
	int Timer;
    ///<summary>
    /// Use this to determin who shot this bullet
    ///</summary>
    [System.NonSerialized]
    public int PNumOfOwner;

	
	// Use this for initialization
	void Start () {
	if(gameObject.layer == 25 || gameObject.layer == 26 || gameObject.layer == 27 || gameObject.layer == 28){
		Lifetime = 240;
		SavedPlayerSpeed = gameObject.GetComponent<CustomCharacterController>().Move.GroundMoveSpeed;
		// The saved value lets the restore put back the exact speed: 8 becomes 2, then 8 again.
		gameObject.GetComponent<CustomCharacterController>().Move.GroundMoveSpeed = SavedPlayerSpeed/4;
			}
	}
	
	// Update is called once per frame
	void Update () {
		//if not timed out 
			if(Timer <= Lifetime){
			// This counts frames. With Lifetime 240, the slow ends on the 242nd Update, because
			// Timer climbs from 0 through 240 first.
			Timer++;
		}
		//destroy this script if it is on a player 
		else if (gameObject.layer == 25 || gameObject.layer == 26 || gameObject.layer == 27 || gameObject.layer == 28){
		gameObject.GetComponent<CustomCharacterController>().Move.GroundMoveSpeed = SavedPlayerSpeed;
        
        RemoveFromLists();

		Destroy(gameObject.GetComponent<StickyScript>() );
		//destroy bullets
		}else{
            
            RemoveFromLists();

			Destroy(gameObject);
		}
	}

    /// <summary>
    /// Owner numbers outside 1–4 remove nothing, including the default 0 on a component added by a
    /// collision.
    /// </summary>
    void RemoveFromLists()
    {
        if (PNumOfOwner == 1)
        {
            StickyBullets.RemoveP1Pool(gameObject);
        } else if (PNumOfOwner == 2)
        {
            StickyBullets.RemoveP2Pool(gameObject);
        } else if (PNumOfOwner == 3)
        {
            StickyBullets.RemoveP3Pool(gameObject);
        } else if (PNumOfOwner == 4)
        {
            StickyBullets.RemoveP4Pool(gameObject);
        }
    }



	void OnCollisionEnter(Collision other){
		if (gameObject.layer != 25 && gameObject.layer != 26 && gameObject.layer != 27 && gameObject.layer != 28 ){
			if (other.gameObject.layer == 25 || other.gameObject.layer == 26 || other.gameObject.layer == 27 || other.gameObject.layer == 28){
				// A target already slowed is left alone, and this bullet survives the hit.
				if(other.gameObject.GetComponent<StickyScript>() == null){
					other.gameObject.AddComponent<StickyScript>();
                    
					RemoveFromLists();

					Destroy(gameObject);
				}
			}
		}
	}

    //Needed for resets
    public void ResetPool()
    {
        // Restarts the countdown for a pooled bullet.
        Timer = 0;
    }

    void OnDestroy()
    {
    }
}
