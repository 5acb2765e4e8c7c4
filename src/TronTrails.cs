/*
 * Drops short-lived prefab copies behind the object while trailing is on, choosing the prefab from
 * its BodyType flags. Setting startTronTrails makes the next Update pick the prefab and turn
 * UpdateTronTrails on. After that, a distance check runs once more than 0.1 seconds has built up.
 */
using UnityEngine;

public class TronTrails : MonoBehaviour {
	public bool startTronTrails;
	public bool UpdateTronTrails;

	private float Timer;
	public float DestroyTrailTime = 6;
	
	Vector3 lastPosition = new Vector3(0,0,0);
	GameObject BoxToUse;
	GameObject Box1;
	GameObject Box2;
	GameObject Box3;


	void Start () {
		Box1 = Resources.Load <GameObject> ("TronTrailGameObject1");
		Box2 = Resources.Load <GameObject> ("TronTrailGameObject2");
		Box3 = Resources.Load <GameObject> ("TronTrailGameObject3");
	}

	void Update () {

		//starts the trail
		if(startTronTrails){
			startTronTrails = false;
			UpdateTronTrails = true;
			
			//gets which bot and chooses which box to use.
			if(gameObject.GetComponent <BodyType>().Big){
				BoxToUse = Box1;
			}
			else if(gameObject.GetComponent <BodyType>().Medium){
				BoxToUse = Box2;
			}
			else if(gameObject.GetComponent <BodyType>().Small){
				BoxToUse = Box3;
			}
		}

		//creates a trail
		if(UpdateTronTrails){
			Timer += Time.deltaTime;
			
			// Timer is reset to zero rather than reduced, so checks are spaced slightly over 0.1
			// seconds. lastPosition starts at the origin, so the first drop depends on distance
			// from there.
			if(Timer > 0.1f){
				Timer = 0;
				float DistanceRan = Vector3.Distance(gameObject.transform.position, lastPosition);
				if(DistanceRan > 3){
					
					//if ran far enough, will spawn a box here until it despawns.
					GameObject box = Instantiate(BoxToUse, gameObject.transform.position + new Vector3 (0, 2, 0) - (gameObject.transform.forward*5), Quaternion.identity) as GameObject;
					Destroy (box, DestroyTrailTime);
					
					lastPosition = gameObject.transform.position;
				}
			}
		}
	}
}
