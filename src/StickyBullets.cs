/*
 * Handles a sticky bullet's hits. Hitting an object on layers 25 to 28 gives it a StickyScript,
 * and hitting layer 10 lays a puddle at the bullet's position. Puddles are tracked per player in
 * static lists shared by every bullet, capped at MaxPoolCount. Past the cap, the oldest puddle is
 * moved and reset instead of a new one being made. The static RemoveP1Pool to RemoveP4Pool let
 * other code drop a puddle from its owner's list.
 */
using UnityEngine;
using System.Collections.Generic;

[DisallowMultipleComponent]
public class StickyBullets : MonoBehaviour {

	GameObject StickyPool;
	static int MaxPoolCount = 10;
	/// <summary>
	/// PoolCount[i] is kept in step with Pools[i].Count for player i+1.
	/// </summary>
	static int[] PoolCount = new int[4];
	static List<GameObject>[] Pools = new[] { new List<GameObject>(), new List<GameObject>(), new List<GameObject>(), new List<GameObject>() };
	int PNum; //Controller Number
	bool GameRunning = true;
	
	// Use this for initialization
	void Start () {
		StickyPool = Resources.Load<GameObject> ("StickyPool");

        PNum = gameObject.GetComponent<BaseBullet>().Owner.GetComponent<PlayerNumber>().PlayerNum;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		//Ignore ourselves
		if (other.gameObject.layer == gameObject.GetComponent<BaseBullet>().Owner.layer) return;

        if (other.gameObject.layer == 25 || other.gameObject.layer == 26 || other.gameObject.layer == 27 || other.gameObject.layer == 28) {
			if (other.gameObject.GetComponent<StickyScript>() == null)
			{
				other.gameObject.AddComponent<StickyScript>();
			}
		} else if (other.gameObject.layer == 10) {
			CreateStickyPool();
		}
	}
	void OnApplicationQuit()
	{
		GameRunning = false;
	}

	public static void RemoveP1Pool(GameObject pool)
	{
		RemovePool(1, pool);
	}

	public static void RemoveP2Pool(GameObject pool)
	{
		RemovePool(2, pool);
	}

	public static void RemoveP3Pool(GameObject pool)
	{
		RemovePool(3, pool);
	}

	public static void RemoveP4Pool(GameObject pool)
	{
		RemovePool(4, pool);
	}
	
	/// <summary>
	/// Finds pool by a linear search and removes it, decrementing the count. cont runs from 1 to 4,
	/// and pool is expected to be in that list.
	/// </summary>
	static void RemovePool(int cont, GameObject pool)
	{
		int i = 0;
		for(; i < Pools[cont-1].Count; i++)
		{
			if(Pools[cont-1][i] == pool)
				break;
		}
		
		Pools[cont-1].RemoveAt(i);
		
		PoolCount[cont-1]--;
	}

	void CreateStickyPool()
	{
		// A PNum outside 1 to 4 lays no puddle.
		if(PNum >= 1 && PNum <= 4)
		{
			// The lists outlive a scene load, which destroys their puddles without removing them.
			PoolCount[PNum-1] -= Pools[PNum-1].RemoveAll(p => p == null);
			// Example: with 10 puddles listed and 2 of them destroyed, RemoveAll returns 2, the
			// count drops to 8, and a new puddle is created.
			if(PoolCount[PNum-1] < MaxPoolCount)
			{
				GameObject NewPool = Instantiate(StickyPool, gameObject.transform.position, StickyPool.transform.rotation) as GameObject;
				NewPool.GetComponent<StickyScript>().PNumOfOwner = PNum;
				
				PoolCount[PNum-1]++;
				
				NewPool.name = "Player" + PNum + "StickyPool";
				
				Pools[PNum-1].Add(NewPool);
			}else
			{
				// The oldest puddle sits at index 0. It is reused and moved to the back, so the
				// list stays ordered oldest first.
				GameObject Temp = Pools[PNum-1][0];
				Pools[PNum-1].RemoveAt(0);
				
				Temp.transform.position = gameObject.transform.position;
				Temp.transform.rotation = StickyPool.transform.rotation;
				Temp.GetComponent<StickyScript>().ResetPool();
				
				Pools[PNum-1].Add(Temp);
			}
		}
	}
	
	void OnDestroy()
	{
		if(GameRunning)
		{
		}
	}
}
