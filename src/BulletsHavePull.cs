/*
 * Each frame drags up to three assigned players toward this object. It skips any player that is
 * unassigned, playing the respawn camera, or 50 units or more away. The three blocks are identical
 * apart from the field they read.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class BulletsHavePull : MonoBehaviour{
    public GameObject OtherPlayer1;
    public GameObject OtherPlayer2;
    public GameObject OtherPlayer3;
	public GameObject Player;

	/// <summary>
	/// The test below is strict, so a player exactly 50 units away is not moved.
	/// </summary>
	float MaxDistance = 50f;

    public int PullingForce = 1;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	 // 1
	if(OtherPlayer1){
    if (!OtherPlayer1.GetComponent<HealthManager>().PlayingRespawnCam)
    {
        float distance = Vector3.Distance(gameObject.transform.position, OtherPlayer1.transform.position);

		if (distance < MaxDistance)
		{
			// MoveTowards sets the position directly, bypassing physics, at PullingForce units per
			// second and never past this object; the default 1 gives 1 unit per second.
			OtherPlayer1.transform.position = Vector3.MoveTowards(OtherPlayer1.transform.position, gameObject.transform.position,PullingForce * Time.deltaTime);
		}
    }
	}
	// 2
    if(OtherPlayer2){
    if (!OtherPlayer2.GetComponent<HealthManager>().PlayingRespawnCam)
    {
        float distance = Vector3.Distance(gameObject.transform.position, OtherPlayer2.transform.position);

		if (distance < MaxDistance)
		{
			OtherPlayer2.transform.position = Vector3.MoveTowards(OtherPlayer2.transform.position, gameObject.transform.position,PullingForce * Time.deltaTime);
		}
    }
    }
	// 3
    if(OtherPlayer3){
    if (!OtherPlayer3.GetComponent<HealthManager>().PlayingRespawnCam)
    {
        float distance = Vector3.Distance(gameObject.transform.position, OtherPlayer3.transform.position);

		if (distance < MaxDistance)
		{
			OtherPlayer3.transform.position = Vector3.MoveTowards(OtherPlayer3.transform.position, gameObject.transform.position,PullingForce * Time.deltaTime);
		}
    }
    }
	}
}
