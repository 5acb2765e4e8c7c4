/*
 * Counts Timer down each frame and destroys the object once it goes negative.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour
{

	public float Timer = 0.0f;



	void Start ()
	{}

	void Update ()
	{
		Timer -= Time.deltaTime;

		if (Timer<0) 
		{
			Destroy(gameObject);
		}
	}
}
