/*
 * On hitting a Player-tagged object, deals damage equal to this body's current speed, and on a
 * kill plays a shout-out and cashes in points for the victim.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class Cleats : MonoBehaviour
{
	GameObject SFXManager;
	// Use this for initialization
	void Start ()
	{
		SFXManager = GameObject.Find("VOManager");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnCollisionEnter(Collision other){
		float vel =  gameObject.GetComponent<Rigidbody>().velocity.magnitude;
		if(other.gameObject.tag == "Player"){
			// TakeDamage returning true marks the kill; a player moving at 12 units per second
			// deals 12 damage.
			bool isDead = other.gameObject.GetComponent<HealthManager>().TakeDamage(vel);
			if(isDead)
			{
				SFXManager.GetComponent<SoundManager>().ScrapShoutout(gameObject.GetComponent<PlayerNumber>().PlayerNum, other.gameObject.GetComponent<PlayerNumber>().PlayerNum);
				gameObject.GetComponent<PointsAggregator>().CashInPoints(other.gameObject);
			}
		}
	}
}
