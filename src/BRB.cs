/*
 * Makes the object invincible once it has been reported still through SetNotMoving for InvincTimer
 * seconds. Any frame reported as moving resets the countdown and clears invincibility.
 */
using UnityEngine;

public class BRB : MonoBehaviour 
{
	bool NotMoving = false;
	Vector3 previousPosition;
	public float InvincTimer = 1.0f;
	float CurrentTimer = 1.0f;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(NotMoving)
		{
			CurrentTimer -= Time.deltaTime;
			if(CurrentTimer <= 0)
			{
				gameObject.GetComponent<HealthManager>().SetInvinc(true);
			}
		}
		else
		{
			CurrentTimer = InvincTimer;
			gameObject.GetComponent<HealthManager>().SetInvinc(false);
		}
	}
	public void SetNotMoving(bool notmoving)
	{
		NotMoving = notmoving;
	}
}
