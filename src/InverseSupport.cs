/*
 * Temporarily flips a player's look controls. Start inverts InvertX and InvertY on the
 * CustomCharacterController after saving their old values, and negates rotationY on the first
 * JoystickLook in its children. When inversetimer (1.5 s) runs out, Update restores the saved
 * flags and undoes the rotationY flip. After a further Wait (3 s) the component removes itself.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class InverseSupport : MonoBehaviour{
	private bool ogInvertX;
	private bool ogInvertY;
	public float inversetimer = 1.5f;
	public float Wait = 3f;
	private bool FirstReset = true;

	void Start () {
	//Add a invert
		if (gameObject.GetComponent<CustomCharacterController>().Look.InvertX){
			ogInvertX = true;
			gameObject.GetComponent<CustomCharacterController>().Look.InvertX = false;
		}else{
			ogInvertX = false;
			gameObject.GetComponent<CustomCharacterController>().Look.InvertX = true;
		}
		
		if (gameObject.GetComponent<CustomCharacterController>().Look.InvertY){
			ogInvertY = true;
			gameObject.GetComponent<CustomCharacterController>().Look.InvertY = false;
		}else{
			ogInvertY = false;
			gameObject.GetComponent<CustomCharacterController>().Look.InvertY = true;
		}

		JoystickLook[] scripts = gameObject.GetComponentsInChildren<JoystickLook>();
		scripts[0].rotationY *=-1f;
	}

	void Update () {
//set a timer
		inversetimer -= Time.deltaTime;
		// Wait only counts down after this point, so with the defaults the component lives about
		// 4.5 seconds.
		if (inversetimer <= 0){
//and when over change the invert to the original invert, then lower again to destroy
			Wait -= Time.deltaTime;
			gameObject.GetComponent<CustomCharacterController>().Look.InvertX = ogInvertX;
			gameObject.GetComponent<CustomCharacterController>().Look.InvertY = ogInvertY;
			// FirstReset limits the second negation to one frame; repeating it each frame would
			// keep toggling rotationY.
			if (FirstReset){
				JoystickLook[] scripts = gameObject.GetComponentsInChildren<JoystickLook>();
				scripts[0].rotationY *=-1f;
				FirstReset = false;
			}
		}
		if (Wait <= 0){
			Destroy(gameObject.GetComponent<InverseSupport>() );
		}
	}
}
