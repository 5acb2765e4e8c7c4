using UnityEngine;

// Bounces anything that enters it's collider upwards, but whoops it works for the entire game so I've
// made a 'Active' bool to turn on and off bounciness.

public class BouncyTerrain : MonoBehaviour {
	public bool Active;
	public float BounceSpeed = 10f;

	// Use this for initialization
	void Start () {}

	void OnCollisionEnter(Collision col)
	{
		if(Active) // Turn on or off the bounces entirely using the inspector.
		{
			// Only the first contact is used. col.rigidbody is null for a body without a
			// Rigidbody, and then the last line throws.
			ContactPoint cp = col.contacts[0];
			
			// Keeps the reflected horizontal motion but replaces the vertical part with a fixed
			// upward speed, so every bounce reaches the same height.
			Vector3 newVelocity = Vector3.Reflect(col.relativeVelocity, cp.normal);
			newVelocity.y = BounceSpeed;
			col.rigidbody.velocity = newVelocity;
		}
	}

	void OnCollisionStay(Collision col) {}

	// Update is called once per frame
	void Update () {}
}
