/*
 * Runs a splash scene as a frame-counted state machine that fades in, holds, fades out, then loads
 * the next scene chosen by LevelName. StateTimer counts frames and is reset on each state change.
 * A1 can jump straight to End. After the state machine runs, any button checked in SkipAllCheck
 * loads MainMenu directly.
 */
using UnityEngine;

public class SplashScreenLogic : MonoBehaviour {

	public GameObject ScreenFader;

	public string LevelName;

	[SerializeField]
	private int StateTimer;
	[SerializeField]
	private string State;

	// Use this for initialization
	void Start () {
		StateTimer = 0;
		State = "FadeIn";

	}
	
	// Update is called once per frame
	void Update () 
	{
		StateTimer++;

		if(State == "FadeIn")
		{
			// Alpha drops by 0.03 on each of frames 1 to 120, and on frame 121 the timer resets
			// and Hold begins.
			if(StateTimer <= 120)
			{
				ScreenFader.GetComponent<SpriteRenderer>().color -= new Color(0,0,0,0.03f);
			}
			else
			{
				StateTimer = 0;
				State = "Hold";
			}
		}

		if(State == "Hold")
		{
			if(StateTimer <= 180)
			{
				// A1 is ignored for the first 60 frames of Hold.
				if(StateTimer >= 60)
				{
					if(Input.GetButtonDown("A1"))
					{
						// Set to 9 so End loads the next scene two frames later, when the timer
						// reaches 11.
						StateTimer = 9;
						State = "End";
					}
				}
			}
			else
			{
				StateTimer = 0;
				State = "FadeOut";
			}
		}

		if(State == "FadeOut")
		{
			if(Input.GetButtonDown("A1"))
			{
				StateTimer = 9;
				State = "End";
			}

			if(StateTimer <= 60)
			{
				ScreenFader.GetComponent<SpriteRenderer>().color += new Color(0,0,0,0.06f);
			}
			else
			{
				StateTimer = 0;
				State = "End";
			}
		}

		if(State == "End")
		{
			if(Input.GetButtonDown("A1"))
			{
				StateTimer = 9;
				State = "End";
			}

			if(StateTimer > 10)
			{
				if(LevelName == "MireRel")
				{
					Application.LoadLevel("TeamLogo");
				}
				if(LevelName == "TeamLogo")
				{
					Application.LoadLevel("ControllerSplashScreen");
				}
				if(LevelName == "Controller")
				{
					Application.LoadLevel("MainMenu");
				}
			}
		}

		// MireRel only honours the skip once the current state's timer passes 120 frames.
		if(LevelName == "MireRel")
		{
			if(StateTimer > 120 && SkipAllCheck())
			{
				Application.LoadLevel("MainMenu");
			}
		}

		else if(LevelName == "TeamLogo")
		{
			if(SkipAllCheck())
			{
				Application.LoadLevel("MainMenu");
			}
		}

		else if(LevelName == "Controller")
		{
			if(SkipAllCheck())
			{
				Application.LoadLevel("MainMenu");
			}
		}
		
	}

	bool SkipAllCheck()
	{
		return (
		        Input.GetButtonDown("A1") ||
				Input.GetButtonDown("A2") ||
				Input.GetButtonDown("A3") ||
				Input.GetButtonDown("A4") ||
				Input.GetButtonDown("Start1") ||
				Input.GetButtonDown("Start2") ||
				Input.GetButtonDown("Start3") ||
				Input.GetButtonDown("Start4") ||
				Input.GetMouseButtonDown(0) ||
				Input.GetMouseButtonDown(1) ||
				Input.GetKeyDown(KeyCode.KeypadEnter) ||
				Input.GetKeyDown(KeyCode.Space) ||
				Input.GetKeyDown(KeyCode.Escape));
	}
	
}
