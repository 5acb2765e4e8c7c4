using UnityEngine;

/// <summary>
/// Stores one script name per part slot as inspector strings; no logic in this class reads them.
/// </summary>
public class FinalScriptToRun : MonoBehaviour {

	public string HeadScript;
	public string ChestScript;
	public string ArmScript;
	public string GunScript;
	public string BackScript;
	public string LegScript;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
