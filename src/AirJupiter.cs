using UnityEngine;

public class AirJupiter : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Multiplied once, so the default jump becomes 1.5 times as high in launch speed.
		gameObject.GetComponent<CustomCharacterController>().Jump.JumpVelocity *= 1.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Any remaining jump is spent at once, one per frame, until none are left.
		if(gameObject.GetComponent<CustomCharacterController>().Jump.NumberOfJumps > 0)
		{
			gameObject.GetComponent<CustomCharacterController>().InstantJump();
			gameObject.GetComponent<CustomCharacterController>().Jump.NumberOfJumps--;
		}
	}
}
