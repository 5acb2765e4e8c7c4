/*
 * Grants a second jump by editing the player's CustomCharacterController jump settings directly,
 * after reporting the player number and "Double Jump" to the DebugCollector when debug collection
 * is on.
 */
using UnityEngine;

public class ActivateDoubleJump : MonoBehaviour {
	
	private GameObject DebugCollector;
	private bool GameRunning = true;
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	void OnApplicationQuit(){
		GameRunning = false;
	}

	void ActivatePowerup(GameObject player){
		DebugCollector = GameObject.Find("DebugCollector");
		if(DebugCollector.GetComponent<DebugScript>().CollectDebugInfo){
			int playernum;
			playernum = player.GetComponent<PlayerNumber>().PlayerNum;
			var msg = new System.Collections.Generic.KeyValuePair<int, string>(playernum, "Double Jump");
			DebugCollector.SendMessage("ActivatePower", msg);
		}

		if(GameRunning){
			var Controller = player.GetComponent<CustomCharacterController>();
			// Both the jump limit and the stored jump count are set to 2, so the extra jump is
			// available straight away rather than only after the stored count refills.
			Controller.Jump.NumberOfJumps = 2;
			Controller.Jump.StoredJumpNumber = 2;
		}
	}
}
