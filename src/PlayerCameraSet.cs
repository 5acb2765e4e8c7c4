/*
 * Assigns each player's robot to its own render layer once, on the first Update, moving Player1 to
 * Player4 onto layers 25 to 28; active guns are then put back on layer 0, and missing players are
 * skipped.
 */
using UnityEngine;

public class PlayerCameraSet : MonoBehaviour {


	private bool FirstRun = true;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (FirstRun)
		{
			FirstRun = false;
			
			GameObject Robot = GameObject.Find("Player1");
			if (Robot != null) 
			{
				AssignLayers(Robot,25);
			}
			
			Robot = GameObject.Find("Player2");
			if (Robot != null) 
			{
				AssignLayers(Robot,26);
			}
			
			Robot = GameObject.Find("Player3");
			if (Robot != null) 
			{
				AssignLayers(Robot,27);
			}
			
			Robot = GameObject.Find("Player4");
			if (Robot != null) 
			{
				AssignLayers(Robot,28);
			}
		}

	}

	void AssignLayers(GameObject Robot, int layer)
	{
		// The true argument includes inactive children, so parts enabled later already carry the
		// layer; the gun lookups below omit it, so only active gun children return to layer 0.
		Transform[] children = Robot.GetComponentsInChildren<Transform>(true);
		
		foreach (Transform _child in children)
		{
			_child.gameObject.layer = layer;
		}
		
		PartsManager Parts = Robot.GetComponent<PartsManager>();
		
		foreach (GameObject Gun in Parts.LeftGuns)
		{
			if(Gun.activeInHierarchy)
			{
				Gun.layer = 0;

				Transform[] children2 = Gun.GetComponentsInChildren<Transform>();
				foreach (Transform _child in children2)
				{
					_child.gameObject.layer = 0;
				}

			}
		}
		foreach (GameObject Gun in Parts.RightGuns)
		{
			if(Gun.activeInHierarchy)
			{
				Gun.layer = 0;

				Transform[] children2 = Gun.GetComponentsInChildren<Transform>();
				foreach (Transform _child in children2)
				{
					_child.gameObject.layer = 0;
				}
			}
		}
	}
}
