/*
 * Pushes enemy bullets back when they are inside a cone in front of the player. Each frame it
 * picks the three bullet tags that are not this player's own, using PlayerNumber, and finds every
 * object carrying them. Each bullet within FanDistance and within FanAngle degrees of the camera's
 * forward direction gets FanForce applied against its own facing.
 */
using UnityEngine;

public class OscelatingFan : MonoBehaviour
{
	public float FanDistance; 
	public float FanAngle;
	public float FanForce;

	
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		GameObject[] BList1;
		GameObject[] BList2;
		GameObject[] BList3;
		int PlayerNum = gameObject.GetComponent<PlayerNumber>().PlayerNum;
		// Player N skips tag BulletN; for example, player 3 gathers Bullet1, Bullet2 and Bullet4.
		// Any number outside 1–4 uses player 1's set.
		if (PlayerNum==1)
		{
			BList1 = GameObject.FindGameObjectsWithTag("Bullet2");
			BList2 = GameObject.FindGameObjectsWithTag("Bullet3");
			BList3 = GameObject.FindGameObjectsWithTag("Bullet4");
		}
		else if (PlayerNum==2 )
		{
			BList1 = GameObject.FindGameObjectsWithTag("Bullet1");
			BList2 = GameObject.FindGameObjectsWithTag("Bullet3");
			BList3 = GameObject.FindGameObjectsWithTag("Bullet4");
		}
		else if (PlayerNum==3 )
		{
			BList1 = GameObject.FindGameObjectsWithTag("Bullet1");
			BList2 = GameObject.FindGameObjectsWithTag("Bullet2");
			BList3 = GameObject.FindGameObjectsWithTag("Bullet4");
		}
		else if (PlayerNum==4 )
		{
			BList1 = GameObject.FindGameObjectsWithTag("Bullet1");
			BList2 = GameObject.FindGameObjectsWithTag("Bullet3");
			BList3 = GameObject.FindGameObjectsWithTag("Bullet2");
		}
		else
		{
			BList1 = GameObject.FindGameObjectsWithTag("Bullet2");
			BList2 = GameObject.FindGameObjectsWithTag("Bullet3");
			BList3 = GameObject.FindGameObjectsWithTag("Bullet4");
		}
		
		// The three loops are identical apart from the list they walk.
		foreach (GameObject bullet in BList1)
		{
			float Dist= Vector3.Distance (bullet.transform.position, gameObject.transform.position);
			// Distance is measured from the player, while the angle is measured against the
			// camera's forward. A bullet 8 units away at 20 degrees qualifies when FanDistance is
			// 10 and FanAngle is 30.
			if ( Dist<= FanDistance)
			{
				Vector3 vectorToTarget = bullet.transform.position - gameObject.transform.position;
				Vector3 playerFwd = gameObject.GetComponent<WeaponManager>().Data.PlayerCamera.transform.forward;
				float angleToTarget = Vector3.Angle(vectorToTarget, playerFwd);
				
				if( angleToTarget <= FanAngle )
				{
					// The force points along -bullet.forward, so it opposes the bullet's own
					// heading whichever way the player faces. It is reapplied every frame the
					// bullet stays in the cone.
					bullet.rigidbody.AddForce(-bullet.transform.forward*FanForce);
				}
			}
		}
		
		foreach (GameObject bullet in BList2)
		{
			float Dist= Vector3.Distance (bullet.transform.position, gameObject.transform.position);
			if ( Dist<= FanDistance)
			{
				Vector3 vectorToTarget = bullet.transform.position - gameObject.transform.position;
				Vector3 playerFwd = gameObject.GetComponent<WeaponManager>().Data.PlayerCamera.transform.forward;
				float angleToTarget = Vector3.Angle(vectorToTarget, playerFwd);
				
				if( angleToTarget <= FanAngle )
				{
					bullet.rigidbody.AddForce(-bullet.transform.forward*FanForce);
				}
			}
		}
		
		foreach (GameObject bullet in BList3)
		{
			float Dist= Vector3.Distance (bullet.transform.position, gameObject.transform.position);
			if ( Dist<= FanDistance)
			{
				Vector3 vectorToTarget = bullet.transform.position - gameObject.transform.position;
				Vector3 playerFwd = gameObject.GetComponent<WeaponManager>().Data.PlayerCamera.transform.forward;
				float angleToTarget = Vector3.Angle(vectorToTarget, playerFwd);
				
				if( angleToTarget <= FanAngle )
				{
					bullet.rigidbody.AddForce(-bullet.transform.forward*FanForce);
				}
			}
		}
		
	}
}
