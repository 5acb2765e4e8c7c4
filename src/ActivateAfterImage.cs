/*
 * Grants a player the AfterImage component by its type name, after reporting the activation to the
 * scene's DebugCollector whenever that object's DebugScript has CollectDebugInfo set.
 */
using UnityEngine;

public class ActivateAfterImage : MonoBehaviour {
	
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
			var msg = new System.Collections.Generic.KeyValuePair<int, string>(playernum, "AfterImage");
			DebugCollector.SendMessage("ActivatePower", msg);
		}

		// Once OnApplicationQuit has cleared GameRunning, the player object is left unchanged and
		// only the debug report is sent.
		if(GameRunning)
			player.AddComponent("AfterImage");
	}
}
