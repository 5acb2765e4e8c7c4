/*
 * When a bullet tagged Bullet1–4 hits, moves that bullet's owner to a random spot (x and z in
 * 500–600, y in 0–10). Further hits are then ignored for ShieldTimer seconds.
 */
using UnityEngine;

public class TeleportShield : MonoBehaviour
{
	float CurrentTimer;
	public float ShieldTimer =5.0f;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		CurrentTimer-=Time.deltaTime;
	}
	
	void OnCollisionEnter(Collision col)
	{
		if (CurrentTimer <= 0)
		{
			if ( col.gameObject.tag == "Bullet1" ||  col.gameObject.tag== "Bullet2" ||  col.gameObject.tag== "Bullet3" ||  col.gameObject.tag== "Bullet4")
			{
				CurrentTimer = ShieldTimer;
				col.gameObject.GetComponent<BaseBullet>().Owner.transform.position = new Vector3(Random.value*100+500, Random.value*10, Random.value*100+500);
			}
		}
	}
}
