using UnityEngine;

/// <summary>
/// Will remove the meteor from the given list when killed,
/// so we don't kill a meteor which has blown up before the 
/// rain ends!
/// </summary>
public class MeteorSupport : MonoBehaviour
{
    //We have to use this, serialised fields aren't working
    [System.NonSerialized]
    public int PNumOfOwner = 0;
    bool GameRunning = true;
	void Start ()
    {
        
	}
	
	void Update ()
    {
	}

    /// <summary>
    /// Set on quit so OnDestroy does not reach into MeteorRain's lists while the application is
    /// shutting down.
    /// </summary>
    void OnApplicationQuit()
    {
        GameRunning = false;
    }

    //Remove from lists when destroyed
    void OnDestroy()
    {
        if (GameRunning)
        {
            // Only owners 1 to 4 have a list. Any other PNumOfOwner, including the default 0,
            // removes nothing.
            if (PNumOfOwner == 1)
            {
                MeteorRain.RemoveP1Meteor(gameObject);
            }
            else if (PNumOfOwner == 2)
            {
                MeteorRain.RemoveP2Meteor(gameObject);
            }
            else if (PNumOfOwner == 3)
            {
                MeteorRain.RemoveP3Meteor(gameObject);
            }
            else if (PNumOfOwner == 4)
            {
                MeteorRain.RemoveP4Meteor(gameObject);
            }
        }
    }
}
