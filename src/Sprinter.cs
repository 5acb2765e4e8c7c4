/*
 * While moving, raises ground speed and max speed by 2 per second each, stopping once either
 * reaches 101. SetNotMoving(true) snaps them back to 10 and 30.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class Sprinter : MonoBehaviour
{
	bool NotMoving=false;
	float ogGround=10f;
	float ogMax=30f;	
	float MaxGround=101;
	float MaxMax=101;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!NotMoving)
		{
		
			// Starting from 10 and 30, five seconds of movement gives 20 and 40.
			if (gameObject.GetComponent<CustomCharacterController>().Move.GroundMoveSpeed <MaxGround && gameObject.GetComponent<CustomCharacterController>().Move.MaxSpeed <MaxMax)
			{
			gameObject.GetComponent<CustomCharacterController>().Move.GroundMoveSpeed+=2.0f*Time.deltaTime;
			gameObject.GetComponent<CustomCharacterController>().Move.MaxSpeed+=2.0f*Time.deltaTime;
			}
		}
		else
		{
			gameObject.GetComponent<CustomCharacterController>().Move.GroundMoveSpeed=ogGround;
			gameObject.GetComponent<CustomCharacterController>().Move.MaxSpeed=ogMax;
		}
	}
	
	public void SetNotMoving(bool notmoving)
	{
		NotMoving=notmoving;
	}
}
