/*
 * Gives the player a cooldown ability that fires a ring of bullets around it. UseAbility is
 * reached by name through the SendMessage in WeaponManager.UseSpecialAbility. It fires only when
 * CurrentTimer has refilled to AbilityTimer, then resets the timer to 0. Update refills the timer
 * and copies it and its maximum into WeaponManager, where the cooldown can be read.
 */
using UnityEngine;

public class AreaBlast : MonoBehaviour 
{
	private int numberOfBullets = 16;
	WeaponManager WM;
	float AbilityTimer = 7.0f;
	/// <summary>
	/// Starts full, so the ability is ready at once.
	/// </summary>
	float CurrentTimer = 7.0f;
	bool FirstUpdate = true;
	// Use this for initialization
	void Start () 
	{
		WM = gameObject.GetComponent<WeaponManager>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(FirstUpdate)
		{
			FirstUpdate = false;
			WM.MaxAbilityTime = AbilityTimer;
		}
		if(CurrentTimer < AbilityTimer)
		{
			CurrentTimer += Time.deltaTime;
		}
		else
		{
			CurrentTimer = AbilityTimer;
		}
		WM.CurAbilityTime = CurrentTimer;
	}

	void UseAbility()
	{
		//Send a lot of bullets all over the place. it's an OP ability
		if(CurrentTimer < AbilityTimer)
		{
			return;
		}
		CurrentTimer = 0;
		 Quaternion Rot = gameObject.GetComponent<Transform>().rotation;
			for(int i = 0; i < numberOfBullets; i++)
			{
				Fire(Rot, i);
			}
		
		return;
	}

	void Fire(Quaternion rotation, int bulletNum)
	{
		// Clones WeaponManager's current template bullet rather than the blank one, raised 1 unit
		// and put on this player's bullet layer.
		GameObject BulletRef = Instantiate(gameObject.GetComponent<WeaponManager>().BulletData.Bullet,
		                                   gameObject.GetComponent<Transform>().position,
		                                   rotation) as GameObject;
		BaseBullet BB = BulletRef.GetComponent<BaseBullet>();
		BulletRef.layer = LayerMask.NameToLayer("Bullet" + gameObject.GetComponent<PlayerNumber>().PlayerNum);
		BulletRef.transform.position += new Vector3(0.0f, 1.0f, 0.0f);
		BB.WM = gameObject.GetComponent<WeaponManager>();

		for(int i = 0; i < BB.WM.Data.Colliders.Length; i++)
		{
			if(BB.WM.Data.Colliders[i].gameObject.activeInHierarchy)
			{
				Physics.IgnoreCollision(BulletRef.collider, BB.WM.Data.Colliders[i]);
			}
		}
		BB.Owner = gameObject;

		//Give bullet necessary items/information
		BB.ActivateBullet();
		// Integer arithmetic truncates the angle: bullet 1 turns 360/16 = 22 degrees, and bullet 3
		// turns 1080/16 = 67.
		BulletRef.transform.Rotate(new Vector3(0, bulletNum * 360 / numberOfBullets, 0));
	}
}
