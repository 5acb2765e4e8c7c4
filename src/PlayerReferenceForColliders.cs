using UnityEngine;

/// <summary>
/// Lets a collider object point back at its owning player.
/// </summary>
public class PlayerReferenceForColliders : MonoBehaviour
{
	public GameObject Player;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
