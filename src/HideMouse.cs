[global::System.Serializable]
public class HideMouse : global::UnityEngine.MonoBehaviour 
{
	public HideMouse () {}
	
	public virtual void  Start () 
	{
		// Cursor stays hidden for the rest of the run; nothing here shows it again.
		global::UnityEngine.Screen.showCursor = false;
	}
	
	// Update is called once per frame
	public virtual void  Update () 
	{
		
	}
	
	public virtual void  Main () 
	{
		
	}
}	
