using UnityEngine;

//Spins the camera column universally

public class MainCameraRotator : MonoBehaviour {
	public float SpinSpeed;

	GameObject MainCam;

	// Use this for initialization
	void Start () {
		MainCam = this.gameObject.transform.GetChild(0).gameObject;
		// Matches the BottomRight quarter that three-player split screen leaves free. Expects the
		// camera on the first child.
		MainCam.camera.pixelRect = new Rect(Screen.width/2, 0, Screen.width/2, Screen.height/2);
	}
	
	// Update is called once per frame
	void Update () {
		if(!PauseManager.GamePaused)
		{
			// Rotates by SpinSpeed degrees per frame, not per second, so spin rate follows frame
			// rate.
			transform.Rotate (new Vector3 (0f, SpinSpeed, 0f));
		}
	}
}
