/*
 * Caches the object's AudioSource in Start and plays it on request.
 */
using UnityEngine;

public class ExplosionSFXManager : MonoBehaviour
{
	AudioSource ExplosionSFX;

	void Start ()
	{
		ExplosionSFX = gameObject.GetComponent <AudioSource> ();
	}
	
	void Update ()
	{	
	}

	public void PlayExplosionSFX ()
	{
		ExplosionSFX.Play ();
	}
}
