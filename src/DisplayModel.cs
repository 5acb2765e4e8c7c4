/*
 * Spawns a copy of PartResource at this object's position and spins it about Y at a random
 * per-instance speed.
 */
using UnityEngine;

public class DisplayModel : MonoBehaviour {
	public GameObject PartResource;
	GameObject PartMade;
	float RandSpeed;

	// Use this for initialization
	void Start () {
		PartMade = Instantiate(PartResource) as GameObject;
		PartMade.transform.position = transform.position;
		Quaternion BetterRotation = PartMade.transform.localRotation;
		BetterRotation.y = 180;
		PartMade.transform.localRotation = BetterRotation;
		RandSpeed = Random.Range(.8f,1.1f);
	}
	
	// Update is called once per frame
	void Update () {
		// Not scaled by deltaTime, so the speed is 0.8 to 1.1 degrees per frame.
		PartMade.transform.Rotate(new Vector3(0,RandSpeed,0));
	}
}
