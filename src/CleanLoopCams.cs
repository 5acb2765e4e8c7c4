/*
 * Clears one camera reference per player's HealthManager at scene start. Player1 clears LCam1,
 * Player2 clears LCam2, and so on, skipping players not in the scene.
 */
using UnityEngine;

//Small script to eliminate and camera issues when going into levels

public class CleanLoopCams : MonoBehaviour {

	void Start () {
		GameObject PlayerObject = GameObject.Find("Player1");
		if(PlayerObject != null)
		{
			// Each found player must carry a HealthManager, or the next line throws.
			HealthManager HealthScript = PlayerObject.GetComponent<HealthManager>();
			HealthScript.LCam1 = null;
		}

		PlayerObject = GameObject.Find("Player2");
		if(PlayerObject != null)
		{
			HealthManager HealthScript = PlayerObject.GetComponent<HealthManager>();
			HealthScript.LCam2 = null;
		}

		PlayerObject = GameObject.Find("Player3");
		if(PlayerObject != null)
		{
			HealthManager HealthScript = PlayerObject.GetComponent<HealthManager>();
			HealthScript.LCam3 = null;
		}

		PlayerObject = GameObject.Find("Player4");
		if(PlayerObject != null)
		{
			HealthManager HealthScript = PlayerObject.GetComponent<HealthManager>();
			HealthScript.LCam4 = null;
		}
	}

	void Update () {}
}
