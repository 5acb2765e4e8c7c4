/*
 * While the object is not reported still through SetNotMoving, spawns the Shockwave resource at
 * the object every ShockWaveTimer seconds. Time spent still pauses the count without resetting it.
 */
using UnityEngine;

public class BigFoot : MonoBehaviour 
{
	bool NotMoving = false;
	float CurrentTimer;
	float ShockWaveTimer = 3.0f;
	GameObject Wave;
	BaseBullet Bullet;
	// Use this for initialization
	void Start () 
	{
		Wave = Resources.Load<GameObject>("Shockwave");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!NotMoving)
		{
			CurrentTimer += Time.deltaTime;
			if(CurrentTimer >= ShockWaveTimer)
			{
				ShockWave();
				CurrentTimer = 0;
			}
		}
	}
	public void SetNotMoving(bool notmoving)
	{
		NotMoving = notmoving;
	}
	public void ShockWave()
	{
		GameObject MoveWave = Instantiate(Wave, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
		WeaponManager WM = gameObject.GetComponent<WeaponManager>();
		for(int i = 0; i < WM.Data.Colliders.Length; i++)
		{
			// Keeps the wave from hitting the colliders that WeaponManager lists for this player.
			Physics.IgnoreCollision(MoveWave.collider, WM.Data.Colliders[i]);
		}
	}
}
