using UnityEngine;

//Allows music to be turned off from the options screen

public class BGMusicManager : MonoBehaviour {
	/// <summary>
	/// Whatever volume the source has at Awake is treated as the unmuted level.
	/// </summary>
	private float SavedVolume;
	/// <summary>
	/// LastState starts at 0, which matches neither 1 nor 2, so the first check always applies a
	/// volume. The volume is written only when the toggle changes, so other code may set it in
	/// between.
	/// </summary>
	private int LastState;

	// Use this for initialization
	void Awake () {
		SavedVolume = audio.volume;
		StateCheck();
	}

	void Start () {}

	void Update () {StateCheck();}

	private void StateCheck()
	{
		if(OptionToggles.MuteMusicActivated)
		{
			if(LastState != 1) // Need to disable
			{
				audio.volume = 0f;
				LastState = 1;
			}
		}
		else
		{
			if(LastState != 2) // Need to enable
			{
				audio.volume = SavedVolume;
				LastState = 2;
			}
		}
	}
}
