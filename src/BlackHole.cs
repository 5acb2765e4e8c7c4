using UnityEngine;

/// <summary>
/// Left by a Black Hole bullet: pulls the other players in as BulletsHavePull does, while its
/// particles hurt them (CollisionManager). After LifeTime it goes and leaves its owner's list.
/// </summary>
public class BlackHole : MonoBehaviour
{
	public int PNumOfOwner;
	public GameObject Player;
	public GameObject OtherPlayer1;
	public GameObject OtherPlayer2;
	public GameObject OtherPlayer3;
	float MaxDistance = 50f;
	int PullingForce = 1;
	float LifeTime = 5f;
	float Timer;

	void Update ()
	{
		Timer += Time.deltaTime;
		if(Timer >= LifeTime)
			Destroy(gameObject);

		Pull(OtherPlayer1);
		Pull(OtherPlayer2);
		Pull(OtherPlayer3);
	}

	// Players whose respawn camera is playing are left alone.
	void Pull(GameObject other)
	{
		if(other && !other.GetComponent<HealthManager>().PlayingRespawnCam && Vector3.Distance(transform.position, other.transform.position) < MaxDistance)
			other.transform.position = Vector3.MoveTowards(other.transform.position, transform.position, PullingForce * Time.deltaTime);
	}

	/// <summary>
	/// Called when BlackHoleGenerator moves this, its owner's oldest, to a new spot.
	/// </summary>
	public void ResetBlackHole()
	{
		Timer = 0;
	}

	// Also on a scene load, so the owner's list never keeps a destroyed black hole.
	void OnDestroy()
	{
		if(PNumOfOwner == 1)
			BlackHoleGenerator.RemoveP1BlackHole(gameObject);
		else if(PNumOfOwner == 2)
			BlackHoleGenerator.RemoveP2BlackHole(gameObject);
		else if(PNumOfOwner == 3)
			BlackHoleGenerator.RemoveP3BlackHole(gameObject);
		else if(PNumOfOwner == 4)
			BlackHoleGenerator.RemoveP4BlackHole(gameObject);
	}
}
