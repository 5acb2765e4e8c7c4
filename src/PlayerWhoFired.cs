using UnityEngine;

/// <summary>
/// Holds the shooter of a projectile. Someone else must assign Player, because this class never
/// sets it.
/// </summary>
public class PlayerWhoFired : MonoBehaviour {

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
