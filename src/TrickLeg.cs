/*
 * Gives a player a chance to dodge bullet hits. On a collision with a bullet tagged Bullet1–4, a
 * lucky roll passes the bullet's damage, negated, to TakeDamage, adds TempInvinc, and starts a
 * dash. The dash moves like Dash: the body is pushed for 0.3 seconds along the stick's dominant
 * local axis, and the particles go after 0.5 seconds. No new dash starts until 3 seconds have
 * passed.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class TrickLeg : MonoBehaviour
{
	float Timer;
	int counter;
	float Xdir;
	float Zdir;
	float XdirV;
	float ZdirV;
	Vector3 Vel;
	GameObject DashParticles;
	
	bool UsingAbility;
	GameObject ListenerObj;
    AudioClip DashClip;
	// Use this for initialization
	void Start ()
	{
		ListenerObj = GameObject.Find("Main Camera");
		DashClip = Resources.Load("DashSound") as AudioClip;
		Timer = 0.0f;
		Xdir = 0.0f;
		Zdir = 0.0f;
		XdirV = 0.0f;
		ZdirV = 0.0f;

		Vel = new Vector3();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(UsingAbility)
		{
			Timer += Time.deltaTime;
			
			string Hstr = "Horizontal" + gameObject.GetComponent<PlayerNumber>().PlayerNum;
			string Vstr = "Vertical" + gameObject.GetComponent<PlayerNumber>().PlayerNum;

			
			Xdir = Input.GetAxis(Hstr);
			Zdir = Input.GetAxis(Vstr);
			XdirV = Mathf.Abs(Input.GetAxis(Hstr));
			ZdirV = Mathf.Abs(Input.GetAxis(Vstr));

			// Same axis snapping as in Dash: the larger absolute axis wins, and a tie goes
			// forward.
			if(ZdirV == XdirV){
				Vel = new Vector3(0.0f, 0.0f, 1.0f);
			}else if(ZdirV > XdirV)
			{
				if(Zdir > 0.0f)
				{
					Vel = new Vector3(0.0f, 0.0f, 1.0f);
				}else{
					Vel = new Vector3(0.0f,0.0f,-1.0f);
				}
			}else{
				if(Xdir > 0.0f)
				{
					Vel = new Vector3(1.0f, 0.0f, 0.0f);
				}else{
					Vel = new Vector3(-1.0f, 0.0f, 0.0f);
				}
			}

			if(Timer < 0.3)
			{
				Quaternion CurDir = gameObject.transform.rotation;
				Vel = CurDir*Vel;
				gameObject.rigidbody.velocity += Vel*Time.deltaTime*5000.0f;
			}

			if(Timer > 0.5)
			{
				Destroy(DashParticles);
			}
			
			// Timer returns to 0 when the dash ends, and Trick does not reset it, so each dash
			// starts timing from 0.
			if(Timer > 3.0f)
			{
				UsingAbility = false;
				Timer = 0.0f;
				Destroy(DashParticles);
			}
		}
	}
	
	void OnCollisionEnter(Collision other){
		// Integer Random.Range excludes its upper bound, so the roll is 1–99. Twenty of those
		// values (8, 9, 18, 19 … 98, 99) have a remainder above 7, about a 20% chance.
		int random =Random.Range(1,100);
		int mod =random %10;
		// The roll happens on every collision, but only bullet tags use it.
		if ( other.gameObject.tag == "Bullet1" ||  other.gameObject.tag== "Bullet2" ||  other.gameObject.tag== "Bullet3" ||  other.gameObject.tag== "Bullet4")
		{
			if (mod >7)
			{
				gameObject.GetComponent<HealthManager>().TakeDamage(-other.gameObject.GetComponent<BaseBullet>().Stats.Damage);
				// The negated damage and TempInvinc are applied on every lucky roll, even while a
				// dash is running, in which case Trick does nothing.
				gameObject.AddComponent<TempInvinc>();
				Trick ();
			}
		}
	}
	
	void Trick ()
	{
		if ( !UsingAbility )
		{
			
			ListenerObj.audio.PlayOneShot(DashClip);
			
				string Hstr = "Horizontal" + gameObject.GetComponent<PlayerNumber>().PlayerNum;
				string Vstr = "Vertical" + gameObject.GetComponent<PlayerNumber>().PlayerNum;

				
				Xdir = Input.GetAxis(Hstr);
				Zdir = Input.GetAxis(Vstr);
				XdirV = Mathf.Abs(Input.GetAxis(Hstr));
				ZdirV = Mathf.Abs(Input.GetAxis(Vstr));
				
				
				if(ZdirV == XdirV){
					DashParticles = Instantiate(Resources.Load("DashParticlesObj"), (transform.position+new Vector3(0, 1.0f, 0) + transform.forward*3.0f), transform.rotation) as GameObject;
				}else if(ZdirV > XdirV)
				{
					if(Zdir > 0.0f)
					{
						DashParticles = Instantiate(Resources.Load("DashParticlesObj"), (transform.position+new Vector3(0, 1.0f, 0) + transform.forward*3.0f), transform.rotation) as GameObject;
					}else{
						DashParticles = Instantiate(Resources.Load("DashParticlesObj"), (transform.position+new Vector3(0, 1.0f, 0)), transform.rotation) as GameObject;
					}
				}else{
					if(Xdir > 0.0f)
					{
						DashParticles = Instantiate(Resources.Load("DashParticlesObjRight"), (transform.position+new Vector3(0, 1.0f, 0) + transform.forward*3.0f), transform.rotation) as GameObject;
					}else{
						DashParticles = Instantiate(Resources.Load("DashParticlesObjLeft"), (transform.position+new Vector3(0, 1.0f, 0) + transform.forward*3.0f), transform.rotation) as GameObject;
					}
				}
				
				
				UsingAbility = true;
				// The particles follow the player as a child of child index 2.
				DashParticles.transform.parent = (transform.GetChild(2));
		}
	}
}
