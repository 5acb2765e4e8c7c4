/*
 * Launcher adds this to a player. It pushes the player's rigidbody each frame along a direction
 * whose vertical part shrinks over time, and removes itself on landing.
 */
using UnityEngine;

public class LaunchBoost : MonoBehaviour
{
	float Timer;
	float Arc;
	float StartingAngleX;
	float StartingAngleY;
	float StartingAngleZ;
	float LaunchForce;
	bool CanBeDestroyed;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // A 0.1-second grace period keeps early contacts from ending the launch.
	    Timer += Time.deltaTime;
	    if(Timer > 0.1)
	      CanBeDestroyed = true;
		// Force is the direction times 10 times LaunchForce times frame time. Y then drops by Arc
		// per second, bending the push downward.
		rigidbody.AddForce(new Vector3(StartingAngleX, StartingAngleY, StartingAngleZ)*10*(LaunchForce)*Time.deltaTime);
		StartingAngleY -= Arc*Time.deltaTime;
	}
	public void SetLaunchValues(float StartingAngleX_, float StartingAngleY_, float StartingAngleZ_, float LaunchForce_, float Arc_)
	{
		StartingAngleX = StartingAngleX_;
		StartingAngleY = StartingAngleY_;
		StartingAngleZ = StartingAngleZ_;
		LaunchForce = LaunchForce_;
		Arc = Arc_;
	}
	/// <summary>
	/// Removes only this component, not the player, on a contact whose normal points up. Only
	/// contacts whose other collider sits on the hit object itself count.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
	    for(int i = 0; i < collision.contacts.Length; ++i)
	    {
    		if(collision.contacts[i].otherCollider.gameObject == collision.gameObject )
    		{
  			    if(collision.contacts[i].normal.y > 0  && CanBeDestroyed)
  			      Destroy(this);
    		}
		}
	}
}
