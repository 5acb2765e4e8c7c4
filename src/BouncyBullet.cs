/*
 * Makes a bullet bounce and keep score. At start it puts the "Bouncy" physic material from
 * Resources on its collider. Each collision adds 1000 to BounceCounter, and AssignPoints hands
 * that total to the first player's PointsAggregator.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class BouncyBullet : MonoBehaviour{
    public int BounceCounter;
    public float BounceSpeed = 5.0f;
    public bool BounceOnAnything = true;
    public bool BounceOnWalls = true;
    public bool BounceOnGround = true;
    private GameObject psystem;

	void Start () {
        if (BounceOnAnything) {
            BounceOnWalls = true;
            BounceOnGround = true;
        }
		PhysicMaterial PM = (PhysicMaterial)Resources.Load("Bouncy");
        gameObject.collider.material = PM;
    }
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.layer == 10){
		    // The kick scales with frame time: at 60 fps, 300 * (1/60) adds 5 units per second
		    // upward.
		    rigidbody.velocity += new Vector3(0,300 * Time.deltaTime, 0);
        }
        BounceCounter += 1000;
    }

	void Update () {
	}
    public void AssignPoints(GameObject[] Players) {
        int points = BounceCounter;
        Players[0].GetComponent<PointsAggregator>().AddAllPoints(points,Players[1]);
    }
}
