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
		// Only adds damage over time when none is present, so overlapping hazards do not stack.
		if (other.GetComponent <PlayerReferenceForColliders> () && !other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ())
		{
			other.GetComponent <PlayerReferenceForColliders> ().Player.AddComponent ("SpikeDamageDOT");
			other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ().InstaKillObj = InstaKillObj;
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent <PlayerReferenceForColliders> () && other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ())
		{
			// Leaving any hazard removes the effect even if the player is still inside another.
			Destroy (other.GetComponent <PlayerReferenceForColliders> ().Player.GetComponent <SpikeDamageDOT> ());
		}
	}
}
