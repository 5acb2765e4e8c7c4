using UnityEngine;

public class DefensiveSmoke : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnCollisionEnter(Collision col)
	{
		// Any object with a BaseBullet, including this player's own shots, spawns smoke where the
		// player stands.
		if (col.gameObject.GetComponent<BaseBullet>() != null)
		{
		    GameObject newSmoke = Resources.Load<GameObject>("Smoke");
			Instantiate(newSmoke, transform.position, Quaternion.identity);
		}
			
	}
}
