/*
 * Shows a smoothed frame time and rate when toggled, and loads MainMenu on another button.
 */
using UnityEngine;

//Tiny FPS counter

public class FPSCounter : MonoBehaviour {
	/// <summary>
	/// A moving average: each frame moves it 10% toward the new frame time. From 0.016, a 0.026
	/// frame gives 0.017, shown as 17.0 ms (59 fps).
	/// </summary>
	float deltaTime = 0.0f;


	public string ToggleButton;
	public string ToggleButtonMenu;
	private bool Show;
	
	void Update ()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

		if (Input.GetButtonDown(ToggleButton)) 
		{
			Show = !Show;
		}

		if (Input.GetButtonDown(ToggleButtonMenu))
		{
			Application.LoadLevel ("MainMenu");
		}
	}
	
	void OnGUI ()
	{
		if(Show){
			int w = Screen.width, h = Screen.height;

			GUIStyle style = new GUIStyle();

			Rect rect = new Rect(0, 0, w, h * 2 / 100);
			style.alignment = TextAnchor.UpperLeft;
			style.fontSize = h * 2 / 100;
			style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
			float msec = deltaTime * 1000.0f;
			float fps = 1.0f / deltaTime;
			string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
			GUI.Label(rect, text, style);
		}
	}
}
