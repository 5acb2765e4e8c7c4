using UnityEngine;

//Allows level sounds to stay when a player is destroyed

public class LevelSoundManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Points every present player's SoundFXManager at this object's AudioSource, so sounds
		// keep playing from here after a player object is destroyed.
		GameObject LPlayer1 = GameObject.Find("Player1");
		if(LPlayer1 != null)
		{
			LPlayer1.GetComponent<SoundFXManager>().Source = this.gameObject.audio;
		}

		GameObject LPlayer2 = GameObject.Find("Player2");
		if(LPlayer2 != null)
		{
			LPlayer2.GetComponent<SoundFXManager>().Source = this.gameObject.audio;
		}
		
		GameObject LPlayer3 = GameObject.Find("Player3");
		if(LPlayer3 != null)
		{
			LPlayer3.GetComponent<SoundFXManager>().Source = this.gameObject.audio;
		}
		
		GameObject LPlayer4 = GameObject.Find("Player4");
		if(LPlayer4 != null)
		{
			LPlayer4.GetComponent<SoundFXManager>().Source = this.gameObject.audio;
		}
	}
	
	// Update is called once per frame
	void Update () {}
}
