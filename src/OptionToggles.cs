/*
 * Holds option flags and a saved sound level as statics that any code can reach without an
 * instance; Start and Update are empty.
 */
using UnityEngine;

public class OptionToggles : MonoBehaviour
{
	public static bool FullscreenActivated = false;
	public static bool MuteAllSoundActivated;
	public static float SavedSoundLevel;
	public static bool MuteMusicActivated;
	public static bool DataInitialized;

	void Start()
	{

	}
		
	void Update ()
	{

	}
}
