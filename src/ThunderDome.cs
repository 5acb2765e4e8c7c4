/*
 * Gives a player a dome ability on a 15-second cooldown. Update refills Timer by frame time up to
 * CoolDownMax and reports it to the WeaponManager. UseAbility spawns a dome only when the timer is
 * full and no earlier dome still exists.
 */
using UnityEngine;

public class ThunderDome : MonoBehaviour {
    GameObject thunderDome;
	GameObject Dome;
	float Timer = 15.0f;
	float CoolDownMax = 15.0f;
	WeaponManager WM;
	bool FirstUpdate = true;
	
	// Use this for initialization
	void Start ()
	{
		Dome = Resources.Load<GameObject>("ThunderDome");
		WM = gameObject.GetComponent<WeaponManager>();
	}
	
	// Update is called once per frame
	void Update () {
		//Set the ability time once up here
		if(FirstUpdate)
		{
			FirstUpdate = false;
			WM.MaxAbilityTime = CoolDownMax;
		}
		
		
		if(Timer < CoolDownMax)
			Timer += Time.deltaTime;
		else
			Timer = CoolDownMax;
		
		WM.CurAbilityTime = Timer;
	}
	
	void OnCollisionEnter(Collision collisionInfo)
	{
	}
	
	//Do Ability
	void UseAbility(){
        if (Timer >= CoolDownMax)
        {
            if (thunderDome == null) {
                // Timer starts full, so the first use is immediate.
                Timer = 0;
                thunderDome = Instantiate(Dome, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
                thunderDome.GetComponent<ThunderDomeSupport>().Player = gameObject;
            }
        }
	}
}
