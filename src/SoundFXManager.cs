using UnityEngine;

/// <summary>
/// Holds one shared source and clips that other scripts play through it.
/// </summary>
public class SoundFXManager : MonoBehaviour
{
	
	public AudioSource Source;
	
	// Jump Audio Clip
	public AudioClip Jump1;
	public AudioClip Jump2;
	
	// Weapon Audio Clips
	public AudioClip Reload;
	public AudioClip BurnOut;
	public AudioClip ShootWhenBurnt;
	public AudioClip Shoot1;
	public AudioClip Shoot2;
	
	// Damage Audio Clips
	public AudioClip Ouch1;
	public AudioClip Ouch2;
	public AudioClip Ouch3;
	
	public AudioClip BurnFromFire;
	
	// For Death
	public AudioClip DeathSound;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{}
}
