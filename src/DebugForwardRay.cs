using UnityEngine;

//Tiny debugging script shows a line where an object is facing

public class DebugForwardRay : MonoBehaviour {
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		// Visible only in the Scene view, or with gizmos on in the Game view; the line is three
		// units long.
		Debug.DrawRay(this.gameObject.transform.position, (this.gameObject.transform.forward * 3f), Color.cyan);
	}
}
