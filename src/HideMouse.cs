using UnityEngine;

public class HideMouse : MonoBehaviour 
{
	void Start () 
	{
		// Cursor stays hidden for the rest of the run; nothing here shows it again.
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}	
