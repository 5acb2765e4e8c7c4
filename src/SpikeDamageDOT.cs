using UnityEngine;

public class SpikeDamageDOT : MonoBehaviour
{
	private float DOTStrength;
	public string InstaKillObj;
	// How many hazards the player is in; the effect goes when the last is left.
	public int Hazards;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Because we need to trigger events for a potential kill...
		gameObject.GetComponent<HealthManager>().TakeDamage( 0.0000001f );
	}
	
	void OnCollisionStay( Collision collision )
	{
		// Need to kill all non-server characters...
		if( collision.gameObject.name == InstaKillObj )
		{
			// 10000 is far above normal health, so one hit kills; the script then removes itself
			// so it cannot fire twice.
			gameObject.GetComponent<HealthManager>().TakeDamage( 10000f );
			Destroy( this );
		}
	}
}
