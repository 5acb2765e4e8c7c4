/*
 * When the object carrying this component is destroyed during play, it places a black hole at its
 * position for the player who owns the bullet. Each player number from 1 to 4 has its own static
 * counter and list, shared by every generator. Up to three black holes per player are created;
 * after that, the oldest one is reset and moved instead. The static remove methods take a given
 * black hole out of a list and free its slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlackHoleGenerator : MonoBehaviour {
	private GameObject bh;
	public GameObject OtherPlayer1;
	public GameObject OtherPlayer2;
	public GameObject OtherPlayer3;
	public GameObject Player;
	private bool GameRunning = true;
	private int PNum;

	/// <summary>
	/// Per-player cap; with three already made, the next destruction recycles the oldest instead of
	/// creating a fourth.
	/// </summary>
	private static int MaxBlackHoles = 3;
	public static int P1BHMade = 0;
	/// <summary>
	/// Static, so shared by all generators in the scene; kept in creation or reuse order, with the
	/// oldest at index 0.
	/// </summary>
	public static List<GameObject> P1BHList = new List<GameObject> ();
	public static int P2BHMade = 0;
	public static List<GameObject> P2BHList = new List<GameObject> ();
	public static int P3BHMade = 0;
	public static List<GameObject> P3BHList = new List<GameObject> ();
	public static int P4BHMade = 0;
	public static List<GameObject> P4BHList = new List<GameObject> ();

	void Start()
	{
		bh = Resources.Load<GameObject> ("BlackHoleObject");
		// Reads the player number from the owner of the BaseBullet on this same object, so both
		// components must be present when Start runs.
		PNum = gameObject.GetComponent<BaseBullet> ().Owner.GetComponent<PlayerNumber> ().PlayerNum;
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnApplicationQuit()
	{
		// Stops OnDestroy from spawning new objects while the application is shutting down.
		GameRunning = false;
	}
	GameObject MakeNewBlackHole()
	{
		var blackhole = Instantiate (bh, gameObject.transform.position, Quaternion.identity) as GameObject;
		BlackHole BH = blackhole.GetComponent<BlackHole> ();
		BH.PNumOfOwner = PNum;
		BH.Player = this.Player;
		BH.OtherPlayer1 = this.OtherPlayer1;
		// Extra players are copied only when assigned, so the prefab's own values stay otherwise.
		if (OtherPlayer2)
		{
			BH.OtherPlayer2 = this.OtherPlayer2;
		}
		if (OtherPlayer3)
		{
			BH.OtherPlayer3 = this.OtherPlayer3;
		}
		return blackhole;
	}
	void OnDestroy()
	{
		// Also skips spawning while switching to the win screen or returning to Build-a-Bot, when
		// objects are destroyed by the scene change.
		if(GameRunning && !RoundTimer.SwitchingToWinScreen && !PauseManager.ReturningToBuildABot)
		{
			if (PNum == 1)
			{
				// Example: with P1BHMade at 2, a third is created and the count becomes 3; the
				// next destruction takes the else branch.
				if(P1BHMade<MaxBlackHoles)
				{
					var blackhole = MakeNewBlackHole();
					blackhole.name = "Player1BlackHole";
					P1BHMade += 1;
					P1BHList.Add (blackhole);
				}
				else
				{
					// Takes the oldest from the front, resets and moves it, then appends it so the
					// list stays ordered from oldest to newest.
					GameObject blackhole = P1BHList[0];
					P1BHList.RemoveAt (0);
					blackhole.GetComponent<BlackHole>().ResetBlackHole();
					blackhole.transform.position = this.gameObject.transform.position;
					P1BHList.Add (blackhole);
				}
			} else if (PNum == 2) 
			{
				if(P2BHMade<MaxBlackHoles)
				{						
					var blackhole = MakeNewBlackHole();
					blackhole.name = "Player2BlackHole";
					P2BHMade += 1;
					P2BHList.Add (blackhole);
				}
				else
				{
					GameObject blackhole = P2BHList[0];
					P2BHList.RemoveAt (0);
					blackhole.GetComponent<BlackHole>().ResetBlackHole();
					blackhole.transform.position = this.gameObject.transform.position;
					P2BHList.Add (blackhole);
				}

			} 
			else if (PNum == 3) 
			{
				if(P3BHMade<MaxBlackHoles)
				{						
					var blackhole = MakeNewBlackHole();
					blackhole.name = "Player3BlackHole";
					P3BHMade += 1;
					P3BHList.Add (blackhole);
				}
				else
				{
					GameObject blackhole = P3BHList[0];
					P3BHList.RemoveAt (0);
					blackhole.GetComponent<BlackHole>().ResetBlackHole();
					blackhole.transform.position = this.gameObject.transform.position;
					P3BHList.Add (blackhole);
				}
			} 
			else if(PNum == 4)
			{
				if(P4BHMade<MaxBlackHoles)
				{						
					var blackhole = MakeNewBlackHole();
					blackhole.name = "Player4BlackHole";
					P4BHMade += 1;
					P4BHList.Add (blackhole);
				}
				else
				{
					GameObject blackhole = P4BHList[0];
					P4BHList.RemoveAt (0);
					blackhole.GetComponent<BlackHole>().ResetBlackHole();
					blackhole.transform.position = this.gameObject.transform.position;
					P4BHList.Add (blackhole);
				}
			}
		}
	}
	public static void RemoveP1BlackHole(GameObject bh)
	{
		// Linear search for the given object; only its first match is removed.
		int Remove = P1BHList.Count;
		for (int i = 0; i < P1BHList.Count; i ++) {
			if(P1BHList[i] == bh)
			{
				Remove = i;
				break;
			}
		}
		BlackHoleGenerator.P1BHList.RemoveAt (Remove);
		// Lowering the count lets the next destruction create a new black hole rather than recycle
		// one.
		P1BHMade -= 1;
	}
	public static void RemoveP2BlackHole(GameObject bh)
	{
		int Remove = P2BHList.Count;
		for (int i = 0; i < P2BHList.Count; i ++) {
			if(P2BHList[i] == bh)
			{
				Remove = i;
				break;
			}
		}
		BlackHoleGenerator.P2BHList.RemoveAt (Remove);
		P2BHMade -= 1;
	}
	public static void RemoveP3BlackHole(GameObject bh)
	{
		int Remove = P3BHList.Count;
		for (int i = 0; i < P3BHList.Count; i ++) {
			if(P3BHList[i] == bh)
			{
				Remove = i;
				break;
			}
		}
		BlackHoleGenerator.P3BHList.RemoveAt (Remove);
		P3BHMade -= 1;
	}
	public static void RemoveP4BlackHole(GameObject bh)
	{
		int Remove = P4BHList.Count;
		for (int i = 0; i < P4BHList.Count; i ++) {
			if(P4BHList[i] == bh)
			{
				Remove = i;
				break;
			}
		}
		BlackHoleGenerator.P4BHList.RemoveAt (Remove);
		P4BHMade -= 1;
	}
	/// <summary>
	/// Empty body; the array is not read.
	/// </summary>
	public void AssignPoints(GameObject[] Players)
	{
	}
}
