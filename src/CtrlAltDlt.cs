using UnityEngine;

//Use Ctrl/Alt/Delete to pause the game, for quick access from web page parent container

public class CtrlAltDlt : MonoBehaviour {

	public GameObject PM;

	void Start () {}

	void Update () {
		// Checked every frame while held, so SpecialP1Pause is called again on each frame the keys
		// stay down.
		if(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
		{
			if(Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
			{
				if(Input.GetKey(KeyCode.Delete))
				{
					PM.GetComponent<PauseManager>().SpecialP1Pause();
				}
			}
		}
	}

	//PauseOnFocusLoss
	void OnApplicationFocus(bool inFocus)
	{
		if(!inFocus){
			// Checked first so that losing focus while paused does not call the pause again.
			if(!PauseManager.GamePaused)
			{
				PM.GetComponent<PauseManager>().SpecialP1Pause();
			}
		}
	}
}
