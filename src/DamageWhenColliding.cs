using UnityEngine;

public class DamageWhenColliding : MonoBehaviour
{
	public string InstaKillObj;


	void Start ()
	{
	}
	
	void Update ()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		// Only adds damage over time when none is present, so overlapping hazards do not stack;
		// the effect counts the hazards the player is in.
		if (other.GetComponent <PlayerReferenceForColliders> () && !other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ())
		{
			other.GetComponent <PlayerReferenceForColliders> ().Player.AddComponent ("SpikeDamageDOT");
			other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ().InstaKillObj = InstaKillObj;
		}
		if (other.GetComponent <PlayerReferenceForColliders> ())
			other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ().Hazards++;
	}
	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent <PlayerReferenceForColliders> () && other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ())
		{
			// Leaving the last hazard the player is in removes the effect.
			if (--other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ().Hazards == 0)
				Destroy (other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ());
		}
	}
}
