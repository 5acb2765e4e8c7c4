using UnityEngine;

//Scaling in splash screen, T for instant playback of startup splash.

public class LogoScaleIn : MonoBehaviour {

	public GameObject PS1, PS2, Logo;
	Vector3 FinalScale;
	bool Lerp;

	// Use this for initialization
	void Start () {
		// Scale at startup is the resting size; the animation starts at three times this.
		FinalScale = Logo.transform.localScale;
		Logo.GetComponent<SpriteRenderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Lerp)
		{
			LerpLogo();
		}

		if (Input.GetKeyDown(KeyCode.T)){
			StartLerp();
		}
	}

	void LerpLogo() 
	{
		Logo.GetComponent<SpriteRenderer>().enabled = true;
		Vector3 TmpValue = Logo.transform.localScale;
		// Shrinks 5% per frame, so speed depends on frame rate. From 3x it takes 22 frames
		// (0.95^22 is about 0.32) before x drops below final and snaps to it.
		TmpValue *= .95f;
		// Compares x only; a negative or zero final x would never end the shrink.
		if(TmpValue.x > FinalScale.x)
		{
			Logo.transform.localScale = TmpValue;
		}
		else
		{
			Logo.transform.localScale = FinalScale;
			Lerp = false;
			PS1.particleSystem.Play();
			PS2.particleSystem.Play();
		}

	}

	void StartLerp()
	{
		// Pressing T again mid-animation restarts it from three times size.
		Logo.transform.localScale = FinalScale * 3f;
		Lerp = true;
		PS1.particleSystem.Stop();
		PS2.particleSystem.Stop();
	}
}
