using UnityEngine;

public class RotateParticles : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 300 degrees per second around the local y axis, independent of frame rate.
		transform.Rotate( 0.0f, 300.0f * Time.deltaTime , 0.0f );
	}
}
