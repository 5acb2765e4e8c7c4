using UnityEngine;

/// <summary>
/// Only holds a player's number for other scripts.
/// </summary>
public class PlayerNumber : MonoBehaviour
{
	public int PlayerNum;
		
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
}
