/*
 * Gives the player a hovering jump by changing settings on its CustomCharacterController, after
 * reporting the player number and "Hover" to the DebugCollector when debug collection is on.
 */
using UnityEngine;

public class ActivateHover : MonoBehaviour {
	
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
			var msg = new System.Collections.Generic.KeyValuePair<int, string>(playernum, "Hover");
			DebugCollector.SendMessage("ActivatePower", msg);
		}

		if(GameRunning){
			var Controller = player.GetComponent<CustomCharacterController>();
			// All three settings change together: immediate jumping is turned off, jetpack-style
			// jumping is turned on, and the jetpack is set to hover.
			Controller.Jump.ImmediateJump = false;
			Controller.Jump.JetpackJump = true;
			Controller.Jump.JetpackData.HoverJetpack = true;
		}
	}
}
