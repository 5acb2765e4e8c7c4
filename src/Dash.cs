/*
 * Gives a player a short directional dash as an ability whose cooldown is shown through
 * WeaponManager. UseAbility starts a dash: it plays a sound, spawns particles chosen from the
 * stick direction, and sets Timer to zero. Each Update during a dash pushes the body for the first
 * 0.3 seconds and removes the particles after 0.5 seconds. The dash ends once Timer passes
 * CooldownTime. Timer is written to WeaponManager every frame, so the display climbs from 0 to 3
 * after use and rests at 3 when ready.
 */
using UnityEngine;

public class Dash : MonoBehaviour
{
	float CooldownTime = 3.0f;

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

	private WeaponManager WM;
	private bool FirstUpdate = true;
	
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
		
		WM = gameObject.GetComponent<WeaponManager>();
		// Starting at CooldownTime marks the ability as ready before any dash.
		Timer = CooldownTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(FirstUpdate)
		{
			FirstUpdate = false;
			WM.MaxAbilityTime = CooldownTime;
		}
		if(UsingAbility)
		{
			Timer += Time.deltaTime;
			
			string Hstr = "Horizontal" + gameObject.GetComponent<PlayerNumber>().PlayerNum;
			string Vstr = "Vertical" + gameObject.GetComponent<PlayerNumber>().PlayerNum;

			
			Xdir = Input.GetAxis(Hstr);
			Zdir = Input.GetAxis(Vstr);
			XdirV = Mathf.Abs(Input.GetAxis(Hstr));
			ZdirV = Mathf.Abs(Input.GetAxis(Vstr));

			// The stick snaps to one local axis: the larger of the absolute horizontal and
			// vertical values wins, and a tie (including no input) goes forward. For example,
			// H=0.4 and V=-0.7 gives (0,0,-1).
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
				// The push scales with frame time. At 60 fps each frame adds about 83 to velocity,
				// roughly 1500 over the 0.3 seconds.
				gameObject.rigidbody.velocity += Vel*Time.deltaTime*5000.0f;
			}

			if(Timer > 0.5)
			{
				Destroy(DashParticles);
			}
			
			// Clamping Timer to CooldownTime keeps the reported ability time at its maximum while
			// idle.
			if(Timer > CooldownTime)
			{
				UsingAbility = false;
				Timer = CooldownTime;
				Destroy(DashParticles);
			}
		}

		WM.CurAbilityTime = Timer;
	}
	
	void UseAbility ()
	{
		// Calls during a dash or its cooldown do nothing, since UsingAbility stays true until the
		// cooldown ends.
		if(!UsingAbility)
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
						// A backward dash places the particles at the player, not 3 units ahead.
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
				Timer = 0.0f;
				// The particles follow the player as a child of child index 2, so the player needs
				// at least three children.
				DashParticles.transform.parent = (transform.GetChild(2));
		}
	}
}
