using UnityEngine;

public class FireTrails : MonoBehaviour
{
	Vector3 lastPosition = new Vector3(0,0,0);
	public bool startFireTrails;
	public bool UpdateFireTrails;
	float Timer;
	public float DestroyTrailTime = 6;
	
	/// <summary>
	/// The box prefab is loaded once, in Start, and used for every trail segment.
	/// </summary>
	GameObject Box;
		
		
	// Use this for initialization
	void Start ()
	{
		Box = Resources.Load<GameObject>("InvisBoxGameObject");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// One TrailRenderer is added for each time startFireTrails is set; after that only the box
		// drops run.
		if (startFireTrails)
		{
			TrailRenderer tr = gameObject.AddComponent<TrailRenderer>();
			tr.time = DestroyTrailTime;
			startFireTrails = false;
			UpdateFireTrails = true;
		}
		if (UpdateFireTrails)
		{
			Timer +=Time.deltaTime;
			// Checked every 0.1 s; a box is dropped 2 units behind only once the player is more
			// than 1 unit from the last drop, and it lives as long as the trail.
			if (Timer>.1f)
			{
				Timer =0;
				float distance = Vector3.Distance(gameObject.transform.position, lastPosition);
				if (distance >1)
				{
					GameObject Trail = (GameObject)Instantiate(Box, gameObject.transform.position-gameObject.transform.forward*2, Quaternion.identity);
					 Destroy (Trail, DestroyTrailTime);
					lastPosition = gameObject.transform.position;
				}
			}
			
		}
	}
}
