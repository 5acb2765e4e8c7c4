/*
 * Plays a particle effect owned by Player and destroys it once the particles stop. Anything on
 * layers 25–28 leaving its trigger takes 50 damage. If that damage kills someone other than
 * Player, a shoutout plays and Player cashes in points.
 */
using UnityEngine;

public class ThunderDomeSupport : MonoBehaviour{
    public GameObject Player;
	void Start () {}

	void Update () {
        if (!gameObject.GetComponent<ParticleSystem>().IsAlive())
        {
            Destroy(gameObject);
        }
	}
	void OnTriggerExit(Collider other){
		if (other == null) {
			return;
				}
				//Dont do things when no game object
		if (other.gameObject == null) {
			return;
				}
		// The layer is read from the attached rigidbody's object, so a child collider counts for
		// the body it belongs to.
		if (other.attachedRigidbody.gameObject.layer == 25 || other.attachedRigidbody.gameObject.layer == 26 || other.attachedRigidbody.gameObject.layer == 27 || other.attachedRigidbody.gameObject.layer == 28){
			HealthManager healthManager = other.attachedRigidbody.gameObject.GetComponent<HealthManager>();
	        // if healthmanager is null, stop now
			if (healthManager == null) {
				return;
			}
			bool playerdied = healthManager.TakeDamage(50f);
			// Player must be set, since both the self-kill check and the points award use it.
			if (playerdied && other.attachedRigidbody.gameObject != Player)
			{
				// Play point shoutout
                // Gets the object with the sound manager
                GameObject.Find("VOManager").GetComponent<SoundManager>().ScrapShoutout(Player.GetComponent<PlayerNumber>().PlayerNum, other.attachedRigidbody.gameObject.GetComponent<PlayerNumber>().PlayerNum);
						
					Player.GetComponent<PointsAggregator>().CashInPoints(other.gameObject);
			}
		}
		
	}
}
