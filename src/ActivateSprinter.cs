/*
 * Grants Sprinter by adding a Sprinter component to the player, after reporting the pickup to
 * DebugCollector when debug collection is on.
 */
using UnityEngine;

public class ActivateSprinter : MonoBehaviour {
	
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
			var msg = new System.Collections.Generic.KeyValuePair<int, string>(playernum, "Sprinter");
			DebugCollector.SendMessage("ActivatePower", msg);
		}

		// Each call adds one more Sprinter; nothing is added once OnApplicationQuit has run.
		if(GameRunning)
			player.AddComponent<Sprinter>();
	}
}
