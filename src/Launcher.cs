/*
 * Launch pad: while Block is set, any touching Player-tagged object without a LaunchBoost gets one
 * loaded with this pad's settings.
 */
using UnityEngine;

public class Launcher : MonoBehaviour
{
    public float StartingAngleX;
    public float StartingAngleY;
    public float StartingAngleZ;
    public float Arc;
    public int LaunchForce;
    public bool Block;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnCollisionStay(Collision collision)
	{
		// Checking for an existing LaunchBoost keeps one boost per player at a time. Once it
		// removes itself, a player still touching the pad is launched again.
		if(collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<LaunchBoost>() == null && Block)
		{
			collision.gameObject.AddComponent("LaunchBoost");
			collision.gameObject.GetComponent<LaunchBoost>().SetLaunchValues(StartingAngleX, StartingAngleY, StartingAngleZ, LaunchForce, Arc);
		}
	}
}
