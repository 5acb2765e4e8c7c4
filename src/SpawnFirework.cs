/*
 * ParticleSpawn places three Firework resources with this transform's rotation: one at its
 * position and two offset by (30, 20, -30) and (-30, 40, 30).
 */
using UnityEngine;

public class SpawnFirework : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}

	public void ParticleSpawn()
	{
		Instantiate(Resources.Load<GameObject>("Firework"), transform.position, transform.rotation);
		Instantiate(Resources.Load<GameObject>("Firework"), transform.position + new Vector3(30, 20, -30), transform.rotation);
		Instantiate(Resources.Load<GameObject>("Firework"), transform.position + new Vector3(-30, 40, 30), transform.rotation);
	}
}
