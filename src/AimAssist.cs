/*
 * Each frame, pulls this object toward any of the three assigned targets whose point 2 units above
 * its position lies closer than MaxDistance, moving at most PullingForce units per second. Targets
 * are checked in order 1, 2, 3, and each one in range moves the object again, so two nearby
 * targets both pull in the same frame.
 */
using UnityEngine;

public class AimAssist : MonoBehaviour {
	//vars for testing
	public GameObject OtherPlayer1;
	public GameObject OtherPlayer2;
	public GameObject OtherPlayer3;
	public GameObject Player;

	/// <summary>
	/// Compared with strict less-than, so a target exactly 10 units away does not pull.
	/// </summary>
	private float MaxDistance = 10;
	public int PullingForce = 15;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(OtherPlayer1)	
		{ float TempDistanceAway1 = Vector3.Distance(gameObject.transform.position, OtherPlayer1.transform.position + new Vector3(0.0f, 2.0f, 0.0f));
			if (TempDistanceAway1 < MaxDistance)
			{
				// MoveTowards never passes the target point; with PullingForce 15 and a 0.02 s
				// frame, the step is 0.3 units.
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, OtherPlayer1.transform.position + new Vector3(0.0f, 2.0f, 0.0f), PullingForce * Time.deltaTime); 
			}}
		
		if(OtherPlayer2)	
		{ float TempDistanceAway2 = Vector3.Distance(gameObject.transform.position, OtherPlayer2.transform.position + new Vector3(0.0f, 2.0f, 0.0f));
			if (TempDistanceAway2 < MaxDistance)
			{
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, OtherPlayer2.transform.position + new Vector3(0.0f, 2.0f, 0.0f), PullingForce * Time.deltaTime); 
			}}
		
		if(OtherPlayer3)	
		{ float TempDistanceAway3 = Vector3.Distance(gameObject.transform.position, OtherPlayer3.transform.position + new Vector3(0.0f, 2.0f, 0.0f));
			if (TempDistanceAway3 < MaxDistance)
			{
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, OtherPlayer3.transform.position + new Vector3(0.0f, 2.0f, 0.0f), PullingForce * Time.deltaTime); 
			}}

	}
}
